/*
 * Tracks up to five challenge opponents, reports a finished challenge and applies the reward. The
 * ids array is the shared state: addId, deletId and clearIds edit it, isEnough and isNull test it,
 * initGameData turns it into a roster of role records, and WriteTo sends it with the track, mode
 * and rank. A successful reply updates power, weekly challenge points, rush points and Lucci in
 * KartOptions.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using Core;

public class ChallengeResultPacket : RushPacket
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ChallengeListInfo
    {
        public short mapID { get; set; }
        public byte model { get; set; }
        public int grougId { get; set; }
        public int createUserId { get; set; }
        public string grougName { get; set; }
        public System.DateTime createTime { get; set; }
        public bool isSelfCreate()
        {
            if (KartOptions.Instance.CharID == createUserId)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// A class rather than a struct, so gameData holds references and its entries can be edited in
    /// place; the local player's entry leaves the four item fields at 0.
    /// </summary>
    public class ChallengeRoleData
    {
        public ChallengeRoleData(){}
        public byte kart { get; set;}
        public byte character { get; set; }
		public int id { get; set;}
        public string name { get; set;}
        public int itemFace { get; set; }
        public int itemHand { get; set; }
        public int itemHead { get; set; }
        public int itemKart { get; set; }
    }

    public byte mode;
    public byte myrank;
    /// <summary>
    /// Five slots where 0 marks an empty slot; WriteTo sends all five, empty ones included.
    /// </summary>
    public int[] ids = new int[5];
    public int result;
    public byte remaindpower;
    public int challengepoint;
    public int awardrp;
    public int awardlucci;
    /// <summary>
    /// Sent as -1 unless a caller sets a track.
    /// </summary>
    public short trackId = -1;
    public List<ChallengeRoleData> gameData = new List<ChallengeRoleData>();

    public ChallengeResultPacket()
    {

    }


    /// <summary>
    /// Ignores an ID already present, otherwise puts it in the first empty slot, and never stores
    /// the local player's own ID. Example: {7,0,0,0,0} with addId(9) gives {7,9,0,0,0}, and then
    /// addId(7) changes nothing. When all five slots are full the ID is dropped, and addId(0) never
    /// changes the array.
    /// </summary>
    public void addId(int id)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == id)
            {
                return;
            }
        }

        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == 0 && id != KartOptions.Instance.CharID)
            {
                ids[i] = id;
                break;
            }
        }
    }

    public void clearIds()
    {
        for (int i = ids.Length - 1; i >= 0; i--)
        {
            ids[i] = 0;
        }
    }

    /// <summary>
    /// Clears the first slot holding the ID. If slot 0 is then empty, it moves the first positive
    /// ID into it, so slot 0 stays filled while any ID remains. Example: {4,6,8,0,0} with
    /// deletId(4) becomes {0,6,8,0,0} and then {6,0,8,0,0}; gaps in later slots are not closed.
    /// </summary>
    public void deletId(int id)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == id)
            {
                ids[i] = 0;

                break;
            }

        }

        if (ids[0] == 0)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                if (ids[i] > 0)
                {
                    ids[0] = ids[i];
                    ids[i] = 0;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Counts the local player's entry too, so it is one more than the number of opponents
    /// initGameData could resolve.
    /// </summary>
    public int getChallengeGroupNum()
    {
        return gameData.Count;
    }

    /// <summary>
    /// Rebuilds gameData from scratch: the local player first, then each positive, non-self ID in
    /// slot order. Each ID is looked up in the friends list and, failing that, in the recommended
    /// list. An ID found in neither is skipped, so the roster can be shorter than the filled slots
    /// plus one.
    /// </summary>
    public void initGameData()
    {
        gameData.Clear();
        // first must add myself
        ChallengeRoleData role = new ChallengeRoleData
        {
            name = KartOptions.Instance.DefaultUserName,
            kart = (byte)KartOptions.Instance.KartBody,
            character = (byte)KartOptions.Instance.Character,
            id = KartOptions.Instance.CharID,
        };
        gameData.Add(role);

        for (int i = 0; i < ids.Length; i++)
        {
            int id = ids[i];
            if (id > 0)
            {
                if (id == KartOptions.Instance.CharID)
                    continue;

                bool isExit = false;

                //choose friends
                for (int j = 0; j < KartOptions.Instance.FriendsInfo.Count; j++)
                {
					GLoginPacket.SFriendsInfo friend = KartOptions.Instance.FriendsInfo[j];
                    if (id == friend.UserID)
                    {
                        role = new ChallengeRoleData()
                        {
                            name = KartOptions.Instance.FriendsInfo[j].UserName,
							kart = (byte)KartOptions.Instance.FriendsInfo[j].kart,
							character = (byte)KartOptions.Instance.FriendsInfo[j].character,
                            itemFace = KartOptions.Instance.FriendsInfo[j].itemFace,
                            itemHand = KartOptions.Instance.FriendsInfo[j].itemHand,
                            itemHead = KartOptions.Instance.FriendsInfo[j].itemHead,
                            itemKart = KartOptions.Instance.FriendsInfo[j].itemKart,
                            id = id,
                        };
                        gameData.Add(role);

                        isExit = true;
                        break;
                    }
                }
                if (!isExit)
                {
                    // Falls back to the recommended-opponent list held by the factory for IDs that
                    // are not friends.
                    for (int j = 0; j < RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs.Count; j++)
                    {
                        if (id == RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs[j].id)
                        {
                            role = new ChallengeRoleData()
                            {
                                name = RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs[j].name,
                                kart = (byte)RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs[j].kart,
                                character = (byte)RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs[j].character,
                                itemFace = RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs[j].itemFace,
                                itemHand = RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs[j].itemHand,
                                itemHead = RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs[j].itemHead,
                                itemKart = RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs[j].itemKart,
                                id = id,
                            };
                            gameData.Add(role);

                            break;
                        }
                    }
                }
            }
				       
        }

    }

    /// <summary>
    /// True only when all five slots are non-zero.
    /// </summary>
    public bool isEnough()
    {
        for (int i = ids.Length - 1; i >= 0; i--)
        {
            if (ids[i] == 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when no slot holds a positive ID.
    /// </summary>
    public bool isNull()
    {
        for (int i = ids.Length - 1; i >= 0; i--)
        {
            if (ids[i] > 0)
            {
                return false;
            }
        }
        return true;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        result = reader.ReadInt32();
        // Only a zero result carries reward data; any other result leaves KartOptions untouched.
        if (result == 0)
        {
            remaindpower = reader.ReadByte();
            KartOptions.Instance.current_power = remaindpower;
            challengepoint = reader.ReadInt32();
            // The server sends the new weekly total, and the field keeps only the gain. Example: a
            // previous total of 120 and a received 150 store 150 in KartOptions and leave
            // challengepoint at 30.
            int lastChallengepoint = KartOptions.Instance.current_weekly_challengepoint;
            KartOptions.Instance.current_weekly_challengepoint = challengepoint;
            challengepoint -= lastChallengepoint;
            awardrp = reader.ReadInt32();
            // The level-up check needs RushPoint before the award, so it must run before the
            // addition below.
            if (UserLevelManager.Instance.IsLevelUpdate((int)KartOptions.Instance.RushPoint, (int)KartOptions.Instance.RushPoint + awardrp ))
            {
                EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_OIL);
                EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.MAIN_GLOVEIMG);
            }

            KartOptions.Instance.RushPoint += awardrp;

            awardlucci = reader.ReadInt32();
            KartOptions.Instance.Lucci += awardlucci;

        }
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        // Wire layout after the header: Int16 track ID, mode byte, rank byte, then the five IDs as
        // Int32 in slot order.
        writer.Write(trackId);

        writer.Write(mode);
        writer.Write(myrank);

        writer.Write(ids[0]);
        writer.Write(ids[1]);
        writer.Write(ids[2]);
        writer.Write(ids[3]);
		writer.Write(ids[4]);
    }

 
}
