/*
 * Sends a CouponUsingReq assigned through Packet; WriteToEntity writes only that packet.
 */
using SelriRex;

class CouponUsingRequest : AbstrGameRequest
{
	Protocol.CouponUsingReq packet;
	/// <summary>
	/// Held on the request but not serialized: unlike in the config requests, neither UserIdx nor
	/// SessionKey reaches the writer here.
	/// </summary>
	int userIdx = -1;
	string sessionKey = string.Empty;

	public CouponUsingRequest()
		:base(3840)
	{
	}

	public int UserIdx
	{
		get
		{
			return userIdx;
		}
		
		set
		{
			userIdx = value;
		}
	}

	public string SessionKey
	{
		get
		{
			return sessionKey;
		}
		
		set
		{
			sessionKey = value;
		}
	}
	
	protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
	{
		packet.Write(writer);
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
}
