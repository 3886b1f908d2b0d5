using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// The speed champion ranking of the week: each ranked racer (rank, id and time read as the
/// friend ranking reads them, then name, character, kart and worn items), then the own rank and
/// time. NOT_JOIN and NOT_UP are the own-rank markers for "no time this week" and "not ranked".
/// The request is the empty packet.
/// </summary>
public class SpeedChampionRankingPacket : RushPacket
{
    public const int NOT_JOIN = -1;
    public const int NOT_UP = -2;

    public class SpeedChampionRoleInfo
    {
        public int id;
        public int rank;
        public int time;
        public string t_str;
        public int min;
        public int sec;
        public int centisec;
        public string name;
        public string head;
        public int character;
        public int kart;
        public int itemHead;
        public int itemFace;
        public int itemHand;
        public int itemKart;
    }

    public int weekId;
    public short myrank;
    public int mytime;
    public List<SpeedChampionRoleInfo> roleInfos = new List<SpeedChampionRoleInfo>();

    public SpeedChampionRankingPacket()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        roleInfos.Clear();
        weekId = reader.ReadInt32();
        short count = reader.ReadInt16();
        for (int i = 0; i < count; i++)
        {
            SpeedChampionFriendRnakingPacket.SpeedChampionFriendInfo f = SpeedChampionFriendRnakingPacket.SpeedChampionFriendInfo.readSpeedChampionFriendInfo(reader);
            SpeedChampionRoleInfo r = new SpeedChampionRoleInfo() { id = f.id, rank = f.rank, time = f.time, t_str = f.t_str, min = f.min, sec = f.sec, centisec = f.centisec };
            r.name = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt16()));
            r.character = reader.ReadInt32();
            r.kart = reader.ReadInt32();
            r.itemHead = reader.ReadInt32();
            r.itemFace = reader.ReadInt32();
            r.itemHand = reader.ReadInt32();
            r.itemKart = reader.ReadInt32();
            roleInfos.Add(r);
        }
        myrank = reader.ReadInt16();
        mytime = reader.ReadInt32();
        if (mytime == 0)
        {
            myrank = (short)NOT_JOIN;
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<SpeedChampionRankingPacket> weekId={0}, count={1}, myrank={2}, mytime={3}", weekId, roleInfos.Count, myrank, mytime);
    }
}
