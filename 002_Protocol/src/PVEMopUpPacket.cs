/*
 * Handles a mop-up of a checkpoint. WriteTo sends the checkpoint id. ReadFrom parses the reply,
 * updates the shared KartOptions totals and raises a PVEMopUp event carrying a PveResultUIData
 * summary. Gains are the difference between the totals the server returns and the values
 * KartOptions held before, so KartOptions must still hold the old totals when the reply is parsed.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class PVEMopUpPacket : RushPacket
{
    private int checkPointID;
    public int result;
    public int gold;
    public int exp;
    public int gem;
    public struct Item
    {
        public int itemType;
        public int itemID;
        public int itemCount;
    }

    public Item[] items;

    public int oil;
    public int oilRegainTime;

    public List<EndItem> endItemList;

    public PVEMopUpPacket()
    {
        endItemList = new List<EndItem>();
    }

    public PVEMopUpPacket(int checkPointID)
    {
        endItemList = new List<EndItem>();
        this.checkPointID = checkPointID;
    }

    public override string ToString()
    {
        return "<PVEMopUpPacket>";
    }

    public override void ReadFrom(BinaryReader reader)
    {
        // if success
        result = reader.ReadInt32();

        // Any non-zero code ends parsing here: the remaining fields keep their defaults,
        // KartOptions is not touched and no event is raised.
        if (result != 0)
        {
            Core.EventSystem.RaiseMessageBox("Network Error : " + result.ToString(), POPUP_MSG_TYPE.OK);
            WriteLogToFile.Instance.ReceiveMessage(this);
            return;
        }

        gold = reader.ReadInt32();
        exp = reader.ReadInt32();
        gem = reader.ReadInt32();

        // Exactly three reward records follow, each a byte type, an int num and an int index.
        // Records with type 0 are still consumed from the stream but are not added to the list.
        for (int i = 0; i < 3; i++)
        {
            EndItem endItem = new EndItem();
            endItem.type = reader.ReadByte();
            endItem.num = reader.ReadInt32();
            endItem.index = reader.ReadInt32();
            if (endItem.type == 0)
                continue;
            endItemList.Add(endItem);
        }

        {
            // A fourth record with the same layout is read and not kept, so the user fields below
            // start at the right offset.
            EndItem endItem = new EndItem();
            endItem.type = reader.ReadByte();
            endItem.num = reader.ReadInt32();
            endItem.index = reader.ReadInt32();
        }

        // From this block only userOil and remainUserTime are used; the other values are read to
        // move through the stream in order.
        long userGold = reader.ReadInt64();
        int userRushPoint = reader.ReadInt32();
        int userSilver = reader.ReadInt32();
        int userTopRank = reader.ReadInt32();
        int userReserved = reader.ReadInt32();

        int userOil = reader.ReadInt32();
        int timeToGetOil = reader.ReadInt32();
        int remainUserTime = reader.ReadInt32();

        // Negative oil from the server is clamped to 0 before it is stored.
        KartOptions.Instance.CurrnetOil = (ObscuredInt)Mathf.Max(0, userOil);

        PveResultUIData data = new PveResultUIData();

        foreach (EndItem item in endItemList)
        {
            data.items.Add(item);
        }

        // 경험치 (exp)
        if (exp < KartOptions.Instance.RushPoint)
        {
            // The server sends totals, not deltas. A total below the stored RushPoint counts as no
            // gain and leaves RushPoint unchanged; otherwise the difference is the gain. Example:
            // stored 100 and exp 130 gives expAdd 30 and stores 130; exp 90 gives expAdd 0 and
            // keeps 100.
            data.expAdd = 0;
        }
        else
        {
            data.expAdd = exp - KartOptions.Instance.RushPoint;
            KartOptions.Instance.RushPoint = exp;
        }

        // 재화 ( gold )
        if (gold < KartOptions.Instance.Lucci)
        {
            // Gold follows the same rule against Lucci, which is cast to int before subtracting.
            data.goldAdd = 0;
        }
        else
        {
            data.goldAdd = gold - (int)KartOptions.Instance.Lucci;
            KartOptions.Instance.Lucci = (ObscuredInt)gold;
        }

        // 재화 ( gem )
        if (gem >= KartOptions.Instance.Silver)
        {
            // Silver is raised to gem only when gem is not lower, and no gain for it is put into
            // data.
            KartOptions.Instance.Silver = (ObscuredInt)gem;
        }

        // Negative remaining time is clamped to 0.
        data.remainTimes = Mathf.Max(0, remainUserTime);

        // Fires only on the success path, after KartOptions has already been updated.
        Core.EventSystem.RaisePVEMopUp(data);

        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write(checkPointID);

        WriteLogToFile.Instance.SendMessage(this);
    }
}
