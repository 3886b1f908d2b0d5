/*
 * Wraps a BuyOilMoneyReq as request 3330, and the packet's own Write produces the whole payload.
 */
using SelriRex;
using Protocol;


internal class BuyOilMoneyRequest : AbstrGameRequest
{
	Protocol.BuyOilMoneyReq packet;

	public BuyOilMoneyRequest()
		: base( 3330 ){}

	/// <summary>
	/// Packet must be assigned before the request is written.
	/// </summary>
	override protected void WriteToEntity( DataStreamWriter writer )
	{
		packet.Write( writer );
	}

	#region Get/Set
	public Protocol.BuyOilMoneyReq Packet
	{
		get { return packet; }
		set { packet = value; }
	}
	#endregion
}
