/*
 * Buys the pre-race items queued in ShopItemManager.quickstart_Buy: WriteTo sends a 16-bit count
 * and then each entry. The reply's single result code is passed on to the quick-start refresh
 * event.
 */
using System.IO;
using UnityEngine;
using Core;

//  购买赛前准备物品
public class RushPacket_Buy_MATCH_Item : RushPacket
{
    public int result;
    public RushPacket_Buy_MATCH_Item()
    { }

    public override string ToString()
    {
        return "<RushPacket_Buy_MATCH_Item> result={" + result + "}";
    }
    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        result = reader.ReadInt32();
        // 回调
        EventSystem.RaiseRefreshQuickStart(result);
        Logic_Manager.Instance.showNetLoading(false);
        WriteLogToFile.Instance.ReceiveMessage(this);
    }
    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        // 数量
        short buyCount = (short)ShopItemManager.Instance.quickstart_Buy.Count;
        writer.Write(buyCount);
        // ItemId
        for (int i = 0; i < ShopItemManager.Instance.quickstart_Buy.Count; i++)
        {
            writer.Write(ShopItemManager.Instance.quickstart_Buy[i]);
        }

        WriteLogToFile.Instance.SendMessage(this);
    }
}
