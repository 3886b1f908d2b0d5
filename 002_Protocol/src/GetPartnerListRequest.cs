/*
 * Sends a GetPartnerListReq under request id 4354 (GETPARTNERLIST_REQ), logging an info line with
 * the writer's text just before serializing; Packet must be set first.
 */
using SelriRex;
using Log;
using Protocol;
public class GetPartnerListRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.GETPARTNERLIST_RESP; // the reply's id, which the handlers switch on
	private GetPartnerListReq packet;

	public GetPartnerListRequest() : base(4354)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		Log.Logger.Info("{0}", new object[] { ">>>>send getPartnerListReq data" + writer });
		this.packet.Write(writer);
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
