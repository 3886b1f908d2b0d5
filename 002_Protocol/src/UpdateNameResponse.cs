/*
 * Reply 1027 parses an UpdateNameReq and defines named result codes for a rename.
 */
using SelriRex;
using Protocol;

internal class UpdateNameResponse : AbstrGameResponse
{
	/// <summary>
	/// Success is zero and Error is -1. The other codes run from 1 to 5, plus 20001.
	/// </summary>
	public enum UpdateNameResponse_ErrorCode
	{
		Success = 0,
		LT_CONT_SETNAME_AGAIN = 1,
		LT_NAME_ILLEGAL_TWO = 2,
		LT_NAME_LONGTH_OVERFLOW = 3,
		LT_NAME_ILLEGAL_FOUR = 4,
		LT_NICK_NAME_REPEAT = 5,
		LT_LOADING_AGAIN = 20001,
		Error = -1,
	}

	private UpdateNameReq packet;

	public UpdateNameReq Packet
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

	public UpdateNameResponse()
		: base(1027)
	{
	}

	/// <summary>
	/// A new packet replaces the old one on every read.
	/// </summary>
	protected override void ReadFromEntity(DataStreamReader reader)
	{
		packet = new UpdateNameReq();
		packet.Read(reader);
	}

	public override string ToString()
	{
		return packet.ToString();
	}
}
