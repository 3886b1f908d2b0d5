/*
 * Reply 259 carries a slot byte, then a 64-bit room number and a 64-bit ticket.
 */
using SelriRex;

internal class RoomCreateResponse : AbstrGameResponse
{
	private long roomNumber;

	private long roomTicket;

	private byte slot;

	public byte Slot
	{
		get
		{
			return slot;
		}
		set
		{
			slot = value;
		}
	}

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

	public long RoomTicket
	{
		get
		{
			return roomTicket;
		}
		set
		{
			roomTicket = value;
		}
	}

	public RoomCreateResponse()
		: base(259)
	{
	}

	/// <summary>
	/// The stream order is slot, number, ticket, which differs from the field declaration order;
	/// the stream order is the one that matters.
	/// </summary>
	protected override void ReadFromEntity(DataStreamReader reader)
	{
		slot = reader.ReadByte();
		roomNumber = reader.ReadInt64();
		roomTicket = reader.ReadInt64();
	}
}
