/*
 * Reply 274 carries two strings, read in this order: the id of the user who left, then the
 * moderator's user id.
 */
using SelriRex;

internal class RoomOutResponse2 : AbstrGameResponse
{
	public string outUserID;

	public string moderatorsUserID;

	public string OutUserID
	{
		get
		{
			return outUserID;
		}
		set
		{
			outUserID = value;
		}
	}

	public string ModeratorsUserID
	{
		get
		{
			return moderatorsUserID;
		}
		set
		{
			moderatorsUserID = value;
		}
	}

	public RoomOutResponse2()
		: base(274)
	{
	}

	/// <summary>
	/// Assigned through the properties, which write to the same public fields.
	/// </summary>
	protected override void ReadFromEntity(DataStreamReader reader)
	{
		OutUserID = reader.ReadString16();
		ModeratorsUserID = reader.ReadString16();
	}
}
