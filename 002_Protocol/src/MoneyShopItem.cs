/*
 * Presents one shop product and carries out its purchase. init copies a config entry into the
 * labels and picks at most one badge. A click on the buy button (buy with a GameObject) asks for
 * confirmation in a message box. The confirmation callback (buy with no arguments) sends type-4
 * items to the platform in-app purchase call and every other type to a server buy request keyed by
 * idx.
 */
using Core;
using System;
using UnityEngine;

public class MoneyShopItem : MonoBehaviour
{
    ConfigPacket.rdb_conf_oil_money item;
    public UILabel title;
    public UISprite icon;
    public UILabel price;
    public GameObject buyButton;

    public GameObject tagHot;
    public UILabel tagHotLabel;

    public GameObject tagSale;
    public UILabel tagSaleLabel;


    void Awake()
    {
        UIEventListener.Get(buyButton).onClick = buy;
    }

    /// <summary>
    /// Runs only after the player confirms. For type 4 it reads the displayed price back as an int,
    /// and if the parse fails _tempPrice stays 0.
    /// </summary>
    void buy()
    {
        if (item.item_type == 4)
        {
            int _tempPrice = 0;
            int.TryParse(price.text, out _tempPrice);
            TalkingDataCustomEvent.setPayInfo(item.idx, _tempPrice);


            string shop_index = string.Empty;
            // Only idx 401 to 406 map to a product id; any other type-4 entry leaves shop_index
            // empty and sends no purchase.
            switch (item.idx)
            {
                case 401: shop_index = "diamond_60"; break;
                case 402: shop_index = "diamond_315"; break;
                case 403: shop_index = "diamond_720"; break;
                case 404: shop_index = "diamond_2100"; break;
                case 405: shop_index = "diamond_3480"; break;
                case 406: shop_index = "diamond_6980"; break;
            }

            if (shop_index !=string.Empty)
            {
                iOSEvent.Androidsdk.purchase(shop_index, "inapp", item.idx.ToString());
            }
        }

        if (item.item_type != 4)
        {
            KartPacketRequest.BuyOilMoneyReq(item.idx);
        }
    }

    void buy(GameObject obj)
    {
        // An oil purchase is refused before confirmation once the current oil is 999 or more.
        if (item.item_type == 3 && (int)KartOptions.Instance.CurrnetOil >= 999)
        {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("BUY_OIL_FULL"), POPUP_MSG_TYPE.OK, 0f, null, null);
            return;
        }
        string tipText;
        if (item.item_type != 4)
        {
            tipText = string.Format(AssetSysTextManager.Inst.GetText("SHOP_BUY"), item.item_name, item.money_num);
        }
        else
        {
            // money_num is stored in hundredths, so 600 shows as "6" and 99 shows as "0.99".
            string _tempPrice = ("" + Convert.ToDouble(item.money_num) / 100);
            tipText = string.Format(AssetSysTextManager.Inst.GetText("SHOP_BUY2"), item.item_name, _tempPrice);
        }
        Core.EventSystem.RaiseMessageBox(tipText, POPUP_MSG_TYPE.YESORNO, 0, new MessageCallBack(this.buy), null);
    }


    public void init(ConfigPacket.rdb_conf_oil_money _item)
    {
        item = _item;
        title.text = item.item_name;
        icon.spriteName = item.asset_name;

        // Prices with money_type 1 are shown divided by 100; all other money types show money_num
        // unchanged.
        if (item.money_type == 1)
        {
            //人民币
            price.text = "" + Convert.ToDouble(item.money_num) / 100;
        }
        else
        {
            
            price.text = "" + item.money_num;
        }



        // Both badges are hidden first, so a reused slot drops the badge of its previous entry.
        tagHot.SetActive(false);
        tagSale.SetActive(false);

        // The first-purchase double badge takes priority over tag_asset while haveCharge reports
        // no earlier charge for this idx.
        if (item.double_first_time == 1 && !KartShopConfig.Instance.haveCharge(_item.idx))
        {
            tagHot.SetActive(true);
            tagHotLabel.text = AssetSysTextManager.Inst.GetText("DOUBLE_FIRST_TIME");

        }
        else if (item.tag_asset != string.Empty)
        {
            tagSale.SetActive(true);
            tagSaleLabel.text = item.tag_asset;
        }

    }






}
