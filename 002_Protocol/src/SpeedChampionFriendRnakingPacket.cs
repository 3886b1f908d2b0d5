/*
 * Reads the speed champion ranking among friends and splits it into two pairs of lists. Friends
 * with a recorded time are kept in rank order, and friends with no time are kept in id order. Each
 * entry is stored both as a SpeedChampionFriendInfo and as a SpeedChampionRoleInfo filled from
 * KartOptions.Instance.FriendsInfo. ReadFrom then reads the player's own rank and time and formats
 * that time; WriteTo sends only the base header.
 */
using System.Collections.Generic;
using System.IO;

public class SpeedChampionFriendRnakingPacket : RushPacket
{
    public struct SpeedChampionFriendInfo
    {
        public int id { get; set; }

        public int rank { get; set; }

        public int time { get; set; }

        public string t_str { get; set; }

        public int min { get; set; }

        public int sec { get; set; }

        public int centisec { get; set; }

        /// <summary>
        /// Reads rank (Int16) before id and time (Int32 each). After dividing by 10000, the integer
        /// part is read as min*100+sec and the fraction as hundredths. Example: 1234500 gives t
        /// 123.45, min 1, sec 23, centisec 45 and t_str "1:23:45".
        /// </summary>
        public static SpeedChampionFriendInfo readSpeedChampionFriendInfo(BinaryReader reader)
        {
            SpeedChampionFriendInfo temp = new SpeedChampionFriendInfo();
            temp.rank = reader.ReadInt16();
            temp.id = reader.ReadInt32();
            temp.time = reader.ReadInt32();
            float t = temp.time / 10000f;
            temp.min = (int)t / 100;
            temp.sec = (int)t % 100;
            temp.centisec = System.Convert.ToInt32((t * 100) % 100);
            // From here time holds whole seconds (83 in the example), and ReadFrom tests that
            // value; hundredths survive only in centisec and t_str.
            temp.time = (temp.min * 60) + (temp.sec);
            temp.t_str = string.Format("{0}:{1:00}:{2:00}", temp.min, temp.sec, temp.centisec);
            return temp;
        }
    }

    public short speedChampionFriendNum;

    public short myrank;

    public int mytime;

    public string mytime_str;

    public List<SpeedChampionFriendInfo> speedChampionFriendInfos = new List<SpeedChampionFriendInfo>();

    public List<SpeedChampionFriendInfo> hasnoGameFriendInfos = new List<SpeedChampionFriendInfo>();

    public List<SpeedChampionRankingPacket.SpeedChampionRoleInfo> SpeedChampionRoleInfos = new List<SpeedChampionRankingPacket.SpeedChampionRoleInfo>();

    public List<SpeedChampionRankingPacket.SpeedChampionRoleInfo> hasnoGameRoleInfos = new List<SpeedChampionRankingPacket.SpeedChampionRoleInfo>();

    public SpeedChampionFriendRnakingPacket()
    {
    }

    /// <summary>
    /// Copies the timing fields, then finds the first FriendsInfo entry whose UserID equals the id
    /// and copies its name, character, kart and four item slots. The photo is fetched only when
    /// photeoid is above 0, and with no match those fields keep their defaults.
    /// </summary>
    private SpeedChampionRankingPacket.SpeedChampionRoleInfo initSpeedChampionRoleInfo(SpeedChampionFriendInfo temp)
    {
        SpeedChampionRankingPacket.SpeedChampionRoleInfo tmpRoleInfo = new SpeedChampionRankingPacket.SpeedChampionRoleInfo()
        {
            id = temp.id,
            rank = temp.rank,
            time = temp.time,
            min = temp.min,
            sec = temp.sec,
            centisec = temp.centisec,
            t_str = temp.t_str
        };

        for (int j = 0; j < KartOptions.Instance.FriendsInfo.Count; j++)
        {
            GLoginPacket.SFriendsInfo tempInfo = KartOptions.Instance.FriendsInfo[j];
            if (tmpRoleInfo.id == tempInfo.UserID)
            {
                if (KartOptions.Instance.FriendsInfo[j].photeoid > 0)
                {
                    tmpRoleInfo.head = KartOptions.Instance.GetPhoto(KartOptions.Instance.FriendsInfo[j].photeoid, false);
                }

                tmpRoleInfo.name = KartOptions.Instance.FriendsInfo[j].UserName;
                tmpRoleInfo.character = KartOptions.Instance.FriendsInfo[j].character;
                tmpRoleInfo.kart = KartOptions.Instance.FriendsInfo[j].kart;
                tmpRoleInfo.itemFace = KartOptions.Instance.FriendsInfo[j].itemFace;
                tmpRoleInfo.itemHand = KartOptions.Instance.FriendsInfo[j].itemHand;
                tmpRoleInfo.itemHead = KartOptions.Instance.FriendsInfo[j].itemHead;
                tmpRoleInfo.itemKart = KartOptions.Instance.FriendsInfo[j].itemKart;
                break;
            }
        }

        return tmpRoleInfo;
    }

    /// <summary>
    /// Inserts before the first entry with a larger id, keeping ascending id order; equal ids go
    /// after the existing ones.
    /// </summary>
    private void insertHasnoGameFriendInfo(SpeedChampionFriendInfo temp)
    {
        for (int j = 0; j < hasnoGameFriendInfos.Count; j++)
        {
            SpeedChampionFriendInfo tempInfo = hasnoGameFriendInfos[j];
            if (temp.id < tempInfo.id)
            {
                hasnoGameFriendInfos.Insert(j, temp);
                return;
            }
        }

        hasnoGameFriendInfos.Add(temp);
    }

    /// <summary>
    /// Uses the same ascending id insertion, so this list stays index-aligned with
    /// hasnoGameFriendInfos.
    /// </summary>
    private void inserthasnoGameRoleInfo(SpeedChampionRankingPacket.SpeedChampionRoleInfo temp)
    {
        for (int j = 0; j < hasnoGameRoleInfos.Count; j++)
        {
            SpeedChampionRankingPacket.SpeedChampionRoleInfo tempInfo = hasnoGameRoleInfos[j];
            if (temp.id < tempInfo.id)
            {
                hasnoGameRoleInfos.Insert(j, temp);
                return;
            }
        }

        hasnoGameRoleInfos.Add(temp);
    }

    /// <summary>
    /// Inserts before the first entry with a larger rank, and ties keep arrival order. Example:
    /// ranks 2 and 5 plus a new 3 give 2, 3, 5.
    /// </summary>
    private void insertSpeedChampionFriend(SpeedChampionFriendInfo temp)
    {
        for (int j = 0; j < speedChampionFriendInfos.Count; j++)
        {
            SpeedChampionFriendInfo tempInfo = speedChampionFriendInfos[j];
            if (temp.rank < tempInfo.rank)
            {
                speedChampionFriendInfos.Insert(j, temp);
                return;
            }
        }

        speedChampionFriendInfos.Add(temp);
    }

    /// <summary>
    /// Uses the same rank insertion, so this list stays index-aligned with
    /// speedChampionFriendInfos.
    /// </summary>
    private void insertSpeedChampionRole(SpeedChampionRankingPacket.SpeedChampionRoleInfo temp)
    {
        for (int j = 0; j < SpeedChampionRoleInfos.Count; j++)
        {
            SpeedChampionRankingPacket.SpeedChampionRoleInfo tempInfo = SpeedChampionRoleInfos[j];
            if (temp.rank < tempInfo.rank)
            {
                SpeedChampionRoleInfos.Insert(j, temp);
                return;
            }
        }

        SpeedChampionRoleInfos.Add(temp);
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        // Clearing first means a second read into the same instance replaces the lists instead of
        // adding to them.
        hasnoGameRoleInfos.Clear();
        hasnoGameFriendInfos.Clear();
        speedChampionFriendInfos.Clear();
        SpeedChampionRoleInfos.Clear();

        speedChampionFriendNum = reader.ReadInt16();
        for (int i = 0; i < speedChampionFriendNum; i++)
        {
            SpeedChampionFriendInfo temp = SpeedChampionFriendInfo.readSpeedChampionFriendInfo(reader);
            // The test uses the recomputed whole seconds, so any raw time below 10000 counts as 0
            // here, and negative values land in neither list.
            if (temp.time > 0)
            {
                insertSpeedChampionFriend(temp);
                insertSpeedChampionRole(initSpeedChampionRoleInfo(temp));
            }
            else if (temp.time == 0)
            {
                insertHasnoGameFriendInfo(temp);
                inserthasnoGameRoleInfo(initSpeedChampionRoleInfo(temp));
            }
        }

        myrank = reader.ReadInt16();
        mytime = reader.ReadInt32();

        // A zero own time marks the player as not having taken part, whatever rank was sent.
        if (mytime == 0)
        {
            myrank = (short)SpeedChampionRankingPacket.NOT_JOIN;
        }

        // Same decoding as readSpeedChampionFriendInfo, but mytime itself keeps the raw value.
        float t = mytime / 10000f;
        int min = (int)t / 100;
        int sec = (int)t % 100;
        int centisec = System.Convert.ToInt32((t * 100) % 100);
        mytime_str = string.Format("{0}:{1:00}:{2:00}", min, sec, centisec);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
    }
}
