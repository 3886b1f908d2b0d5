/*
 * Parses reply 264, which describes a single room member: user id, name, character and kart, then
 * the kart's stats, then ready state, points, slot, currency, recent grade and VIP level. Several
 * fields are public and also wrapped by properties, so both paths reach the same storage.
 */
using SelriRex;
using Pvp;

internal class RoomIn2Response : AbstrGameResponse
{
	private string userID;

	public string name;

	public int character;

	public byte ready;

	public int rushPoint;

	public int lucci;

	public int kart;

	public byte slot;

	public byte maxuserCount;

	public short userItemCnt;

	/// <summary>
	/// Both arrays start with -1 in all four slots, and ReadFromEntity does not assign them.
	/// </summary>
	public short[] userItemType = new short[4] { -1, -1, -1, -1 };

	public short[] userItemIndex = new short[4] { -1, -1, -1, -1 };

	private int recentGrade;

	/// <summary>
	/// Replaced with a new object on every read.
	/// </summary>
	private RushItemInfo info;

	private int vipLevel;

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

	public string Name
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

	public int Character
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

	public int RushPoint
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

	public int Lucci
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

	public int Kart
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

	public byte MaxuserCount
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

	public short UserItemCnt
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

	public short[] UserItemType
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

	public short[] UserItemIndex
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

	public int RecentGrade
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

	public RushItemInfo Info
	{
		get
		{
			return info;
		}
		set
		{
			info = value;
		}
	}

	public int VipLevel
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

	public RoomIn2Response()
		: base(264)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		userID = reader.ReadString16();
		name = reader.ReadString16();
		character = reader.ReadInt32();
		kart = reader.ReadInt32();
		info = new RushItemInfo();
		// The id comes from the kart value read just before, so this assignment must stay after
		// that read; the stream carries no separate id at this point.
		info.iItemId = Kart;
		// Level is one byte, and the ten stats after it are ints read in this exact order.
		info.iItemLvl = reader.ReadByte();
		info.iItemExp = reader.ReadInt32();
		info.iItemStarLevel = reader.ReadInt32();
		info.iItemPowerLevel = reader.ReadInt32();
		info.iItemControlLevel = reader.ReadInt32();
		info.iAttackPoint = reader.ReadInt32();
		info.iDefencePoint = reader.ReadInt32();
		info.iSpeedPoint = reader.ReadInt32();
		info.iSkill1 = reader.ReadInt32();
		info.iSkill2 = reader.ReadInt32();
		info.iSkill3 = reader.ReadInt32();
		// After the stats come ready, points, slot and currency, read through the properties into
		// the same fields.
		Ready = reader.ReadByte();
		RushPoint = reader.ReadInt32();
		Slot = reader.ReadByte();
		Lucci = reader.ReadInt32();
		recentGrade = reader.ReadInt32();
		vipLevel = reader.ReadInt32();
		// Not part of the payload. It is reset to zero on each read.
		MaxuserCount = 0;
	}
}
