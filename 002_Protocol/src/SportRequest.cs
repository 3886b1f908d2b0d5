/*
 * Request 5376, whose payload is only the output of the assigned SportReq.
 */
using SelriRex;
using Protocol;

internal class SportRequest : AbstrGameRequest
{
	private SportReq packet;

	/// <summary>
	/// Defaults to -1 until a caller assigns a value.
	/// </summary>
	private int userIdx = -1;

	private string sessionKey = string.Empty;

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

	public SportReq Packet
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

	public SportRequest()
		: base(5376)
	{
	}

	/// <summary>
	/// Packet must be set before writing, since its Write produces every byte.
	/// </summary>
	protected override void WriteToEntity(DataStreamWriter writer)
	{
		packet.Write(writer);
	}
}
