/*
 * Shows the monthly and lifelong membership offers with their prices and the player's current card
 * status, and runs the purchase flow. init reads both offers and the status from shared config,
 * and it reruns on the RefreshMonth event. A button click records which offer was picked and shows
 * a confirmation, and buy then sends the purchase request for that pick. Opening and closing play
 * the same scale tween in opposite directions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonthCardPanel : MonoBehaviour
{
    [SerializeField]
    GameObject CloseButton;
    [SerializeField]
    GameObject MonthButon;
    [SerializeField]
    GameObject AllLifeButton;
    [SerializeField]
    UILabel labelMonthPrice;
    [SerializeField]
    UILabel labelAllLifePrice;
    [SerializeField]
    UILabel labelMonth;
    [SerializeField]
    UILabel labelAllLife;
    [SerializeField]
    GameObject monthlyCover;
    [SerializeField]
    GameObject lifelongCover;

    [SerializeField]
    TweenScale ts;

    /// <summary>
    /// Offer entries for item ids 501 (monthly) and 502 (lifelong), loaded in init and read by the
    /// click handlers and buy.
    /// </summary>
    ConfigPacket.rdb_conf_oil_money mitem;
    ConfigPacket.rdb_conf_oil_money aitem;

    /// <summary>
    /// The click handlers set curIdx and isallflg and buy reads them, so buy relies on a click
    /// having happened first.
    /// </summary>
    int curIdx;
    bool isallflg;
    void Start()
    {
        UIEventListener.Get(CloseButton).onClick = CloseOnClick;
        UIEventListener.Get(MonthButon).onClick = MonthOnClick;
        UIEventListener.Get(AllLifeButton).onClick = AllLifeOnClick;
        init();
    }

    void OnEnable()
    {
        Core.EventSystem.RefreshMonth += init;
        changeTweenModel(0, 1);
    }

    void OnDestroy()
    {
        Core.EventSystem.RefreshMonth -= init;
    }

    private void MonthOnClick(GameObject go)
    {
        // When the parameter is 0, a not-available tip is shown for 2 seconds and nothing is
        // recorded.
        if (GameParamManager.Instance.GetParam(CONFIG_PARAM.MONTHLY_MEMBER) == 0)
        {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NOTAVAILABLENOW"), POPUP_MSG_TYPE.Tip, 2, null, null);
            return;
        }
        isallflg = false;
        curIdx = mitem.idx;
        showMessageBox(mitem);
    }
    void AllLifeOnClick(GameObject go)
    {
        if (GameParamManager.Instance.GetParam(CONFIG_PARAM.LIFELONG_MEMBER) == 0)
        {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NOTAVAILABLENOW"), POPUP_MSG_TYPE.Tip, 2, null, null);
            return;
        }
        isallflg = true;
        curIdx = aitem.idx;
        showMessageBox(aitem);
    }

    private void init()
    {
        // A cover is shown over each offer whose parameter is 0, matching the check in the click
        // handlers.
        monthlyCover.SetActive(GameParamManager.Instance.GetParam(CONFIG_PARAM.MONTHLY_MEMBER) == 0);
        lifelongCover.SetActive(GameParamManager.Instance.GetParam(CONFIG_PARAM.LIFELONG_MEMBER) == 0);

        mitem = UserBuyManager.Instance.GetItemById(501);
        aitem = UserBuyManager.Instance.GetItemById(502);

        labelMonthPrice.text = mitem.money_num.ToString();
        labelAllLifePrice.text = aitem.money_num.ToString();


        labelMonth.text = string.Format(AssetSysTextManager.Inst.GetText("MONTHCARD_HAVETIME"), SevenDayLoginConfig.Instance.cardhavedays);
        // With zero remaining days, the monthly label shows the not-bought text. The lifelong
        // label set here is always replaced by the branch below.
        if (SevenDayLoginConfig.Instance.cardhavedays == 0)
        {
            string str = AssetSysTextManager.Inst.GetText("NOT_BUY");
            labelAllLife.text = str;
            labelMonth.text = str;
        }

        if (SevenDayLoginConfig.Instance.cardhaveAllLife)
        {
            labelAllLife.text = AssetSysTextManager.Inst.GetText("BUY");
        }
        else
        {
            labelAllLife.text = AssetSysTextManager.Inst.GetText("NOT_BUY");
        }
    }

    private void showMessageBox(ConfigPacket.rdb_conf_oil_money item)
    {
        string str = string.Format(AssetSysTextManager.Inst.GetText("SHOP_BUY2"), item.item_name, item.money_num);
        // Visitor accounts get an OK-only popup and cannot buy. If the lifelong card is already
        // owned, the lifelong offer becomes an OK-only notice. Only the remaining cases offer Yes,
        // which runs buy.
        if (!iOSEvent.getIsVisitor())
        {
            if (item.idx == 502 && SevenDayLoginConfig.Instance.cardhaveAllLife)
            {
                Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("SHOP_BUY4"), POPUP_MSG_TYPE.OK, 0, null, null);
            }
            else
            {
                Core.EventSystem.RaiseMessageBox(str, POPUP_MSG_TYPE.YESORNO, 0, this.buy, null);
            }
        }
        else
        {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("SHOP_BUY6"), POPUP_MSG_TYPE.OK, 0, null, null);
        }
    }

    void buy()
    {
        int num = 0;
        if (isallflg)
        {
            num = aitem.money_num;
        }
        else
        {
            num = mitem.money_num;
        }
        // The payment is reported with the picked offer's id and price before the purchase request
        // is sent.
        TalkingDataCustomEvent.setPayInfo(curIdx, num);
        KartPacketRequest.BuyOilMoneyReq(curIdx);
    }

    void CloseOnClick(GameObject go)
    {
        StartCoroutine(showCloseAni());
    }

    IEnumerator showCloseAni()
    {
        changeTweenModel(1, 0);
        // The window is hidden halfway through the closing tween.
        yield return new WaitForSeconds(ts.duration * 0.5f);
        Core.EventSystem.RaiseWindowVisible(UISTATE.MONTH_CARD, false);
    }

    void changeTweenModel(float froma, float toa)
    {
        // The tween is restarted before its endpoints are set. from and to take the same value on
        // x and y, so the panel scales evenly.
        ts.Reset();
        ts.PlayForward();
        ts.from.x = froma;
        ts.from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }
    void Update()
    {
    }

}
