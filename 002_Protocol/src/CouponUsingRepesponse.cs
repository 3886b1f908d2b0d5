/*
 * Decodes a coupon reply into a new CouponUsingReq, the same type CouponUsingRequest sends, and
 * forwards ToString to it.
 */
using SelriRex;

class CouponUsingRepesponse : AbstrGameResponse
{
	public const int ID = ProtocolList.SET_CDKEY_RESP; // the reply's id, which the handlers switch on
	/// <summary>
	/// Result codes run from 0 to 4, with 0 meaning Success; ReadFromEntity maps no packet field to
	/// them.
	/// </summary>
	public enum CouponUsingRepesponse_ErrorCode
	{
		Success = 0,
		COUPON_USING_ERROR = 1,
		COUPON_USING_ERROR_TWO = 2,
		COUPON_USING_ERROR_THREE = 3,
		ERROR_NXMP_ERROR_CODE_NOT_ZERO = 4
	};

	Protocol.CouponUsingReq packet;
	
	public CouponUsingRepesponse()
		:base(3841)
	{
	}

	protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
	{
		packet = new Protocol.CouponUsingReq();
		packet.Read(reader);
	}

	public override string ToString()
	{
		return packet.ToString();
	}

	public Protocol.CouponUsingReq Packet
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
}// class
