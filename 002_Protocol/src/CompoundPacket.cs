/*
 * Asks the server to compound a product item and applies the reply. The request sends the product
 * item ID after the base header. On result 0, the reply yields the new item, Lucci, remaining
 * chips, common parts and three skills. These update the chip, garage and option state and raise
 * refresh, success and product-display events. Codes 5, 2025 and 2014 get their own messages, and
 * any other code gets a generic failure.
 */
using Core;
using UnityEngine;
using System.Collections.Generic;
using System.IO;




public class CompoundPacket : RushPacket
{
    public int m_iProductItemId;
    public int result;

    public CompoundPacket() { }

    public CompoundPacket(int productId)
    {
        m_iProductItemId = productId;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        // Reading starts at the result code; the base header is not read here.
        result = reader.ReadInt32();
        if (result == 0)
        {

            RushItemInfo newItem = new RushItemInfo();
            // Reply order: item ID, Int64 unique ID, Lucci, chips left, common parts, then three
            // skills; level and count are fixed at 1 locally.
            newItem.iItemId = reader.ReadInt32();
            newItem.iUniqueId = reader.ReadInt64();
            newItem.iItemLvl = 1;
            newItem.iItemNum = 1;
            //新获得的物件
            KartOptions.Instance.Lucci = reader.ReadInt32();
            int chipLeft = reader.ReadInt32();
            int commoparts = reader.ReadInt32();
            newItem.iSkill1 = reader.ReadInt32();
            newItem.iSkill2 = reader.ReadInt32();
            newItem.iSkill3 = reader.ReadInt32();
            newItem.bNew = true;
            ChipsManager.Instance.updateCountByProductId(newItem.iItemId, chipLeft);
			Item item = ItemManager.Instance.GetItemById(newItem.iItemId);
			// Common parts are read for every item but stored only when the type falls in the
			// inclusive summon range, which depends on the ItemType values between those two
			// members.
			if(item.item_type >= (int)ItemType.SPECIAL_SUMON_ATTACKER && item.item_type <= (int)ItemType.SPECIAL_SUMON_SUPPORTER){
				KartOptions.Instance.PartsCommon = commoparts;
			}
            newItem.iAttackPoint = 0;
            newItem.iDefencePoint = 0;
            newItem.iSpeedPoint = 0;
			// The item is in the garage before any event below is raised.
			GarageManager.Instance.AddRushItem(newItem);
            EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_MOMEY);
   			EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_COMMON_PARTS);
			EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_COMMON_SUMMONCARDS);
			
			EventSystem.RaiseOnCompoundSucceed(newItem);
			
			List<ProductInfo> sendlist = new List<ProductInfo>();
			ProductInfo productInfo = new ProductInfo() { item_type = item.item_type, item_count = 1, item_id = newItem.iItemId, product_name = item.item_name };
			sendlist.Add(productInfo);
			EventSystem.RaiseShowCompoundProduct(sendlist);

        }
        else if (result == 5) //金钱不足
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("QUICK_START_BUY_NOGOLD"), POPUP_MSG_TYPE.OK, 0f, null, null);
        }
        else if (result == 2025) //碎片不足
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LACK_CHIPS"), POPUP_MSG_TYPE.OK, 0f, null, null);
        }
        else if (result == 2014)    //仓库满
        {
            EventSystem.RaiseOnPackageFull();
        }
        else                        //其他失败情况
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("COMPOUND_FAILED"), POPUP_MSG_TYPE.OK, 0f, null, null);
        }
		WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(m_iProductItemId);
		WriteLogToFile.Instance.SendMessage(this);
    }
    
    public override string ToString()
    {
        return string.Format("<CompoundPacket>");
    }
}
