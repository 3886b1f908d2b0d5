/*
 * Decodes reply 1537 (KARTPORT_RESP) into a fresh KartPortReq on each read; ToString and Packet
 * use that object, null until read or set.
 */
using SelriRex;
using Protocol;
public class KartPortResponse : AbstrGameResponse
{
	private KartPortReq packet;

	public KartPortResponse() : base(1537)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new KartPortReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public KartPortReq Packet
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
