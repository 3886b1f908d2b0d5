/*
 * Sends a UseItemReq under request id 1546 (USEITEM_REQ); Packet must be set first, since
 * WriteToEntity serializes it directly.
 */
using SelriRex;
using Protocol;
public class UseItemRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.USEITEM_RESP; // the reply's id, which the handlers switch on
	private UseItemReq packet;

	public UseItemRequest() : base(1546)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public UseItemReq Packet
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
