/*
 * Keeps multiplayer session state in a singleton created on first access. This covers room slots,
 * room members keyed by slot, per-track ranking tables, the blue and red team lists, challenge
 * rankings and reward counts. Initialize rebuilds the room and ranking tables. LoadResources turns
 * the member table into KartManager kart parameters, sets laps and a random value, and requests
 * asset bundles for the track and for each kart's body, character and expression. Destoryme drops
 * the instance, so the next Instance access starts from empty state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using Protocol;
using UnityEngine;

public class userData
{
    private static userData instance_;

    /// <summary>
    /// After Initialize this holds keys 0 to 9, one empty MultiRoomData each.
    /// </summary>
    public Dictionary<Int32, MultiRoomData> mRoomDataDict = new Dictionary<Int32, MultiRoomData>();

    /// <summary>
    /// Members keyed by slot index. LoadResources and removeOtherTeam read it with plain integer
    /// indexes.
    /// </summary>
    public Dictionary<Int32, MultiUserData> mUserDataDict = new Dictionary<Int32, MultiUserData>();

    /// <summary>
    /// Each track index i owns two keys, i*10 and i*10+1; for example, track 2 uses 20 and 21.
    /// </summary>
    public Dictionary<Int32, RankingData> mRankingDataDict = new Dictionary<Int32, RankingData>();


    /// <summary>
    /// Team lists hold user id strings. The team helpers read entries 0 and 1 whenever a list is
    /// non-empty, so a non-empty list must hold two ids.
    /// </summary>
    public List<string> teamBlue = new List<string>(2);
    public List<string> teamRed = new List<string>(2);

    public List<RushChallengeRanking.RankingInfo> weekRanking = new List<RushChallengeRanking.RankingInfo>();
    public List<RushChallengeRanking.RankingInfo> monthRanking = new List<RushChallengeRanking.RankingInfo>();
    private int rewardRP;
    private int rewardLucci;

    public bool weekgetranking = false;
    public bool monthgetranking = false;

    public short myweekranking = 0;
    public short mymonthranking = 0;

    private const int MAX_MULTIROOM = 10;
    private const int AI_MYINFO_INDEX = 0;

    // challenge KART type
    public const byte FRIEND_TYPE = 0;
    public const byte CHALLENGE_FRIEND_TYPE = 1;

    public const byte CHALLENGE_NEED_RECOMMEND = 5;
    public Int16 challengetrackid = 0;
    public byte challengemode = 0;


    public MultiRoomData mWaitRoomData = new MultiRoomData();


    public Int32 selectedMultiRoomIndex;

    public int RewardRP
    {
        get { return rewardRP; }
        set { rewardRP = value; }
    }

    public int RewardLucci
    {
        get { return rewardLucci; }
        set { rewardLucci = value; }
    }

    public userData()
    {
    }

    public static userData Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new userData();
            }
            return instance_;
        }
    }

    public static void Destoryme()
    {
        instance_ = null;
    }

    /// <summary>
    /// Removes the two members of the team the local player is not on, then clears both team lists.
    /// The loop uses 0 to Count-1 as keys, so member keys must run contiguously from 0 or the
    /// indexer throws KeyNotFoundException.
    /// </summary>
    public void removeOtherTeam ()
    {
        if (teamBlue.Count == 0)
        {
            return;
        }
        // The local player's side is decided by DefaultUserSN alone.
        bool isTeamBlue = inTeamBlue(KartOptions.Instance.DefaultUserSN);
        int removeIdx1 = -1, removeIdx2 = -1;
        if (isTeamBlue)
        {
            for (int i = 0; i < mUserDataDict.Count; i++)
            {
                if (mUserDataDict[i].UserID == this.teamRed[0])
                {
                    removeIdx1 = i;
                }
                if (mUserDataDict[i].UserID == this.teamRed[1])
                {
                    removeIdx2 = i;
                }
            }
        }
        else
        {
            for (int i = 0; i < mUserDataDict.Count; i++)
            {
                if (mUserDataDict[i].UserID == this.teamBlue[0])
                {
                    removeIdx1 = i;
                }
                if (mUserDataDict[i].UserID == this.teamBlue[1])
                {
                    removeIdx2 = i;
                }
            }
        }


        if (removeIdx1 > -1)
        {
            this.mUserDataDict.Remove(removeIdx1);
        }
        if (removeIdx2 > -1)
        {
            this.mUserDataDict.Remove(removeIdx2);
        }
        this.teamRed.Clear();
        this.teamBlue.Clear();
    }

    /// <summary>
    /// Returns the other member of userid's team. If userid is in neither team, the red branch runs
    /// and returns teamRed[0].
    /// </summary>
    public string getTeamMemId(string userid)
    {

        if (inTeamBlue(userid))
        {
            if (this.teamBlue[0] == userid)
            {
                return this.teamBlue[1];
            }
            return this.teamBlue[0];
        }


        if (this.teamRed[0] == userid)
        {
            return this.teamRed[1];
        }
        return this.teamRed[0];
    }


    /// <summary>
    /// Reads the singleton's lists rather than this object's, like inTeamRed.
    /// </summary>
    public bool inTeamBlue(string userid)
    {

        if (Instance.teamBlue.Count <= 0)
            return false;
        if (userid == Instance.teamBlue[0] || userid == Instance.teamBlue[1])
            return true;

        return false;
    }

    public bool inTeamRed(string userid)
    {
        if (Instance.teamRed.Count <= 0)
            return false;
        if (userid == Instance.teamRed[0] || userid == Instance.teamRed[1])
            return true;

        return false;
    }
    /// <summary>
    /// True only when both ids are in blue or both are in red; an id in neither team makes it
    /// false.
    /// </summary>
    public bool inOneTeam(string userid1, string userid2)
    {
        return (inTeamBlue(userid1) && inTeamBlue(userid2)) || (inTeamRed(userid1) && inTeamRed(userid2));
    }



    /// <summary>
    /// Linear search over the members that returns the first match in dictionary order, or null
    /// when no member has that id.
    /// </summary>
    public MultiUserData getMember(string userid)
    {

        foreach (KeyValuePair<int, MultiUserData> user in userData.Instance.mUserDataDict)
        {

            if (user.Value.UserID == userid)
            {
                return user.Value;
            }
        }

        return null;
    }

    /// <summary>
    /// Must run before setMyRanking, which indexes the ranking table without checking the key. The
    /// ranking table gets two entries per track reported by TrackDefinitionManager.getSize.
    /// </summary>
    public void Initialize()
    {
        mUserDataDict.Clear();

        mRoomDataDict.Clear();
        for (int i = 0; i < MAX_MULTIROOM; i++)
        {
            mRoomDataDict.Add(i, new MultiRoomData());
        }

        mRankingDataDict.Clear();
        for (int i = 0; i < TrackDefinitionManager.Instance.getSize(); i++)
        {
            // Entries start with zero records and "------" names until setTopRanking fills them.
            mRankingDataDict.Add(i * MAX_MULTIROOM, new RankingData(0, 0, "------", 0, "------", 0, "------", 0, "------", 0, "------", 0));
            mRankingDataDict.Add(i * MAX_MULTIROOM + 1, new RankingData(0, 0, "------", 0, "------", 0, "------", 0, "------", 0, "------", 0));
        }
    }

    public bool isFriendRelation(Int32 userId)
    {
        for (int i = 0; i < KartOptions.Instance.FriendsInfo.Count; i++)
        {
            if (KartOptions.Instance.FriendsInfo[i].UserID == userId) return true;
        }
        return false;
    }

    /// <summary>
    /// Builds the race setup for a multiplayer match from the member table and queues every needed
    /// asset bundle.
    /// </summary>
    public void LoadResources()
    {
        // A track of 0 or below falls back to track 1.
        if (KartManager.Instance.parameter_.track_ <= 0)
            KartManager.Instance.parameter_.track_ = 1;

        string userSN = "";
        // The local player's id is CyletixUserSN as a string when it is nonzero, otherwise
        // DefaultUserSN. The member with this id becomes PLAYER and sets PLAYER_KART_IDX.
        if (KartOptions.Instance.CyletixUserSN != 0)
        {
           userSN = "" + KartOptions.Instance.CyletixUserSN;
        }
        else
        {
            userSN = KartOptions.Instance.DefaultUserSN;
        }

        // All slots are cleared first so no kart from an earlier race survives. Skipped slots stay
        // null and are passed over again when assets are collected.
        for (int i = 0; i < KartManager.Instance.parameter_.kart_.Length; i++)
            KartManager.Instance.parameter_.kart_[i] = null;

            for (int i = 0; i < KartManager.MAX_MULTIKART; i++)
            {
                if (Instance.mUserDataDict.ContainsKey(i) == false)
                    continue;
                if (mUserDataDict[i].UserID == null)
                    continue;

                PlayerType type = (mUserDataDict[i].UserID.Equals(userSN) ? PlayerType.PLAYER : PlayerType.NET);
                String aiIDS = string.Empty;
                switch (type)
                {
                    case PlayerType.NET:
                        aiIDS = string.Empty;
                        break;
                    case PlayerType.PLAYER:
                        KartManager.PLAYER_KART_IDX = i;
                        break;
                }

                MultiUserData data = Instance.mUserDataDict[i];

                byte activeItem = 0;
                KartManager.Instance.parameter_.kart_[i] = new KartParameter(mUserDataDict[i].UserID, mUserDataDict[i].Kart, mUserDataDict[i].Kart_Tire, mUserDataDict[i].Kart_Engin, activeItem, mUserDataDict[i].Character, mUserDataDict[i].Name, type, aiIDS, (byte)mUserDataDict[i].ItemHand, (byte)mUserDataDict[i].ItemHead, (byte)mUserDataDict[i].ItemFace, (byte)mUserDataDict[i].ItemKart,mUserDataDict[i].UserID);
            }
        KartManager.Instance.parameter_.gameMode_ = GameMode.ITEM_MODE;
        KartManager.Instance.parameter_.driveOption_ = DriveOption.DEVICE;
        List<Int32> startPositions = new List<int>();

        // Identity start grid: slot i starts at position i for each of the MAX_MULTIKART slots.
        for (int i = 0; i < KartManager.MAX_MULTIKART; i++)
            startPositions.Add(i);

        KartManager.Instance.parameter_.startPositions_ = startPositions;

        TrackDefinition circuitDefinition = TrackDefinitionManager.Instance.getTrackDefinition(KartManager.Instance.parameter_.track_);
        KartManager.Instance.parameter_.maxLap_ = (byte)circuitDefinition.Maxlap;


        KartManager.Instance.parameter_.random = UnityEngine.Random.Range(0, 1000);
        // Random.Range with ints excludes the upper bound, so random is 0 to 999. For example, 3
        // laps and random 417 give newmaxLap_ 420.
        KartManager.Instance.parameter_.newmaxLap_ = KartManager.Instance.parameter_.maxLap_ + KartManager.Instance.parameter_.random;

        // Collect Resource
        string resStr = TrackDefinitionManager.Instance.getTrackDefinition(KartManager.Instance.parameter_.track_).Asset;
        // The first bundle name is the track asset up to its first underscore; "abc_def" requests
        // "abc". The full asset name is requested again in the list below.
        int findIdx = resStr.IndexOf("_");
        if (findIdx >= 0)
        {
            resStr = resStr.Substring(0, findIdx);
        }
        ResourceLoader.Instance.RequestAssetBundle(resStr, true);
        List<String> assets = new List<String>() { TrackDefinitionManager.Instance.getTrackDefinition(KartManager.Instance.parameter_.track_).Asset };
            for (int i = 0; i < KartManager.MAX_MULTIKART; i++)
            {
                KartParameter kartParam = KartManager.Instance.parameter_.kart_[i];
                if (kartParam == null) continue;
                Item kartbody = ItemManager.Instance.GetItemById(kartParam.body_);
                assets.Add(kartbody.model);
                ItemManager.Instance.GetCharacterAssetList(kartParam.character_,ref assets);
                Item faceItem = ItemManager.Instance.GetItemById(kartParam.character_);
                assets.Add(faceItem.asset + "_expression");
            }

        // GameMode 0 stores the track as the last item track; any other mode stores it as the last
        // speed track.
        if (userData.Instance.mWaitRoomData.GameMode == 0)
        {
            KartOptions.Instance.SelectItemTrack = KartManager.Instance.parameter_.track_;
        }
        else
        {
            KartOptions.Instance.SelectSpeedTrack = KartManager.Instance.parameter_.track_;
        }

        string debugString = string.Empty;
        foreach(string assetPath in assets)
        {
            ResourceLoader.Instance.RequestAssetBundle(assetPath, true);
            debugString += assetPath + "\n";
        }
        KartManager.Instance.parameter_.gameType_ = GameType.MULTI;
    }
    
    /// <summary>
    /// For each match-item shop entry the player holds, it lowers the held count by one and adds
    /// the id to the wait room's list. The list is cleared first, but each call consumes one more
    /// of every held item.
    /// </summary>
    public void SetMatchItem()
    {
        List<ShopItem> item = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_ITEM);
        mWaitRoomData.MATCH_ITEM.Clear();
        if (item.Count > 0)
        {
            int itemId = 0;
            int itemCount = 0;
            foreach (var i in item)
            {
                itemId = i.itemId;
                itemCount = ChipsManager.Instance.getCountById(itemId);
                if (itemCount > 0)
                {
                    ChipsManager.Instance.ChangeItemById(itemId, itemCount - 1);
                    mWaitRoomData.MATCH_ITEM.Add(itemId);
                }
            }
        }
    }

    /// <summary>
    /// There is no key check here, so the key must already exist from Initialize.
    /// </summary>
    public void setMyRanking(Int32 key, Int32 myRanking_, Int32 myRecord_)
    {
        mRankingDataDict[key].myRanking = myRanking_;
        mRankingDataDict[key].myRecord = myRecord_;
    }

    public void setTopRanking(Int32 key, Int32 rank, String User_, Int32 UserRecord_)
    {
        // Rank 1 to 5 maps to array index 0 to 4; for example, rank 3 writes index 2. Keys that
        // are not in the table are ignored.
        if (mRankingDataDict.ContainsKey(key) && rank <= 5)
        {
            mRankingDataDict[key].UserName[rank - 1] = User_;
            mRankingDataDict[key].UserRecord[rank - 1] = UserRecord_;
        }
    }

    /// <summary>
    /// FRIEND_TYPE and any unrecognised type return the friend list size. CHALLENGE_FRIEND_TYPE
    /// counts the recommended-friend packet's entries.
    /// </summary>
    public int getFriendCount(byte type)
    {
        if (type == userData.FRIEND_TYPE)
        {
            return KartOptions.Instance.FriendsInfo.Count;
        }
        else if (type == userData.CHALLENGE_FRIEND_TYPE)
        {
            return RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs.Count;
        }
        return KartOptions.Instance.FriendsInfo.Count;
    }

    public void WaitRoomInit()
    {
    }
}
