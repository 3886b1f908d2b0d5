/*
 * Decodes reply 4355 (GETPARTNERLIST_RESP) into a fresh GetPartnerListReq on each read; ToString
 * and Packet use that object, which is null until read or set.
 */
using SelriRex;
using Log;
using Protocol;
public class GetPartnerListResponse : AbstrGameResponse
{
	private GetPartnerListReq packet;

	public GetPartnerListResponse() : base(4355)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new GetPartnerListReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public GetPartnerListReq Packet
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
