/*
 * Decodes reply 3329 (GETFIRSTCHARGE_RESP) into a fresh GetFirstChargeReq per read; the type is
 * written fully qualified because this file has no using Protocol.
 */
using SelriRex;
internal class GetFirstChargeResponse : AbstrGameResponse
{
	private Protocol.GetFirstChargeReq packet;

	public GetFirstChargeResponse() : base(3329)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new Protocol.GetFirstChargeReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public Protocol.GetFirstChargeReq Packet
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
