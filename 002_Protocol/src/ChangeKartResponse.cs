/*
 * Decodes reply 1539 (CHANGEKART_RESP) into a fresh ChangeKartReq on each read; ToString and
 * Packet use that object, null until read or set.
 */
using SelriRex;
using Protocol;
public class ChangeKartResponse : AbstrGameResponse
{
	private ChangeKartReq packet;

	public ChangeKartResponse() : base(1539)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new ChangeKartReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public ChangeKartReq Packet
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
