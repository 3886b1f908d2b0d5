/*
 * Parses reply 263, which lists everyone in the joined room. A status int comes first. A zero
 * status is followed by track, mode, the moderator's id and a user count, then one fixed-layout
 * record per user, then a match flag, the server's room number and ticket, and an RP flag.
 * Per-user values go into parallel lists, so index i across userID, Name, Kart, infos and the
 * others describes the same user. On a nonzero status nothing else is read.
 */
using System.Collections.Generic;
using SelriRex;
using Pvp;

internal class RoomInResponse : AbstrGameResponse
{
	/// <summary>
	/// Zero means success. Any other value stops parsing right after it.
	/// </summary>
	public int Response;

	private byte gameMode;

	private short track;

	private short userCount;

	private long roomNumber;

	private long roomTicket;

	private short myCharacter;

	private short myKart;

	private short itemCount;

	private List<short> itemType;

	private List<short> itemID;

	private string moderatorsID;

	/// <summary>
	/// From userID through vipLevel below, every list except userItemCnt and the two item arrays
	/// gains one entry per user record, and all of them are indexed alike.
	/// </summary>
	private List<string> userID;

	private List<string> name;

	private List<int> character;

	private List<byte> ready;

	private List<int> rushPoint;

	private List<int> lucci;

	private List<int> kart;

	private List<byte> slot;

	/// <summary>
	/// Not sent in this payload. It is filled with one zero per user so that its length matches the
	/// other lists.
	/// </summary>
	private List<byte> maxuserCount;

	private List<short> userItemCnt;

	/// <summary>
	/// On read, this array is allocated with KartManager.MAX_MULTIKART slots, but the lists inside
	/// it stay null.
	/// </summary>
	private List<short>[] userItemType;

	private List<short>[] userItemIndex;

	private List<RushItemInfo> infos;

	private List<int> recentGrade;

	private List<int> vipLevel;

	private byte isMatch;

	/// <summary>
	/// Read after all user records, near the end of the payload.
	/// </summary>
	private long roomNumberServer;

	private long roomTicketServer;

	private bool isRP;

	public List<int> VipLevel
	{
		get
		{
			return vipLevel;
		}
		set
		{
			vipLevel = value;
		}
	}

	public byte IsMatch
	{
		get
		{
			return isMatch;
		}
		set
		{
			isMatch = value;
		}
	}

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

	public long RoomTicketServer
	{
		get
		{
			return roomTicketServer;
		}
		set
		{
			roomTicketServer = value;
		}
	}

	public long RoomNumberServer
	{
		get
		{
			return roomNumberServer;
		}
		set
		{
			roomNumberServer = value;
		}
	}

	public List<int> RecentGrade
	{
		get
		{
			return recentGrade;
		}
		set
		{
			recentGrade = value;
		}
	}

	public List<RushItemInfo> Infos
	{
		get
		{
			return infos;
		}
		set
		{
			infos = value;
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

	public short UserCount
	{
		get
		{
			return userCount;
		}
		set
		{
			userCount = value;
		}
	}

	public string ModeratorsID
	{
		get
		{
			return moderatorsID;
		}
		set
		{
			moderatorsID = value;
		}
	}

	public List<string> UserID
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

	public List<string> Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	public List<int> Character
	{
		get
		{
			return character;
		}
		set
		{
			character = value;
		}
	}

	public List<byte> Ready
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

	public List<int> RushPoint
	{
		get
		{
			return rushPoint;
		}
		set
		{
			rushPoint = value;
		}
	}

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

	public List<int> Lucci
	{
		get
		{
			return lucci;
		}
		set
		{
			lucci = value;
		}
	}

	public List<byte> Slot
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

	public List<int> Kart
	{
		get
		{
			return kart;
		}
		set
		{
			kart = value;
		}
	}

	public byte GameMode
	{
		get
		{
			return gameMode;
		}
		set
		{
			gameMode = value;
		}
	}

	public List<short>[] UserItemIndex
	{
		get
		{
			return userItemIndex;
		}
		set
		{
			userItemIndex = value;
		}
	}

	public List<short>[] UserItemType
	{
		get
		{
			return userItemType;
		}
		set
		{
			userItemType = value;
		}
	}

	public List<short> UserItemCnt
	{
		get
		{
			return userItemCnt;
		}
		set
		{
			userItemCnt = value;
		}
	}

	public List<byte> MaxuserCount
	{
		get
		{
			return maxuserCount;
		}
		set
		{
			maxuserCount = value;
		}
	}

	public RoomInResponse()
		: base(263)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		Response = reader.ReadInt32();
		// Everything below depends on a zero status. Otherwise the lists keep their previous
		// values, which are null on a fresh object.
		if (Response == 0)
		{
			Track = reader.ReadInt16();
			GameMode = reader.ReadByte();
			// The moderator's id comes before the user count, outside the per-user records.
			moderatorsID = reader.ReadString16();
			UserCount = reader.ReadInt16();
			// All lists are recreated on each successful read, so earlier results are dropped
			// rather than appended to.
			userID = new List<string>();
			Name = new List<string>();
			Character = new List<int>();
			Ready = new List<byte>();
			RushPoint = new List<int>();
			Lucci = new List<int>();
			RecentGrade = new List<int>();
			Kart = new List<int>();
			infos = new List<RushItemInfo>();
			Slot = new List<byte>();
			vipLevel = new List<int>();
			MaxuserCount = new List<byte>();
			UserItemCnt = new List<short>();
			// Sized by the kart limit, not by UserCount, and its slots hold null until something
			// assigns them.
			UserItemType = new List<short>[KartManager.MAX_MULTIKART];
			UserItemIndex = new List<short>[KartManager.MAX_MULTIKART];
			// UserCount comes from the stream, and a value of zero or below reads no records. With
			// UserCount 2, the loop consumes two full records back to back.
			for (int i = 0; i < UserCount; i++)
			{
				userID.Add(reader.ReadString16());
				name.Add(reader.ReadString16());
				Character.Add(reader.ReadInt32());
				// The kart id is read once and used twice: it is stored in Kart and copied into
				// the stats record as its item id, which keeps the two in step.
				int num = reader.ReadInt32();
				Kart.Add(num);
				// Object-initializer assignments run in written order, so the reads follow the
				// field order: level as a byte, then ten ints.
				RushItemInfo item = new RushItemInfo
				{
					iItemId = num,
					iItemLvl = reader.ReadByte(),
					iItemExp = reader.ReadInt32(),
					iItemStarLevel = reader.ReadInt32(),
					iItemPowerLevel = reader.ReadInt32(),
					iItemControlLevel = reader.ReadInt32(),
					iAttackPoint = reader.ReadInt32(),
					iDefencePoint = reader.ReadInt32(),
					iSpeedPoint = reader.ReadInt32(),
					iSkill1 = reader.ReadInt32(),
					iSkill2 = reader.ReadInt32(),
					iSkill3 = reader.ReadInt32()
				};
				infos.Add(item);
				Ready.Add(reader.ReadByte());
				RushPoint.Add(reader.ReadInt32());
				Slot.Add(reader.ReadByte());
				Lucci.Add(reader.ReadInt32());
				RecentGrade.Add(reader.ReadInt32());
				vipLevel.Add(reader.ReadInt32());
				// This filler zero keeps the list the same length as the others.
				MaxuserCount.Add(0);
			}
			// The trailer follows the last user record, so a UserCount that does not match the
			// records misaligns these four reads.
			isMatch = reader.ReadByte();
			RoomNumberServer = reader.ReadInt64();
			RoomTicketServer = reader.ReadInt64();
			isRP = reader.ReadBoolean();
		}
	}
}
