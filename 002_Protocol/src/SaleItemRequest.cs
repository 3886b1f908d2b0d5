using SelriRex;
using Protocol;

/// <summary>
/// Sends an item sale as message 1282.
/// </summary>
internal class SaleItemRequest : AbstrGameRequest
{
	private SaleItemReq packet;

	public SaleItemReq Packet
	{
		get
		{
			return packet;
		}
		set
		{
			packet = value;
		}
	}

	public SaleItemRequest()
		: base(1282)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		packet.Write(writer);
	}
}
