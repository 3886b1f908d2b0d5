/*
 * Requests random pre-race items with no body beyond the base fields and applies the reply. On
 * success the new lucci and silver totals replace the cached ones, and the two returned ids go to
 * the quick-start event. Any other result shows a shortage prompt.
 */
using System.IO;
using UnityEngine;
using Core;

//  返回随机赛前物品
public class RushPacket_Buy_Rondom_MATCH_Item : RushPacket
{
    public int result;
    public int lucci;
    public int silver;
    public int id1, id2;
    public RushPacket_Buy_Rondom_MATCH_Item()
    { }

    public override string ToString()
    {
        return string.Format("<RushPacket_Buy_Rondom_MATCH_Item> result={0}, lucci={1}, silver={2}, id1={3}, id2={4}", result, lucci, silver, id1, id2);
    }
    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        result = reader.ReadInt32();

        // Any non-success code reads nothing further from the reply.
        if (result == (int)ePacketResult.NONE_ERROR)
        {
            lucci = reader.ReadInt32();
            silver = reader.ReadInt32();
            id1 = reader.ReadInt32();
            id2 = reader.ReadInt32();
            // 刷新数据
            KartOptions.Instance.Lucci = lucci;
            KartOptions.Instance.Silver = silver;

            // 回调
            EventSystem.RaiseRefreshQuickStartRondomItem(result, id1, id2);
            // 刷新头部
            EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_MOMEY);
            EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_SILVER);
        }
        else
        {
            // The prompt fills BUY_LACK with the silver label, and its confirm callback does
            // nothing.
            EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_SILVER")), POPUP_MSG_TYPE.YESORNO, 0f, () => { }, null);
        }
        Logic_Manager.Instance.showNetLoading(false);
        WriteLogToFile.Instance.ReceiveMessage(this);
    }
    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
