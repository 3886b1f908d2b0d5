/*
 * Request 1282 serializes an assigned SaleItemReq, and SaleItemResponse parses the same packet
 * type back.
 */
using SelriRex;
using Protocol;

internal class SaleItemRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.SALEITEM_RESP; // the reply's id, which the handlers switch on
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

	/// <summary>
	/// Packet must be set beforehand.
	/// </summary>
	protected override void WriteToEntity(DataStreamWriter writer)
	{
		packet.Write(writer);
	}
}
