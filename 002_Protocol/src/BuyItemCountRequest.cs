/*
 * Sends a BuyItemCountReq under request id 4360 (BUYITEMCOUNT_REQ); Packet must be set first,
 * since WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Log;
using Protocol;
public class BuyItemCountRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.BUYITEMCOUNT_RESP; // the reply's id, which the handlers switch on
	private BuyItemCountReq packet;

	public BuyItemCountRequest() : base(4360)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public BuyItemCountReq Packet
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
