/*
 * Request 272 leaves a room. Its payload is the room number as a single 64-bit value.
 */
using SelriRex;

internal class RoomOutRequest : AbstrGameRequest
{
	public long roomNumber;

	public long RoomNumber
	{
		get
		{
			return roomNumber;
		}
		set
		{
			roomNumber = value;
		}
	}

	public RoomOutRequest()
		: base(272)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		writer.Write(roomNumber);
	}
}
