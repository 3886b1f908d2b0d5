/*
 * Request 512 sends two bytes, game type first and then type.
 */
using SelriRex;

internal class VerifyChallengeRequest : AbstrGameRequest
{
	private byte gameType;

	/// <summary>
	/// Defaults to 1 while gameType defaults to zero, so a request whose fields are never set sends
	/// 0 then 1.
	/// </summary>
	private byte type = 1;

	public byte Type
	{
		get
		{
			return type;
		}
		set
		{
			type = value;
		}
	}

	public byte GameType
	{
		get
		{
			return gameType;
		}
		set
		{
			gameType = value;
		}
	}

	public VerifyChallengeRequest()
		: base(512)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		writer.Write(gameType);
		writer.Write(type);
	}
}
