/*
 * Parses reply 3331 by reading a fresh BuyOilMoneyReq from the stream, and keeps named result
 * codes alongside it.
 */
using Protocol;
using SelriRex;

  
// Response
internal class BuyOilMoneyResponse : AbstrGameResponse
{
	/// <summary>
	/// The values are not in numeric order. Success is zero.
	/// </summary>
	public enum BuyOilMoneyResponse_ErrorCode {
		Success = 0,
		QUICK_START_BUY_NOGOLD = 30009,
		MAIN_NETWORK_ERROR_POPUP = 2,
		QUICK_START_BUY_NODIAMOND = 1,
	}

	Protocol.BuyOilMoneyReq packet;

	public BuyOilMoneyResponse()
		: base( 3331 ) {}

	/// <summary>
	/// Each read assigns a new packet object rather than refilling the old one.
	/// </summary>
	override protected void ReadFromEntity( DataStreamReader reader )
	{
		packet = (new Protocol.BuyOilMoneyReq());
		packet.Read( reader );
	}

	/// <summary>
	/// Needs ReadFromEntity to have run first, so that packet is set.
	/// </summary>
	public override string ToString()
	{
		return packet.ToString();
	} 

	#region Get/Set
	public Protocol.BuyOilMoneyReq Packet{
		get{ return packet; }
		set{ packet = value; }
	}
	#endregion
}
