/*
 * Sends a UseGameItemReq under request id 4362 (USEGAMEITEM_REQ); Packet must be set first, since
 * WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Protocol;
public class UseGameItemRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.USEGAMEITEM_RESP; // the reply's id, which the handlers switch on
	private UseGameItemReq packet;

	public UseGameItemRequest() : base(4362)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public UseGameItemReq Packet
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
