/*
 * Parses the server's reply describing a room and its occupants, and sends a request that carries
 * only a room number. ReadFrom reads a response code and stops unless it is zero. Otherwise it
 * reads the room settings and then one fixed-order record per user, filling parallel lists that
 * share a user index, and builds a RushItemInfo for each user from that user's kart fields.
 * ToString dumps every field for logging. The constructors create the infos list that ReadFrom
 * appends to, so build the packet through one of them before reading.
 */
using System.Collections.Generic;
using System.Text;

public class RoomInforPacket : RushPacket
{
	public int Response;

	/// <summary>
	/// Holds the 16-bit value read just before ModeratorsID. ReadFrom does not use it to read that
	/// string, so it is only kept and printed by ToString.
	/// </summary>
	private short IDLen;

	public byte GameMode;

	public short Track;

	public short UserCount;

	/// <summary>
	/// The second constructor sets this, and it is the only field WriteTo sends.
	/// </summary>
	public long RoomNumber;

	/// <summary>
	/// Only stored by the second constructor and printed by ToString; it is neither read nor
	/// written on the wire.
	/// </summary>
	public long RoomTicket;

	/// <summary>
	/// myCharacter, myKart, ItemCount, ItemType and ItemID are never filled by ReadFrom. They keep
	/// whatever callers assign, and ToString prints them, writing an empty tag for a null list.
	/// </summary>
	public short myCharacter;

	public short myKart;

	public short ItemCount;

	public List<short> ItemType;

	public List<short> ItemID;

	public string ModeratorsID;

	/// <summary>
	/// userID through MaxuserCount are parallel lists: entry i of each belongs to the i-th user
	/// record in the stream. After a successful read, each holds one entry per user.
	/// </summary>
	public List<string> userID;

	public List<string> Name;

	public List<int> Character;

	public List<byte> Ready;

	public List<int> RushPoint;

	public List<int> Lucci;

	public List<int> RecentGrade;

	public List<int> Kart;

	public List<byte> Slot;

	public List<int> vipLevel;

	/// <summary>
	/// Not read from the stream. ReadFrom adds a 0 per user only so that this list stays the same
	/// length as the others.
	/// </summary>
	public List<byte> MaxuserCount;

	/// <summary>
	/// ReadFrom allocates this list but adds nothing to it.
	/// </summary>
	public List<short> UserItemCnt;

	/// <summary>
	/// ReadFrom allocates arrays of KartManager.MAX_MULTIKART slots but assigns no list to any
	/// slot, so every slot stays null unless it is set elsewhere.
	/// </summary>
	public List<short>[] UserItemType;

	public List<short>[] UserItemIndex;

	public byte isMatch;

	/// <summary>
	/// Holds one entry per user read, in the same order as Kart, with iItemId repeating that user's
	/// kart id. Reading twice into the same packet appends a second set of entries.
	/// </summary>
	public List<RushItemInfo> infos;

	public RoomInforPacket()
	{
        infos = new List<RushItemInfo>();
	}

	public RoomInforPacket(long roomNumber, long roomTicket)
	{
        infos = new List<RushItemInfo>();
		RoomNumber = roomNumber;
		RoomTicket = roomTicket;
	}

	public override void ReadFrom(SelriRex.DataStreamReader reader)
	{
		// The base header is consumed first, so the response code is read from the right offset.
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		// A non-zero response means the body is absent. Every list except infos stays null, and
		// isMatch is not read.
		if (Response != 0)
		{
			return;
		}
		Track = reader.ReadInt16();
		GameMode = reader.ReadByte();
		IDLen = reader.ReadInt16();
		ModeratorsID = reader.ReadString16(); 
		// This is a signed 16-bit count. If it is zero or negative, the loop below runs zero times
		// and the lists are left empty.
		UserCount = reader.ReadInt16();
		userID = new List<string>();
		Name = new List<string>();
		Character = new List<int>();
		Ready = new List<byte>();
		RushPoint = new List<int>();
		Lucci = new List<int>();
		RecentGrade = new List<int>();
		Kart = new List<int>();
		Slot = new List<byte>();
		vipLevel = new List<int>();
		MaxuserCount = new List<byte>();
		UserItemCnt = new List<short>();
		UserItemType = new List<short>[KartManager.MAX_MULTIKART];
		UserItemIndex = new List<short>[KartManager.MAX_MULTIKART];
		// Each user record is read field by field in wire order: user id, name, character, kart,
		// the kart's item block, then ready, RushPoint, slot, Lucci, recent grade and VIP level.
		// Changing this order shifts every later read.
		for (int i = 0; i < UserCount; i++)
		{
			userID.Add(reader.ReadString16());
			Name.Add(reader.ReadString16());
			Character.Add(reader.ReadInt32());
            int kart = reader.ReadInt32();
            Kart.Add(kart);
            // Object initializer assignments run top to bottom, so these reads follow stream
            // order: one byte for the item level, then ten 32-bit values for experience, star,
            // power and control levels, attack, defence, speed and three skills.
            RushItemInfo info = new RushItemInfo()
            {
                iItemId                 = kart,
                iItemLvl				= reader.ReadByte(),
                iItemExp				= reader.ReadInt32(),
                iItemStarLevel          = reader.ReadInt32(),
                iItemPowerLevel 		= reader.ReadInt32(),
                iItemControlLevel 		= reader.ReadInt32(),
                iAttackPoint 			= reader.ReadInt32(),
                iDefencePoint 			= reader.ReadInt32(),
                iSpeedPoint 			= reader.ReadInt32(),
                iSkill1					= reader.ReadInt32(),
                iSkill2					= reader.ReadInt32(),
                iSkill3					= reader.ReadInt32(),
            };
            infos.Add(info);
			Ready.Add(reader.ReadByte());
			RushPoint.Add(reader.ReadInt32());
			Slot.Add(reader.ReadByte());
			Lucci.Add(reader.ReadInt32());
			RecentGrade.Add(reader.ReadInt32());
			vipLevel.Add(reader.ReadInt32());
			// This is a placeholder 0, not a wire value. It keeps MaxuserCount the same length as
			// the other per-user lists.
			MaxuserCount.Add(0);
		}
		// A single trailing byte after all user records.
		isMatch = reader.ReadByte();
	}

	public override void WriteTo(SelriRex.DataStreamWriter writer)
	{
		base.WriteTo(writer);
		// Only the room number follows the base header.
		writer.Write(RoomNumber);
	}

	/// <summary>
	/// Builds a tagged log string of every field. Null or empty lists appear as empty tags, and
	/// each element is wrapped in angle brackets on its own line.
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append("<RoomInForPacket>");
		builder.Append("{ ");
		builder.Append("<");
		builder.Append("Response");
		builder.Append(Response + "\t");
		builder.Append("IDLen");
		builder.Append(IDLen + "\t");
		builder.Append("GameMode");
		builder.Append(GameMode + "\t");
		builder.Append("Track");
		builder.Append(Track + "\t");
		builder.Append("UserCount");
		builder.Append(UserCount + "\t");
		builder.Append("RoomNumber");
		builder.Append(RoomNumber + "\t");
		builder.Append("RoomTicket");
		builder.Append(RoomTicket + "\t");
		builder.Append("myCharacter");
		builder.Append(myCharacter + "\t");
		builder.Append("myKart");
		builder.Append(myKart + "\t");
		builder.Append("ItemCount");
		builder.Append(ItemCount + "\t");
		builder.Append("/>");

		builder.Append("<ItemType>");
		if (ItemType != null && ItemType.Count > 0)
		{
			foreach (short type in ItemType)
			{
				builder.Append("<" + type + ">\n");
			}
		}
		builder.Append("/>\n");

		builder.Append("<ItemID>");
		if (ItemID != null && ItemID.Count > 0)
		{
			foreach (short id in ItemID)
			{
				builder.Append("<" + id + ">\n");
			}
		}
		builder.Append("/>");

		builder.Append("ModeratorsID");
		builder.Append(ModeratorsID);

		builder.Append("<userID>");
		if (userID != null && userID.Count > 0)
		{
			foreach (string _userID in userID)
			{
				builder.Append("<" + _userID + ">\n");
			}
		}
		builder.Append("/>");

		builder.Append("<Name>");
		if (Name != null && Name.Count > 0)
		{
			foreach (string name in Name)
			{
				builder.Append("<" + name + ">\n");
			}
		}
		builder.Append("/>");

		builder.Append("<Character>");
		if (Character != null && Character.Count > 0)
		{
			foreach (int character in Character)
			{
				builder.Append("<" + character + ">\n");
			}
		}
		builder.Append("/>");

		builder.Append("<Ready>");
		if (Ready != null && Ready.Count > 0)
		{
			foreach (int ready in Ready)
			{
				builder.Append("<" + ready + ">\n");
			}
		}
		builder.Append("/>");

        builder.Append("<RushPoint>");
        if (RushPoint != null && RushPoint.Count > 0)
        {
            foreach (int rp in RushPoint)
            {
                builder.Append("<" + rp + ">\n");
            }
        }
        builder.Append("/>");

        builder.Append("<Lucci>");
        if (Lucci != null && Lucci.Count > 0)
        {
            foreach (int lucci in Lucci)
            {
                builder.Append("<" + lucci + ">\n");
            }
        }
        builder.Append("/>");

        builder.Append("<RecentGrade>");
        if (RecentGrade != null && RecentGrade.Count > 0)
        {
            foreach (int grade in RecentGrade)
            {
                builder.Append("<" + grade + ">\n");
            }
        }
        builder.Append("/>");

		builder.Append("<Kart>");
		if (Kart != null && Kart.Count > 0)
		{
			foreach (int kart in Kart)
			{
				builder.Append("<" + kart + ">\n");
			}
		}
		builder.Append("/>");

        builder.Append("<Slot>");
        if (Slot != null && Slot.Count > 0)
        {
            foreach (int slot in Slot)
            {
                builder.Append("<" + slot + ">\n");
            }
        }
        builder.Append("/>");

        builder.Append("<vipLevel>");
        if (vipLevel != null && vipLevel.Count > 0)
        {
            foreach (int vip in vipLevel)
            {
                builder.Append("<" + vip + ">\n");
            }
        }
        builder.Append("/>");

        builder.Append("<MaxuserCount>");
        if (MaxuserCount != null && MaxuserCount.Count > 0)
        {
            foreach (int muc in MaxuserCount)
            {
                builder.Append("<" + muc + ">\n");
            }
        }
        builder.Append("/>");

        builder.Append("<UserItemCnt>");
        if (UserItemCnt != null && UserItemCnt.Count > 0)
        {
            foreach (int uic in UserItemCnt)
            {
                builder.Append("<" + uic + ">\n");
            }
        }
        builder.Append("/>");

        builder.Append("<UserItemType>");
        // Prints one tag per array slot with the values separated by tabs, so a null slot appears
        // as "<>".
        if (UserItemType != null)
        {
            foreach (List<short> list in UserItemType)
            {
                StringBuilder localBuilder = new StringBuilder();
                if (list != null && list.Count > 0)
                {
                    foreach (short s in list)
                    {
                        localBuilder.Append(s + "\t");
                    }
                }
                builder.Append("<" + localBuilder + ">\n");
            }
        }
        builder.Append("/>");

        builder.Append("<UserItemIndex>");
        if (UserItemIndex != null)
        {
            foreach (List<short> list in UserItemIndex)
            {
                StringBuilder localBuilder = new StringBuilder();
                if (list != null && list.Count > 0)
                {
                    foreach (short i in list)
                    {
                        localBuilder.Append(i + "\t");
                    }
                }
                builder.Append("<" + localBuilder + ">\n");
            }
        }
        builder.Append("/>");

		builder.Append("isMatch");
        builder.Append(isMatch);

		builder.Append("<infos>");
		// Each entry is rendered through RushItemInfo.ToString.
		if (infos != null && infos.Count > 0)
		{
			foreach (RushItemInfo info in infos)
			{
				builder.Append("<" + info.ToString() + ">\n");
			}
		}

		return builder.ToString();
	}
}
