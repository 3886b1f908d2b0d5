/*
 * Request 267, whose whole payload is a single 16-bit track value.
 */
using SelriRex;

internal class RoomGameStartRequest : AbstrGameRequest
{
	private short track;

	public short Track
	{
		get
		{
			return track;
		}
		set
		{
			track = value;
		}
	}

	public RoomGameStartRequest()
		: base(267)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		writer.Write(track);
	}
}
