/*
 * Reply 266 is read as a status, then a ready byte, then the user id.
 */
using SelriRex;

internal class RoomReadyChangeResponse : AbstrGameResponse
{
	public int Response;

	private string userID;

	private byte ready;

	public string UserID
	{
		get
		{
			return userID;
		}
		set
		{
			userID = value;
		}
	}

	public byte Ready
	{
		get
		{
			return ready;
		}
		set
		{
			ready = value;
		}
	}

	public RoomReadyChangeResponse()
		: base(266)
	{
	}

	/// <summary>
	/// Unlike RoomInResponse and RoomGameStartResponse, this reply reads the remaining fields even
	/// when the status is nonzero.
	/// </summary>
	protected override void ReadFromEntity(DataStreamReader reader)
	{
		Response = reader.ReadInt32();
		ready = reader.ReadByte();
		userID = reader.ReadString16();
	}
}
