/*
 * Reply 1283 reads a new SaleItemReq on each call and forwards ToString to it, so ToString needs a
 * prior read.
 */
using SelriRex;
using Protocol;

internal class SaleItemResponse : AbstrGameResponse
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

	public SaleItemResponse()
		: base(1283)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		packet = new SaleItemReq();
		packet.Read(reader);
	}

	public override string ToString()
	{
		return packet.ToString();
	}
}
