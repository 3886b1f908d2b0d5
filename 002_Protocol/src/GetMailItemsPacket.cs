/*
 * Claims mail attachments. The request sends a 16-bit count followed by the mail ids, and the
 * reply holds one result record per mail. Successful records are collected and applied to client
 * state as they are read: currencies are added to KartOptions, shop items go to the garage, and
 * some one-time items go to chips. After the loop, each currency that changed triggers one menu
 * refresh. The collected results then go to either the single or the accept-all result event,
 * depending on the stored flag.
 */
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;

public class GetMailItemsPacket : RushPacket
{
    private List<long> mailIds;
    /// <summary>
    /// The flag is static, so the value set by the last packet built with ids decides which event
    /// the next reply raises; the parameterless constructor leaves it unchanged.
    /// </summary>
    private static bool IS_ACCEPT_ALL = false;

    public GetMailItemsPacket()
        : base()
    {
    }
    public GetMailItemsPacket(List<long> mailIds, bool is_accept_all)
        : base()
    {
        this.mailIds = mailIds;
        IS_ACCEPT_ALL = is_accept_all;
    }

    override public void ReadFrom(BinaryReader reader)
    {
        // No base header is read; the reply starts directly with the 16-bit record count.
        int cnt = reader.ReadInt16();

        List<GetMailItemsResultData> res_l = new List<GetMailItemsResultData>();

        bool is_update_gold = false;
        bool is_update_power = false;
        bool is_update_rmb = false;

        for (int i = 0; i < cnt; ++i)
        {
            GetMailItemsResultData res = new GetMailItemsResultData();
            res.result = reader.ReadInt32();
            res.mailid = reader.ReadInt64();
            res.item_type = (MailListPacket.ITEM_TYPE)reader.ReadByte();
            res.count = reader.ReadInt32();
            res.item_id = reader.ReadInt32();
            res.unique_id = reader.ReadInt64();

            // All three params are read for every record to keep the stream aligned, but they are
            // used only as skill values for OTHER_ITEM entries.
            int param1 = reader.ReadInt32();
            int param2 = reader.ReadInt32();
            int param3 = reader.ReadInt32();

            // A result of 0 means success, and each success is added to the result list before its
            // type is applied.
            if (res.result == 0)
            {
                // add
                res_l.Add(res);

                // update UI
                if (res.item_type == MailListPacket.ITEM_TYPE.GOLD)
                {
                    KartOptions.Instance.Lucci += res.count;
                    is_update_gold = true;
                }
                else if (res.item_type == MailListPacket.ITEM_TYPE.POWER)
                {
                    KartOptions.Instance.CurrnetOil += res.count;
                    is_update_power = true;
                }
                else if (res.item_type == MailListPacket.ITEM_TYPE.RMB)
                {
                    KartOptions.Instance.Silver += res.count;
                    is_update_rmb = true;
                }
                else if (res.item_type == MailListPacket.ITEM_TYPE.OTHER_ITEM)
                {
                    Item shopitem = ShopItemManager.Instance.GetItemByProductId(res.item_id);

                    // A product id with no shop entry adds nothing to the garage, but the record
                    // stays in the result list.
                    if (shopitem != null)
                    {
                        RushItemInfo iteminfo = new RushItemInfo();
                        iteminfo.iUniqueId = res.unique_id;
                        iteminfo.iItemId = shopitem.idx;
                        iteminfo.iItemLvl = 1;
                        iteminfo.iItemNum = res.count;
                        iteminfo.iSkill1 = param1;
                        iteminfo.iSkill2 = param2;
                        iteminfo.iSkill3 = param3;
                        iteminfo.bNew = true;
                        GarageManager.Instance.AddRushItem(iteminfo);
                    }
                }
                else if (res.item_type == MailListPacket.ITEM_TYPE.ONETIME_ITEM)
                {
                    Item tmp_i = ItemManager.Instance.GetItemById(res.item_id);
                    if (tmp_i.item_type == 6)
                    {
                        ChipsManager.Instance.AddItemById(res.item_id, res.count);
                    }
                }
            }
            else
            {
				// Any of these three errors ends the loop, leaving later records unread while
				// earlier successes are still applied and reported; any other error code is passed
				// over and the loop goes on.
				if ( res.result == (int)Errno.CAPACITY_IS_FULL )
				{
					Core.EventSystem.RaiseOnPackageFull();
					break;
				}
				if ( res.result == (int)Errno.MAIL_IS_EMPTY )
				{
					Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("EMAIL_NOT_EXIST"), POPUP_MSG_TYPE.OK);
					break;
				}
				if ( res.result == (int)Errno.LACK_RANKUP_STUFF )
				{
					Core.EventSystem.RaiseMessageBox (AssetSysTextManager.Inst.GetText ("LACK_RANKUP_STUFF"), POPUP_MSG_TYPE.OK );
					break;
				}
            }
        }



        // The flags merge several records of one currency into a single refresh; for example, GOLD
        // mails of 100 and 50 add 150 to Lucci and raise TOP_MOMEY once.
        if (is_update_gold) Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_MOMEY);
        if (is_update_power) Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_OIL);
        if (is_update_rmb) Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_SILVER);

        if (false == IS_ACCEPT_ALL)
        {
            Core.EventSystem.triggerGetMailItemsResult(res_l);
        }
        else
        {
            Core.EventSystem.triggerGetAllMailItemsResult(res_l);
        }

        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    override public void WriteTo(BinaryWriter writer)
    {
        writer.Write((Int16)this.mailIds.Count);

        foreach (long mailId in this.mailIds)
        {
            writer.Write(mailId);
        }

        WriteLogToFile.Instance.SendMessage(this);
    }
}
