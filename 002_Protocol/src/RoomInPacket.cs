/*
 * Asks to enter a room and parses the room snapshot the server returns. WriteTo sends, after the
 * base part, the create flag, the race type as one byte, and the isRP and isFriend flags. ReadFrom
 * reads an int response. Only when it is zero does it read the track, mode, a host id and a user
 * count, then one record per user spread across parallel lists indexed by user position. It ends
 * with a match flag, the server room number and ticket, and an RP flag. ToString dumps the header
 * values and every list.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

public class RoomInPacket : RushPacket
{
    public int Response;
    /// <summary>
    /// Holds the byte length of ModeratorsID as it was read; apart from that read, it appears only
    /// in ToString.
    /// </summary>
    private short IDLen;
    public byte GameMode;
    public short Track;
    public short UserCount;
    public long RoomNumber;
    public long RoomTicket;
    public short myCharacter;
    public short myKart;
    public short ItemCount;
    public List<short> ItemType;
    public List<short> ItemID;
    public string ModeratorsID;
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
    public List<byte> MaxuserCount;
    public List<short> UserItemCnt;
    /// <summary>
    /// ReadFrom creates these arrays with KartManager.MAX_MULTIKART slots but puts no list into any
    /// slot.
    /// </summary>
    public List<short>[] UserItemType;
    public List<short>[] UserItemIndex;
    public byte isMatch;
    /// <summary>
    /// Holds one RushItemInfo per user, at the same index as that user's entry in Kart.
    /// </summary>
    public List<RushItemInfo> infos;
    /// <summary>
    /// The room number and ticket sent by the server are kept here, apart from RoomNumber and
    /// RoomTicket, which ReadFrom does not set.
    /// </summary>
    public long RoomNumberServer;
    public long RoomTicketServer;
    /// <summary>
    /// create, mode, isRP and isFriend are the request fields that WriteTo sends. isRP is also
    /// overwritten when a successful response is read.
    /// </summary>
    public bool create;
    public Pvp.RaceType mode;
    public bool isRP;
    public bool isFriend;

    public RoomInPacket()
    {
    }

    public RoomInPacket(bool create, Pvp.RaceType mode)
    {
        this.create = create;
        this.mode = mode;
    }

    public RoomInPacket(long roomNumber, long roomTicket, short chracter, short kart)
    {
        this.RoomNumber = roomNumber;
        this.RoomTicket = roomTicket;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        this.Response = reader.ReadInt32();
        // When the response is non-zero, the lists from any earlier read stay as they were, or
        // stay null on a fresh instance. Check Response before indexing them.
        if (this.Response == 0)
        {
            this.Track = reader.ReadInt16();
            this.GameMode = reader.ReadByte();
            // IDLen is read as a signed int16 and used as the byte count. The host id is decoded
            // with Encoding.Default, while user names below use UTF-8.
            this.IDLen = reader.ReadInt16();
            this.ModeratorsID = Encoding.Default.GetString(reader.ReadBytes(this.IDLen));
            this.UserCount = reader.ReadInt16();
            // All lists are recreated on each successful read, so a reused instance holds only the
            // latest room.
            this.userID = new List<string>();
            this.Name = new List<string>();
            this.Character = new List<int>();
            this.Ready = new List<byte>();
            this.RushPoint = new List<int>();
            this.Lucci = new List<int>();
            this.RecentGrade = new List<int>();
            this.Kart = new List<int>();
            this.infos = new List<RushItemInfo>();
            this.Slot = new List<byte>();
            this.vipLevel = new List<int>();
            this.MaxuserCount = new List<byte>();
            this.UserItemCnt = new List<short>();
            this.UserItemType = new List<short>[KartManager.MAX_MULTIKART];
            this.UserItemIndex = new List<short>[KartManager.MAX_MULTIKART];
            // Each pass consumes one user record in a fixed order, so list entries at index i all
            // belong to the i-th user. UserItemCnt is the one list left empty. For example, a user
            // with a 4-byte id and a 6-byte name takes 2+4+2+6 bytes for the strings plus 71 fixed
            // bytes, 81 in all.
            for (int i = 0; i < this.UserCount; i++)
            {
                short count = reader.ReadInt16();
                this.userID.Add(Encoding.Default.GetString(reader.ReadBytes(count)));
                short num3 = reader.ReadInt16();
                this.Name.Add(Encoding.UTF8.GetString(reader.ReadBytes(num3)));
                this.Character.Add(reader.ReadInt32());
                // The kart id is stored both in Kart and as iItemId of the matching RushItemInfo.
                int num4 = reader.ReadInt32();
                this.Kart.Add(num4);
                RushItemInfo item = new RushItemInfo();
                item.iItemId = num4;
                // The kart detail is one level byte followed by ten int32 values: experience,
                // star, power, control, attack, defence, speed and three skills.
                item.iItemLvl = reader.ReadByte();
                item.iItemExp = reader.ReadInt32();
                item.iItemStarLevel = reader.ReadInt32();
                item.iItemPowerLevel = reader.ReadInt32();
                item.iItemControlLevel = reader.ReadInt32();
                item.iAttackPoint = reader.ReadInt32();
                item.iDefencePoint = reader.ReadInt32();
                item.iSpeedPoint = reader.ReadInt32();
                item.iSkill1 = reader.ReadInt32();
                item.iSkill2 = reader.ReadInt32();
                item.iSkill3 = reader.ReadInt32();
                this.infos.Add(item);
                // After the kart detail come ready (byte), rush points, slot (byte), Lucci, recent
                // grade and VIP level. This wire order differs from the order the lists are
                // declared in.
                this.Ready.Add(reader.ReadByte());
                this.RushPoint.Add(reader.ReadInt32());
                this.Slot.Add(reader.ReadByte());
                this.Lucci.Add(reader.ReadInt32());
                this.RecentGrade.Add(reader.ReadInt32());
                this.vipLevel.Add(reader.ReadInt32());
                // MaxuserCount is not on the wire; a zero is added for each user to keep that list
                // aligned with the others.
                this.MaxuserCount.Add(0);
            }
            // After the users comes a trailer: a match byte, the server room number and ticket
            // (int64 each), and a one-byte boolean that replaces the isRP value set for the
            // request.
            this.isMatch = reader.ReadByte();
            this.RoomNumberServer = reader.ReadInt64();
            this.RoomTicketServer = reader.ReadInt64();
            this.isRP = reader.ReadBoolean();
        }
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("<RoomInPacket>");
        builder.Append("{ ");
        builder.Append("<");
        builder.Append("Response");
        builder.Append(this.Response + "\t");
        builder.Append("IDLen");
        builder.Append(this.IDLen + "\t");
        builder.Append("GameMode");
        builder.Append(this.GameMode + "\t");
        builder.Append("Track");
        builder.Append(this.Track + "\t");
        builder.Append("UserCount");
        builder.Append(this.UserCount + "\t");
        builder.Append("RoomNumber");
        builder.Append(this.RoomNumber + "\t");
        builder.Append("RoomTicket");
        builder.Append(this.RoomTicket + "\t");
        builder.Append("myCharacter");
        builder.Append(this.myCharacter + "\t");
        builder.Append("myKart");
        builder.Append(this.myKart + "\t");
        builder.Append("ItemCount");
        builder.Append(this.ItemCount + "\t");
        builder.Append("/>");
        builder.Append("<ItemType>");
        // Each list is printed only when it is non-null and non-empty, with one "<value>" per
        // line. A null list yields just its tags, so ToString also works after a failed response
        // or before any read.
        if ((this.ItemType != null) && (this.ItemType.Count > 0))
        {
            foreach (short num in this.ItemType)
            {
                builder.Append("<" + num + ">\n");
            }
        }
        builder.Append("/>\n");
        builder.Append("<ItemID>");
        if ((this.ItemID != null) && (this.ItemID.Count > 0))
        {
            foreach (short num2 in this.ItemID)
            {
                builder.Append("<" + num2 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("ModeratorsID");
        builder.Append(this.ModeratorsID);
        builder.Append("<userID>");
        if ((this.userID != null) && (this.userID.Count > 0))
        {
            foreach (string str in this.userID)
            {
                builder.Append("<" + str + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<Name>");
        if ((this.Name != null) && (this.Name.Count > 0))
        {
            foreach (string str2 in this.Name)
            {
                builder.Append("<" + str2 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<Character>");
        if ((this.Character != null) && (this.Character.Count > 0))
        {
            foreach (int num3 in this.Character)
            {
                builder.Append("<" + num3 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<Ready>");
        if ((this.Ready != null) && (this.Ready.Count > 0))
        {
            foreach (byte num4 in this.Ready)
            {
                builder.Append("<" + num4 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<RushPoint>");
        if ((this.RushPoint != null) && (this.RushPoint.Count > 0))
        {
            foreach (int num5 in this.RushPoint)
            {
                builder.Append("<" + num5 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<Lucci>");
        if ((this.Lucci != null) && (this.Lucci.Count > 0))
        {
            foreach (int num6 in this.Lucci)
            {
                builder.Append("<" + num6 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<RecentGrade>");
        if ((this.RecentGrade != null) && (this.RecentGrade.Count > 0))
        {
            foreach (int num7 in this.RecentGrade)
            {
                builder.Append("<" + num7 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<Kart>");
        if ((this.Kart != null) && (this.Kart.Count > 0))
        {
            foreach (int num8 in this.Kart)
            {
                builder.Append("<" + num8 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<Slot>");
        if ((this.Slot != null) && (this.Slot.Count > 0))
        {
            foreach (byte num9 in this.Slot)
            {
                builder.Append("<" + num9 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<vipLevel>");
        if ((this.vipLevel != null) && (this.vipLevel.Count > 0))
        {
            foreach (int num10 in this.vipLevel)
            {
                builder.Append("<" + num10 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<MaxuserCount>");
        if ((this.MaxuserCount != null) && (this.MaxuserCount.Count > 0))
        {
            foreach (byte num11 in this.MaxuserCount)
            {
                builder.Append("<" + num11 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<UserItemCnt>");
        if ((this.UserItemCnt != null) && (this.UserItemCnt.Count > 0))
        {
            foreach (short num12 in this.UserItemCnt)
            {
                builder.Append("<" + num12 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<UserItemType>");
        // Prints one line per array slot, with that slot's values separated by tabs; a null slot
        // prints as "<>".
        if (this.UserItemType != null)
        {
            foreach (List<short> list in this.UserItemType)
            {
                StringBuilder builder2 = new StringBuilder();
                if ((list != null) && (list.Count > 0))
                {
                    foreach (short num13 in list)
                    {
                        builder2.Append(num13 + "\t");
                    }
                }
                builder.Append("<" + builder2 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("<UserItemIndex>");
        if (this.UserItemIndex != null)
        {
            foreach (List<short> list3 in this.UserItemIndex)
            {
                StringBuilder builder3 = new StringBuilder();
                if ((list3 != null) && (list3.Count > 0))
                {
                    foreach (short num14 in list3)
                    {
                        builder3.Append(num14 + "\t");
                    }
                }
                builder.Append("<" + builder3 + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("isMatch");
        builder.Append(this.isMatch);
        builder.Append("<infos>");
        if ((this.infos != null) && (this.infos.Count > 0))
        {
            foreach (RushItemInfo info in this.infos)
            {
                // Each kart detail is printed through RushItemInfo.ToString.
                builder.Append("<" + info.ToString() + ">\n");
            }
        }
        builder.Append("/>");
        builder.Append("RoomNumberServer");
        builder.Append(this.RoomNumberServer + "\t");
        builder.Append("RoomTicketServer");
        builder.Append(this.RoomTicketServer + "\t");
        builder.Append("create");
        builder.Append(this.create + "\t");
        builder.Append("mode");
        builder.Append(this.mode + "\t");
        builder.Append("isRP");
        builder.Append(this.isRP + "\t");
        builder.Append("isFriend");
        builder.Append(this.isFriend + "\t");
        return builder.ToString();
    }

    /// <summary>
    /// BinaryWriter writes each bool as one byte and the cast keeps only the low eight bits of the
    /// race type, so the payload after the base part is four bytes.
    /// </summary>
    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(this.create);
        writer.Write((byte) this.mode);
        writer.Write(this.isRP);
        writer.Write(this.isFriend);
    }
}
