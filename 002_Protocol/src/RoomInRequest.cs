/*
 * Request 262 asks to enter or create a room. Its payload is four values in order: the create
 * flag, the race mode as one byte, the RP flag and the friend flag.
 */
using System.Collections.Generic;
using SelriRex;
using Pvp;

internal class RoomInRequest : AbstrGameRequest
{
	/// <summary>
	/// The public field and the Create property share storage, so setting either one changes what
	/// is sent.
	/// </summary>
	public bool create;

	/// <summary>
	/// Sent as a single byte; see the cast in WriteToEntity.
	/// </summary>
	public RaceType mode;

	public bool isRP;

	public bool isFriend;

	private long roomNumber;

	private long roomTicket;

	private short myCharacter;

	private short myKart;

	private short itemCount;

	private List<short> itemType;

	private List<short> itemID;

	public bool IsRP
	{
		get
		{
			return isRP;
		}
		set
		{
			isRP = value;
		}
	}

	public bool IsFriend
	{
		get
		{
			return isFriend;
		}
		set
		{
			isFriend = value;
		}
	}

	public RaceType Mode
	{
		get
		{
			return mode;
		}
		set
		{
			mode = value;
		}
	}

	public bool Create
	{
		get
		{
			return create;
		}
		set
		{
			create = value;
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

	public short MyCharacter
	{
		get
		{
			return myCharacter;
		}
		set
		{
			myCharacter = value;
		}
	}

	public short ItemCount
	{
		get
		{
			return itemCount;
		}
		set
		{
			itemCount = value;
		}
	}

	public short MyKart
	{
		get
		{
			return myKart;
		}
		set
		{
			myKart = value;
		}
	}

	public List<short> ItemType
	{
		get
		{
			return itemType;
		}
		set
		{
			itemType = value;
		}
	}

	public List<short> ItemID
	{
		get
		{
			return itemID;
		}
		set
		{
			itemID = value;
		}
	}

	public RoomInRequest()
		: base(262)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		writer.Write(create);
		// RaceType is narrowed to a byte, so only values 0 to 255 pass through the cast unchanged.
		writer.Write((byte)mode);
		writer.Write(isRP);
		writer.Write(isFriend);
	}
}
