/*
 * Implements a currency shop: money_shop_center is the popup frame, and each money_shop_data is
 * one purchasable card in its list. Init fills a card from a config row and subscribes it to the
 * RefreshMoneyShop event. A buy click checks purchase limits and the cost type, asks for
 * confirmation when the card costs diamonds, and raises a buy request. When the refresh event
 * arrives with the card's idx, a label showing the bought amount flies to the parent's counter.
 * When that tween finishes, the parent's counters are reloaded from KartOptions and scrolling
 * resumes.
 */
using System;
using UnityEngine;
using System.Collections;
using Core;
using Protocol;

public class money_shop_center : UIMobile
{
    public UIImageButton return_btn;
    public TweenScale ts;

    /// <summary>
    /// Resets and plays the tween first, then overwrites its x and y endpoints so scaling stays
    /// uniform.
    /// </summary>
    private void changeTweenModel(float froma, float toa)
    {
        ts.Reset();
        ts.PlayForward();
        ts.from.x = froma;
        ts.from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }

    public override DIRECTION GetAnchor()
    {
        return DIRECTION.CENTER;
    }

    void OnDisable()
    {
    }
    // Use this for initialization
    void OnEnable()
    {
        changeTweenModel(0f, 1f);
    }

    void Return_To_Main(GameObject obj)
    {
        StartCoroutine(showCloseAni());
    }
   
    /// <summary>
    /// Hides the shop halfway through the shrink tween, then switches the sound back to the
    /// main-menu set.
    /// </summary>
    IEnumerator showCloseAni()
    {
        changeTweenModel(1f, 0f);
        yield return new WaitForSeconds(ts.duration * 0.5f);
        EventSystem.RaiseWindowVisible(UISTATE.POPUP_MONEY_SHOP_NEW, false);
        EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.MAIN);
    }
    void Start()
    {
        // Plain assignment replaces any click handler already on the return button.
        UIEventListener.Get(return_btn.gameObject).onClick = Return_To_Main; 
    }
    // Update is called once per frame
    void Update()
    {

    }
}

public class money_shop_data : MonoBehaviour
{   
    [SerializeField]
    public UILabel moneycnt = null;
    [SerializeField]
    public UILabel moneytitle = null;
    [SerializeField]
    public UISprite moneyflg = null;
    [SerializeField]
    public UISprite moneycontext = null;
    [SerializeField]
    public UILabel moneysp = null;
    [SerializeField]
    public UISprite moneyspbg = null;
    [SerializeField]
    public UISprite moneybg = null;
    [SerializeField]
    public UILabel moneycost = null;
    [SerializeField]
    public UISprite moneycosttype = null;
    [SerializeField]
    public UILabel moneydemmycost = null;
    [SerializeField]
    public GameObject buybtn = null;

    [HideInInspector]
    public money_shop_new mParent = null;
    [HideInInspector]
    public CARD_FLG flg = CARD_FLG.NONE;
    [HideInInspector]
    public CARD_TYPE type = CARD_TYPE.NONE;
    [HideInInspector]
    public int num = 0;
    [HideInInspector]
    public COST_TYPE costtype = COST_TYPE.RMB;
    [HideInInspector]
    public int cost = 0;
    /// <summary>
    /// Bonus amount added on top of num, shown in the bonus badge and included in the flying total.
    /// </summary>
    [HideInInspector]
    public int spcnt = 0;
    /// <summary>
    /// Config row id; matched against the itemID of refresh events and sent in buy requests.
    /// </summary>
    [HideInInspector]
    public int idx = 0;
    

    private Vector3 mBuyBtnScale;
    private Vector3 hover = new Vector3(1.2f, 1.2f, 1.2f);
    private Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    private float duration = 0.2f;

    /// <summary>
    /// A limit of 0 means unlimited. Otherwise the purchase is blocked once the current count
    /// reaches the limit. For example, a limit of 5 with 5 bought gives 0, so the message box is
    /// shown and the check returns false.
    /// </summary>
    bool CheckBuyLimit()
    {
        if (type == CARD_TYPE.MONEY && mParent.buyMoneyLimit != 0 && mParent.buyMoneyLimit - mParent.currentBuyMoney <= 0)
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("OIL_MONEY_OVERFLOW"), POPUP_MSG_TYPE.OK);
            return false;
        }

        if (type == CARD_TYPE.OIL && mParent.buyOilLimit != 0 && mParent.buyOilLimit - mParent.currentBuyOil <= 0)
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("OIL_MONEY_OVERFLOW"), POPUP_MSG_TYPE.OK);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns true whenever the card costs diamonds, except when the limit check inside fails.
    /// That covers both the "not enough" prompt, which can jump to the diamond page, and the yes/no
    /// confirmation, which calls RequestBuy. For any other cost type it returns false, and
    /// OnBuyItem then shows the not-open message.
    /// </summary>
    bool CheckUseDiamond()
    {
        if (costtype == COST_TYPE.DIAMOND)
        {
            // For example, 50 diamonds against a cost of 80 gives -30, so the lack-of-diamonds
            // prompt appears instead of the confirmation.
            if (KartOptions.Instance.Silver - cost < 0)
            {
                EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LACK_DIAMOND_BUY_MONEY"), POPUP_MSG_TYPE.OK,0f,
                    ()=>{mParent.MoveToDiamondNow();});
            }
            else
            {
                string content = string.Empty;
                if (type == CARD_TYPE.MONEY)
                    content = string.Format(AssetSysTextManager.Inst.GetText("BUY_MONEY_COMFIRM"), cost, num + spcnt);
                else if (type == CARD_TYPE.OIL)
                    content = string.Format(AssetSysTextManager.Inst.GetText("BUY_OIL_COMFIRM"), cost, num + spcnt);
                else if (type == CARD_TYPE.RANK_GEM)
                    content = string.Format(AssetSysTextManager.Inst.GetText("BUY_RANK_GEM_COMFIRM"), cost, num + spcnt);

                if (!CheckBuyLimit())
                    return false;

                EventSystem.RaiseMessageBox(content, POPUP_MSG_TYPE.YESORNO, 0f, () => RequestBuy());
            }
            return true;
        }
        return false;
    }

    string GetCostType()
    {
        if(costtype == COST_TYPE.RMB)
        {
            return "icon_rmb";
        }
        else if(costtype == COST_TYPE.MONEY)
        {
            return "gold";
        }
        else if(costtype == COST_TYPE.DIAMOND)
        {
            return "zjm_zs";
        }
        return string.Empty;
    }

    string GetFlg()
    {
        if(flg == CARD_FLG.HOT_SALE)
        {
            return "hbgm_bar_rm";
        }
        else if(flg == CARD_FLG.CHEAP_BUY)
        {
            return "hbgm_bar_yh";
        }

        return string.Empty;
    }
    string GetMoneyBg()
    {
        if(type == CARD_TYPE.DIAMOND || type == CARD_TYPE.OIL)
        {
            return "hbgm_light_1";
        }
        else if(type == CARD_TYPE.MONEY || type == CARD_TYPE.RANK_GEM)
        {
            return "hbgm_light_2";
        }

        return string.Empty;
    }

    string GetTitle()
    {
        if(type == CARD_TYPE.DIAMOND)
        {
            return AssetSysTextManager.Inst.GetText("DIAMOND");
        }
        else if (type == CARD_TYPE.OIL)
        {
            return AssetSysTextManager.Inst.GetText("OIL");
        }
        else if(type == CARD_TYPE.RANK_GEM)
        {
            return AssetSysTextManager.Inst.GetText("RANK_GEM");
        }
        else if (type == CARD_TYPE.MONEY)
        {
            return AssetSysTextManager.Inst.GetText("MONEY");
        }

        return string.Empty;
    }

    /// <summary>
    /// Copies the config row into typed fields by casting its integer codes to the enums. It then
    /// fills every label and sprite, and subscribes to RefreshMoneyShop, which OnDestroy
    /// unsubscribes.
    /// </summary>
    public void Init(ConfigPacket.rdb_conf_oil_money data,money_shop_new parent)
    {
        mParent = parent;
        flg = (CARD_FLG)data.event_type;
        type = (CARD_TYPE)data.item_type;
        num = data.item_num;
        costtype = (COST_TYPE)data.money_type;
        cost = data.money_num;
        spcnt = data.item_add_num;
        idx = data.idx;

        moneytitle.text = GetTitle();
        moneycnt.text = num.ToString();
        moneyflg.spriteName = GetFlg();
        moneycontext.spriteName = data.asset_name;
        string coutent = string.Format(AssetSysTextManager.Inst.GetText("REWARD_MONEY"), data.item_add_num, GetTitle());
        moneysp.text = coutent;
        // The bonus text and its background appear only when the row has a non-zero bonus.
        moneysp.enabled = data.item_add_num == 0 ? false : true;
        moneyspbg.enabled = data.item_add_num == 0 ? false : true;
        moneybg.spriteName = GetMoneyBg();
        moneycosttype.spriteName = GetCostType();
        moneycost.text = cost.ToString();
        moneydemmycost.text = (num + data.item_add_num).ToString();

        // The flying label starts on top of the amount label and shows num plus bonus.
        moneydemmycost.transform.localPosition = moneycnt.transform.localPosition;

        EventSystem.RefreshMoneyShop += OnRefresh;
    }

    void OnBuyItem(GameObject obj)
    {
        // Short-circuits: the limit check runs first, and the not-open message appears only for
        // cards that pass it but do not cost diamonds.
        if (mParent != null && CheckBuyLimit() && !CheckUseDiamond())
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NOT_OPEN"), POPUP_MSG_TYPE.OK);
        }
    }

    void OnDestroy()
    {
        EventSystem.RefreshMoneyShop -= OnRefresh;
    }

    void OnRefresh(int itemID,int limit)
    {
        if(mParent != null && itemID == idx)
        {
            if(type == CARD_TYPE.MONEY)
            {
                // Places the label at the parent's counter in world space to read that spot as a
                // local target, then puts it back at the start. The tween can then fly it from the
                // card to the counter over 2 seconds.
                moneydemmycost.transform.localPosition = moneycnt.transform.localPosition;
                Vector3 object_pos = moneydemmycost.transform.localPosition;
                moneydemmycost.transform.position = mParent.moneycnt.transform.position;
                Vector3 to_pos = moneydemmycost.transform.localPosition;
                moneydemmycost.transform.localPosition = object_pos;
                moneydemmycost.enabled = true;
                moneydemmycost.gameObject.SetActive(true);
                new WaitForSeconds(1f);
                TweenPosition.Begin(moneydemmycost.gameObject, 2f, to_pos).method = UITweener.Method.EaseOut;

                // Scrolling stays off while the label flies; OnTweenFinished turns it back on.
                mParent.scrollview.enabled = false;
            }
            else if(type == CARD_TYPE.OIL)
            {
                moneydemmycost.transform.localPosition = moneycnt.transform.localPosition;
                Vector3 object_pos = moneydemmycost.transform.localPosition;
                moneydemmycost.transform.position = mParent.oilcnt.transform.position;
                Vector3 to_pos = moneydemmycost.transform.localPosition;
                moneydemmycost.transform.localPosition = object_pos;
                moneydemmycost.enabled = true;
                moneydemmycost.gameObject.SetActive(true);
                new WaitForSeconds(1f);
                TweenPosition.Begin(moneydemmycost.gameObject, 2f, to_pos).method = UITweener.Method.EaseOut;

                mParent.scrollview.enabled = false;
            }

            // Reports the purchase for every card whose idx matches, including types that play no
            // animation.
            iOSEvent.BuyItem(moneytitle.text, 1, cost);
        }
    }

    /// <summary>
    /// Runs when the label's position tween ends. It hides the label, restores scrolling and
    /// reloads all three parent counters from KartOptions.
    /// </summary>
    void OnTweenFinished()
    {
        new WaitForSeconds(1f);
        moneydemmycost.gameObject.SetActive(false);
        moneydemmycost.enabled = false;
        mParent.scrollview.enabled = true;
        moneydemmycost.enabled = false;
        mParent.moneycnt.text = KartOptions.Instance.Lucci.ToString();
        mParent.diamondcnt.text = KartOptions.Instance.Silver.ToString();
        mParent.oilcnt.text = KartOptions.Instance.CurrnetOil.ToString();
    }

    /// <summary>
    /// Scales the buy button to its original scale times hover while pressed, and back on release.
    /// For example, (1,1,1) becomes (1.2,1.2,1.2) over 0.2 seconds.
    /// </summary>
    void press1(GameObject obj, bool isPressed)
    {
        Vector3 final_scale = isPressed ? Vector3.Scale(mBuyBtnScale, hover) : mBuyBtnScale;
        TweenScale.Begin(obj, duration, final_scale).method = UITweener.Method.EaseInOut;
    }

    /// <summary>
    /// Diamond cards send no request here; other types raise a buy request by idx and show the
    /// network loading indicator until the response.
    /// </summary>
    void RequestBuy()
    {
        if(type != CARD_TYPE.DIAMOND)
        {
            EventSystem.RaiseBuyItemReq(idx);
            Logic_Manager.Instance.showNetLoading(true);
        }
    }

    void Start()
    {
        // Captures the button's authored scale before any press tween changes it, so press1 always
        // scales from the same base.
        mBuyBtnScale = buybtn.transform.localScale;
        UIEventListener temp1 = UIEventListener.Get(buybtn);
        temp1.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(temp1.onPress, new UIEventListener.BoolDelegate(press1));
        UIEventListener temp2 = UIEventListener.Get(buybtn);
        temp2.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(temp2.onClick, new UIEventListener.VoidDelegate(OnBuyItem));
        // Requires a TweenPosition component on moneydemmycost at Start; OnTweenFinished is
        // attached to that component's finish list.
        EventDelegate.Add(moneydemmycost.GetComponent<TweenPosition>().onFinished, OnTweenFinished);
    }

    void Update()
    {

    }


}
