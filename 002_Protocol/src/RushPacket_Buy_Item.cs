/*
 * Handles a gold-shop purchase: WriteTo sends just the item id after the base fields, and ReadFrom
 * applies the server's reply. On success the reply carries new totals. The gained oil or lucci is
 * worked out from the difference against the cached balances, and then the totals replace those
 * balances in KartOptions. The top bar, rank gems, money shop, item shop and kart detail views are
 * told to refresh, and a success box is shown. Known shortage codes each get their own message
 * box, and in every case the network loading indicator is hidden and the packet is logged.
 */
using System.IO;
using UnityEngine;
using Core;

//  金币商城发送购买消息
public class RushPacket_Buy_Item : RushPacket
{
    public int result;
    public int oil;             // 加油喷雾数量
    public int lucci;           // 路奇币
    public int silver;          // 通用货币，银币
    public int rankGem;         // 排位宝石
    public int itemId;
    public int reitemId;
    public int limit;

    public RushPacket_Buy_Item()
    {
    }

    /// <summary>
    /// Used when sending; itemId is the only field WriteTo puts after the base fields.
    /// </summary>
    public RushPacket_Buy_Item(int item_id)
    {
        itemId = item_id;

    }

    public override string ToString()
    {
        return "<RushPacket_Buy_Item>";
    }
    /// <summary>
    /// 消息框确认
    /// </summary>
    public void MessageCallBackCancel()
    { }
    public void MessageCallBackOk()
    { }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        result = reader.ReadInt32();
        // reitemId is read before the result check, so it is read for every result; the five
        // values below are read only on success, in the wire order silver, lucci, oil, rankGem,
        // limit.
        reitemId = reader.ReadInt32();
        if (result == (int)ePacketResult.NONE_ERROR)
        {
            silver = reader.ReadInt32();
            lucci = reader.ReadInt32();
            oil = reader.ReadInt32();
            rankGem = reader.ReadInt32();
            limit = reader.ReadInt32();
            // 计算本次获得的数量
            int oilCount = oil - (int)KartOptions.Instance.CurrnetOil;
            int lucciCount = lucci - (int)KartOptions.Instance.Lucci;

            KartOptions.Instance.CurrnetOil = oil;
            KartOptions.Instance.Silver = silver;
            KartOptions.Instance.Lucci = lucci;
            KartOptions.Instance.RankGem = rankGem;
            EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_OIL);
            EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_MOMEY);
            EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_SILVER);

            // Oil wins if both rose; if neither rose, the text stays empty and the success message
            // is still shown with it.
            string buyCountItem = string.Empty;
            // 获得啥
            if (oilCount > 0)
            {
                buyCountItem = oilCount + UserBuyManager.Instance.GetItemNameById(reitemId);
            }
            else if (lucciCount > 0)
            {
                buyCountItem = lucciCount + UserBuyManager.Instance.GetItemNameById(reitemId);
            }
            EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_POWER_SUCESS"), buyCountItem), POPUP_MSG_TYPE.OK, 1f, new MessageCallBack(MessageCallBackOk), new MessageCallBack(MessageCallBackCancel));

            //有可能是排位宝石
            if (UserBuyManager.Instance.GetBuyItemTypeById(reitemId) == ConfigPacket.eOilMoneyItemType.RankGem ||
                UserBuyManager.Instance.GetBuyItemTypeById(reitemId) == ConfigPacket.eOilMoneyItemType.Lucci)
            {
                EventSystem.RaiseRefreshRankGem();
            }
            EventSystem.RaiseRefreshMoneyShop(reitemId, limit);

            GameObject itemShop = GUIManager.Instance.GetUI(UISTATE.ITEM_SHOP);
            // Price refreshes are raised only when that screen exists and is active.
            if (itemShop != null && itemShop.activeSelf)
            {
                EventSystem.RaiseOnRefreshShopItemPrice();
            }

            GameObject ManageUI = GUIManager.Instance.GetUI(UISTATE.KART_DETAIL);
            if (ManageUI != null && ManageUI.activeSelf)
            {
                EventSystem.RaiseOnRefreshLevelupPrice();
                
            }
        }
        // 货币不足
        else if (result == (int)ePacketResult.NOT_ENOUGH_GOLD|| result == (int)ePacketResult.NOT_ENOUGH_ITEM)
        {
            Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("QUICK_START_BUY_NOITEM"), POPUP_MSG_TYPE.OK);
        }
        else if (result == (int)ePacketResult.NOT_ENOUGH_LUCCI)
        {
            Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("QUICK_START_BUY_NOGOLD"), POPUP_MSG_TYPE.OK);
        }
        else if (result == (int)ePacketResult.NOT_ENOUGH_RUBY)
        {
            Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("QUICK_START_BUY_NODIAMOND"), POPUP_MSG_TYPE.OK);
        }
        // Runs for every result, including codes not matched above, which show no message.
        Logic_Manager.Instance.showNetLoading(false);

        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);

        writer.Write(itemId);

        WriteLogToFile.Instance.SendMessage(this);
    }
}
