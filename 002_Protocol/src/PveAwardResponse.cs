/*
 * Decodes reply 4365 (PVEAWARD_RESP) into a fresh PveAwardReq on each read; ToString and Packet
 * use that object, which is null until read or set.
 */
using SelriRex;
using Protocol;
public class PveAwardResponse : AbstrGameResponse
{
	private PveAwardReq packet;

	public PveAwardResponse() : base(4365)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new PveAwardReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public PveAwardReq Packet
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
