/*
 * Requests one ranker's profile by sending a user id. On success it reads the name, portrait,
 * score, rank, win rate, kart stats and online status. It reads the result int first, without
 * calling base.ReadFrom.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;

public class RankerInfoPacket : RushPacket
{
    public int userId;
    public string name;
    public long portraitId;
    public int score;
    public short rank;
    public float winPercent;
    public int totalCount;
    public int bodyId;
    public int engineId;
    public int tireId;
    public int roleId;
    public int recentGrade;
    public RushItemInfo info;
    public int exp;
    public bool online;

    public RankerInfoPacket()
    {

    }

    public override void ReadFrom(BinaryReader reader)
    {
        int result = reader.ReadInt32();

        if (result == (int)Const.SUCCESS)
        {
            userId = reader.ReadInt32();

            short count = reader.ReadInt16();
            // The name is a short byte count followed by that many UTF-8 bytes.
            name = Encoding.UTF8.GetString(reader.ReadBytes(count));

            portraitId = reader.ReadInt64();
            score = reader.ReadInt32();
            rank = reader.ReadInt16();
            winPercent = reader.ReadSingle();
            totalCount = reader.ReadInt32();
            bodyId = reader.ReadInt32();

            // The body id doubles as the kart's item id. This stat block carries fewer fields than
            // the one in RJoinRoomPacket: there are no exp, star, power or control levels.
            info = new RushItemInfo();
            info.iItemId = bodyId;
            info.iItemLvl = reader.ReadByte();
            info.iAttackPoint = reader.ReadInt32();
            info.iDefencePoint = reader.ReadInt32();
            info.iSpeedPoint = reader.ReadInt32();
            info.iSkill1 = reader.ReadInt32();
            info.iSkill2 = reader.ReadInt32();
            info.iSkill3 = reader.ReadInt32();

                        // engineId and tireId are not in the stream and stay 0.
                        roleId = reader.ReadInt32();
            recentGrade = reader.ReadInt32();
            exp = reader.ReadInt32();
            // BinaryReader reads this as one byte, with any non-zero value meaning true.
            online = reader.ReadBoolean();
        }

        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("[RankerInfoPacket]");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write(userId);

        WriteLogToFile.Instance.SendMessage(this);
    }
}
