/*
 * Asks the server to decompose one garage item by uid, sending the character and kart uids to
 * equip next. On success, ReadFrom applies the reply to local state: it updates the equipped
 * selections, removes the item, credits up to three products to currencies or chips, and raises
 * refresh and result events. Any failure code shows a message box and raises the failure event
 * instead.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class DecomposePacket : RushPacket
{
    /// <summary>
    /// 0 means success; 2006 and any other value are failures with different messages.
    /// </summary>
    public int result;
    public long m_iDecomposeId;
    public long m_iNextCharId;
    public long m_iNextKartId;
    /// <summary>
    /// Holds only the products shown to the user; it is cleared before each fill.
    /// </summary>
    public List<ProductInfo> m_productInfos;

    public DecomposePacket()
    {
        m_productInfos = new List<ProductInfo>();
    }

    /// <summary>
    /// Used when sending: all three uids are written by WriteTo.
    /// </summary>
    public DecomposePacket(long decomposeId, long nextCharId, long nextKartId)
    {
        m_productInfos = new List<ProductInfo>();
        m_iDecomposeId = decomposeId;
        m_iNextCharId = nextCharId;
        m_iNextKartId = nextKartId;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        result = reader.ReadInt32();
        if (result == 0)//成功
        {
            m_iDecomposeId = reader.ReadInt64();
            m_iNextCharId = reader.ReadInt64();
            m_iNextKartId = reader.ReadInt64();
            List<ProductInfo> joinInfoList = new List<ProductInfo>();
            // The reply always carries exactly three product slots, and a slot whose type is 0 is
            // empty and dropped. For example, types (1, 0, 7) leave two entries.
            for (int i = 0; i < 3; ++i)
            {
                ProductInfo productInfo = new ProductInfo()
                {
                    item_type = reader.ReadByte(),
                    item_count = reader.ReadInt32(),
                    item_id = reader.ReadInt32(),
                    product_name = String.Empty,
                };

                if (productInfo.item_type != 0)
                {
                    joinInfoList.Add(productInfo);
                }
            }

            // The type is looked up before RemoveRushItem below, while the uid is still in the
            // garage.
            int itemId = GarageManager.Instance.GetItemIdByUid(m_iDecomposeId);
            Item item = ItemManager.Instance.GetItemById(itemId);
            byte itemType = item.item_type;

            // For type 1, the kart body is switched only if it was the decomposed uid, while the
            // character is always set to the server's next id. The else branch mirrors this with
            // the roles swapped.
            if (itemType == 1)
            {
                if (KartOptions.Instance.KartBody == m_iDecomposeId)
                {
                    KartOptions.Instance.KartBody = m_iNextKartId;
                }
                KartOptions.Instance.Character = m_iNextCharId;
            }
            else
            {
                if (KartOptions.Instance.Character == m_iDecomposeId)
                {
                    KartOptions.Instance.Character = m_iNextCharId;
                }
                KartOptions.Instance.KartBody = m_iNextKartId;
            }

            GarageManager.Instance.RemoveRushItem(m_iDecomposeId);


            // These flags let each top-bar refresh fire once after the loop rather than once per
            // product.
            bool isChangeMoneyInfo = false;
            bool isChangeChipInfo = false; //普通零件和抽奖券

            bool isChangeCommonSummonCard = false;//普通召唤券

            m_productInfos.Clear();
            for (int i = 0; i < joinInfoList.Count; ++i)
            {
                ProductInfo productInfo = new ProductInfo()
                {
                    item_id     = joinInfoList[i].item_id,
                    item_count  = joinInfoList[i].item_count,
                    item_type   = joinInfoList[i].item_type
                };

                // Outer type 1 adds to Lucci and 7 adds to RankGem. Type 6 is split by the item's
                // own type: 18, 20 and 6 go to ChipsManager, and 19 goes to PartsCommon. An inner
                // type matching none of these is still listed, with no name assigned.
                if (joinInfoList[i].item_type == 1) //Lucci
                {
                    productInfo.product_name = AssetSysTextManager.Inst.GetText("UI_LUCCI");
                    KartOptions.Instance.Lucci += joinInfoList[i].item_count;
                    isChangeMoneyInfo = true;
                }
                else if (joinInfoList[i].item_type == 7) // Rank Gem
                {
                    productInfo.product_name = AssetSysTextManager.Inst.GetText("UI_RANKUP_SILVER");
                    KartOptions.Instance.RankGem += joinInfoList[i].item_count;
                }
                else if (joinInfoList[i].item_type == 6)
                {
                    Item tempItem = ItemManager.Instance.GetItemById(joinInfoList[i].item_id);
                    // 抽奖券
                    if(tempItem.item_type == 18)
                    {
                        productInfo.product_name = tempItem.item_name;
                        ChipsManager.Instance.AddItemById(joinInfoList[i].item_id, joinInfoList[i].item_count);

                    }
                    // 普通召唤券
                    else if(tempItem.item_type == 20)
                    {
                        productInfo.product_name = tempItem.item_name;
                        ChipsManager.Instance.AddItemById(joinInfoList[i].item_id, joinInfoList[i].item_count);

                    }
                    // 普通零件
                    else if(tempItem.item_type == 19)
                    {
                        productInfo.product_name = AssetSysTextManager.Inst.GetText("UI_COMMON_KART_CHIPS");
                        KartOptions.Instance.PartsCommon += joinInfoList[i].item_count;
                        isChangeChipInfo = true;
                    }
                    // 道具类
                    else if(tempItem.item_type == 6)
                    {
                        productInfo.product_name = tempItem.item_name + AssetSysTextManager.Inst.GetText("UI_DISPOSABLE");
                        ChipsManager.Instance.AddItemById(joinInfoList[i].item_id, joinInfoList[i].item_count);
                    }
                }
                else
                {
                    // Products of any other outer type are credited nowhere and left out of the
                    // displayed list.
                    continue;
                }

                m_productInfos.Add(productInfo);
            }

            if (isChangeMoneyInfo)
            {
                Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_MOMEY);
            }

            if(isChangeChipInfo)
            {
                Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_COMMON_PARTS);
            }

            if(isChangeCommonSummonCard){
                Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_COMMON_SUMMONCARDS);
            }

            // The product list is raised after all crediting, so listeners see final balances.
            Core.EventSystem.RaiseShowDecomposeProduct(m_productInfos);

            RushItemInfo rushItem = null;

            // The newly equipped item in the same category as the decomposed one is fetched, and
            // the success event fires only if it exists.
            if (itemType == 1)
            {
                rushItem = GarageManager.Instance.GetRushItemByUid(m_iNextKartId);
            }
            else
            {
                rushItem = GarageManager.Instance.GetRushItemByUid(m_iNextCharId);
            }

            if (rushItem != null)
            {
                Core.EventSystem.RaiseOnDecomposeSucceed(rushItem);
            }
        }
        else if(result == 2006) {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("QUICK_START_BUY_NOITEM"), POPUP_MSG_TYPE.OK, 0, null, null);
            Core.EventSystem.RaiseOnDecomposeFailed();
        }
        else
        {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("DECOMPOSE_FAILED"), POPUP_MSG_TYPE.OK, 0, null, null);
            Core.EventSystem.RaiseOnDecomposeFailed();
        }

        // Logging runs for success and failure alike.
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        // The payload after the base header is three Int64 values, 24 bytes.
        base.WriteTo(writer);
        writer.Write(m_iDecomposeId);
        writer.Write(m_iNextCharId);
        writer.Write(m_iNextKartId);

        WriteLogToFile.Instance.SendMessage(this);
    }
}
