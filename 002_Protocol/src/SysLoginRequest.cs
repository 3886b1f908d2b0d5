/*
 * Request 2 sends a 64-bit user id followed by a token string.
 */
using SelriRex;

internal class SysLoginRequest : AbstrGameRequest
{
	private ulong userId;

	private string token;

	public ulong UserId
	{
		get
		{
			return userId;
		}
		set
		{
			userId = value;
		}
	}

	public string Token
	{
		get
		{
			return token;
		}
		set
		{
			token = value;
		}
	}

	public SysLoginRequest()
		: base(2)
	{
		// Sets the destination to INST_SYS. Among the requests here, only this one sets a
		// destination.
		DestServerInstance = INST_SYS;
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		writer.Write(userId);
		writer.WriteString16(token);
	}
}
