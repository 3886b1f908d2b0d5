/*
 * Reads one user's entry when that user appears in a room, using the same per-user layout
 * RoomInPacket reads. The id (Encoding.Default) and name (UTF-8) each come with a 16-bit byte
 * count. Then come the character, kart id, the kart's level byte and ten int stats, then ready,
 * rush points, slot, Lucci, recent grade and VIP level. Values land in single fields rather than
 * lists, and the kart detail goes into info.
 */
using System.IO;
using System.Text;

public class RoomInResponse2Packet : RushPacket
{
    public string userID;
    public string Name;
    public int Character;
    public byte Ready;
    public int RushPoint;
    public int Lucci;
    public int Kart;
    public byte Slot;
    public int vipLevel;
    public byte MaxuserCount;
    public short UserItemCnt;
    /// <summary>
    /// Both arrays start as four -1 entries, and ReadFrom does not write them, so they keep these
    /// values after a read.
    /// </summary>
    public short[] UserItemType = new short[] { -1, -1, -1, -1 };
    public short[] UserItemIndex = new short[] { -1, -1, -1, -1 };
    public int RecentGrade;
    public RushItemInfo info;

    public RoomInResponse2Packet()
    {
    }

    /// <summary>
    /// Values are printed tab-separated in field order, not wire order, with info on its own line
    /// through its ToString.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("<RoomInResponse2Packet>\n");
        builder.Append(this.userID + "\t");
        builder.Append(this.Name + "\t");
        builder.Append(this.Character + "\t");
        builder.Append(this.Ready + "\t");
        builder.Append(this.RushPoint + "\t");
        builder.Append(this.Lucci + "\t");
        builder.Append(this.Kart + "\t");
        builder.Append(this.Slot + "\t");
        builder.Append(this.vipLevel + "\t");
        builder.Append(this.MaxuserCount + "\t");
        builder.Append(this.UserItemCnt + "\t");
        builder.Append(this.UserItemType + "\t");
        builder.Append(this.UserItemIndex + "\t");
        builder.Append(this.RecentGrade + "\t");
        builder.Append("\n" + this.info);
        builder.Append("\n</>");
        return builder.ToString();
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        short count = reader.ReadInt16();
        this.userID = Encoding.Default.GetString(reader.ReadBytes(count));
        short num2 = reader.ReadInt16();
        this.Name = Encoding.UTF8.GetString(reader.ReadBytes(num2));
        this.Character = reader.ReadInt32();
        this.Kart = reader.ReadInt32();
        this.info = new RushItemInfo();
        // The kart id also serves as info's item id, as it does in RoomInPacket.
        this.info.iItemId = this.Kart;
        this.info.iItemLvl = reader.ReadByte();
        this.info.iItemExp = reader.ReadInt32();
        this.info.iItemStarLevel = reader.ReadInt32();
        this.info.iItemPowerLevel = reader.ReadInt32();
        this.info.iItemControlLevel = reader.ReadInt32();
        this.info.iAttackPoint = reader.ReadInt32();
        this.info.iDefencePoint = reader.ReadInt32();
        this.info.iSpeedPoint = reader.ReadInt32();
        this.info.iSkill1 = reader.ReadInt32();
        this.info.iSkill2 = reader.ReadInt32();
        this.info.iSkill3 = reader.ReadInt32();
        this.Ready = reader.ReadByte();
        this.RushPoint = reader.ReadInt32();
        this.Slot = reader.ReadByte();
        this.Lucci = reader.ReadInt32();
        this.RecentGrade = reader.ReadInt32();
        this.vipLevel = reader.ReadInt32();
        // MaxuserCount is not on the wire and is reset to zero on every read; UserItemCnt is not
        // read at all.
        this.MaxuserCount = 0;
    }

    /// <summary>
    /// Sending writes only the base part.
    /// </summary>
    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
    }
}
