/*
 * Shows one row of the buy panel and sends its purchase request. init reads the shared type_buy,
 * fetches the config entry for that mode at the row's 1-based order and fills the labels. Start
 * wires the buy button to reqBuy, which first runs the balance check in IsCanbuy and then raises
 * the buy request with a loading indicator.
 */
using UnityEngine;
public class buyitem : MonoBehaviour
{
    public UISprite moneyIcon;
    public UILabel moneyNum;
    public UIImageButton bt_buy;

    public UISprite salesIcon;
    public UILabel presentNum;
    public UISprite presentNumSprite;
    public UILabel presentNumR;
    public UILabel salesNum;
    
    ConfigPacket.rdb_conf_oil_money info;

    /// <summary>
    /// index 0 becomes order 1. If the mode matches none of the three constants, or no entry
    /// exists, the labels stay unchanged and info keeps its earlier value.
    /// </summary>
    public void init(int index){

        ConfigPacket.rdb_conf_oil_money get = null;
        if (BuyOilLucciSilveManager.Instance.type_buy == BuyOilLucciSilveManager.TYPE_BUY_OIL)
        {
            moneyIcon.spriteName = "gem";
            get = UserBuyManager.Instance.getDetailByOreder(ConfigPacket.eOilMoneyItemType.Oil, index+1);
        }
        else if (BuyOilLucciSilveManager.Instance.type_buy == BuyOilLucciSilveManager.TYPE_BUY_LUCCI)
        {
            moneyIcon.spriteName = "gem";
            get = UserBuyManager.Instance.getDetailByOreder(ConfigPacket.eOilMoneyItemType.Lucci, index+1);
        }
        else if (BuyOilLucciSilveManager.Instance.type_buy == BuyOilLucciSilveManager.TYPE_BUY_SILVER)
        {
            moneyIcon.spriteName = "icon_rmb";
            get = UserBuyManager.Instance.getDetailByOreder(ConfigPacket.eOilMoneyItemType.Silver, index+1);
        }

        if (get != null)
        {
            info = get;
            //init
            salesIcon.spriteName = get.asset_name;
            // The gift labels are filled only for a positive item_add_num; otherwise the two
            // labels and their sprite are hidden.
            if (get.item_add_num > 0)
            {
                presentNum.text = "赠送" +get.item_add_num;
                presentNumR.text = "+" + get.item_add_num;
            }
            else
            {
                presentNumR.gameObject.SetActive(false);
                presentNum.gameObject.SetActive(false);
                presentNumSprite.gameObject.SetActive(false);
            }
            
            salesNum.text = "x" + get.item_num;

            moneyNum.text = "" + get.money_num;
        }
    }


    /// <summary>
    /// Type 2 is priced against Silver and type 3 against Lucci, while other types always pass. For
    /// example, money_num 100 against a Silver of 80 returns false and offers to open the diamond
    /// purchase UI.
    /// </summary>
    private bool IsCanbuy()
    {
        switch (info.item_type)
        {
            case 2:
                if (info.money_num > (int)KartOptions.Instance.Silver)
                {

                    Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_SILVER")), POPUP_MSG_TYPE.YESORNO, 0, (MessageCallBack)(() =>
                    {

                        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.DIAMOND);
                    }), null);

                    return false;
                }
                break;
            case 3:
                if (info.money_num > (int)KartOptions.Instance.Lucci)
                {
                    Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")), POPUP_MSG_TYPE.YESORNO, 0, (MessageCallBack)(() =>
                    {    
                        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY);
                    }), null);

                    return false;
                }
                break;
        }
        return true;
    }

    /// <summary>
    /// info must already be set by init, because IsCanbuy reads its item_type.
    /// </summary>
    private void reqBuy(GameObject obj)
    {

        if (IsCanbuy())
        {
            Core.EventSystem.RaiseBuyItemReq(info.idx);
            // The loading indicator is shown only after the request has been raised.
            Logic_Manager.Instance.showNetLoading(true);
        }
    }

    // Use this for initialization
    void Start()
    {
        // The click handler is wired in Start, so it is in place only after the first frame the
        // row is active.
        UIEventListener.Get(bt_buy.gameObject).onClick = reqBuy;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
