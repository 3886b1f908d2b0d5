/*
 * Decodes reply 4359 (PVEEND_RESP) into a fresh PveEndReq on each read; ToString and Packet use
 * that object, which is null until read or set.
 */
using SelriRex;
using Log;
using Protocol;
public class PveEndResponse : AbstrGameResponse
{
	private PveEndReq packet;

	public PveEndResponse() : base(4359)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new PveEndReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public PveEndReq Packet
	{
		get
		{
			return this.packet;
		}
		set
		{
			this.packet = value;
		}
	}
}
