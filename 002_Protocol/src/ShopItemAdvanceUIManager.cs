/*
 * Drives the item rank-up panel. OnRefresh looks up a main item and a sub item by uid in the
 * garage, shows their icons and rank badges, the gem and money cost, the success chance and the
 * next rank, and enables the advance button only when every check passes. Clicking advance checks
 * money and sends a rank-up request. The event-system handlers either play a failure animation, or
 * reset the panel and raise a success popup. The latest instance sits in a static field set in
 * Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class ShopItemAdvanceUIManager : MonoBehaviour
{
    #region UI
    [SerializeField]
    private UISprite m_diamondicon;

    [SerializeField]
    private UILabel m_diamondcnt;

    [SerializeField]
    private GameObject m_addmoney;
    [SerializeField]
    private UISprite m_mat2;

    [SerializeField]
    private UILabel m_mat2cnt;

    [SerializeField]
    private UISprite m_mat1rgp1;
    [SerializeField]
    private UISprite m_mat1;

    [SerializeField]
    private UISprite m_mat3rgp1;
    [SerializeField]
    private UISprite m_mat3;

    [SerializeField]
    private UISprite m_resultRank;
    [SerializeField]
    private UISprite m_result;
    [SerializeField]
    private UILabel m_resulttxt;

    [SerializeField]
    private UILabel m_moneytxt;

    [SerializeField]
    private GameObject m_illustratefail;

    [SerializeField]
    private GameObject m_illustrateok;

    [SerializeField]
    private GameObject m_advancefail;

    [SerializeField]
    private GameObject m_advanceok;

    /// <summary>
    /// This is a per-axis multiplier applied to a button's base scale while it is held, and each
    /// direction tweens over 0.2 seconds.
    /// </summary>
    private Vector3 hover = new Vector3(1.2f, 1.2f, 1.2f);
    private Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    private float duration = 0.2f;
    #endregion

    private static ShopItemAdvanceUIManager instance;

    public static ShopItemAdvanceUIManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// These base scales are captured in Start, so a released button tweens back to its own scale
    /// rather than to one.
    /// </summary>
    private Vector3 mAddMoneyScale;
    private Vector3 mAdvanceScale;
    private Vector3 mIllustrateScale;

    /// <summary>
    /// OnRefresh stores these costs and the sub uid, and advance and RefreshGem read them later.
    /// They are only written when the matching item resolves, so a failed lookup keeps the previous
    /// values.
    /// </summary>
    private int m_needgemCnt;

    private int m_needsubItemuuId;

    private int m_needmoney;

    /// <summary>
    /// This is the uid of the item made by the last successful rank-up. RankUpSucceed writes it and
    /// OnAdvanced reads it, and because it is static it outlives this component.
    /// </summary>
    private static long mnewId = 0;

    /// <summary>
    /// This is set only when the main item resolves, and advance sends it together with the sub
    /// uid.
    /// </summary>
    private int m_mainItemuuID = 0;

    void Start()
    {
        // The panel starts with the disabled-looking advance object shown. OnRefresh swaps the two
        // objects only when all checks pass.
        m_advanceok.SetActive(false);
        m_advancefail.SetActive(true);

        m_illustrateok.SetActive(false);
        m_illustratefail.SetActive(false);

        mAddMoneyScale = m_addmoney.transform.localScale;
        mIllustrateScale = m_illustrateok.transform.localScale;
        mAdvanceScale = m_advanceok.transform.localScale;
        UIEventListener.Get(m_addmoney).onPress = press1;
        UIEventListener.Get(m_advanceok).onPress = press2;
        UIEventListener.Get(m_illustrateok).onPress = press3;

        UIEventListener.Get(m_addmoney).onClick = addmoney;
        UIEventListener.Get(m_advanceok).onClick = advance;
        UIEventListener.Get(m_illustrateok).onClick = illustrate;

        //这个事件表示品质已经发生改变
        Core.EventSystem.RankUpFailed += RankUpFailed;
        Core.EventSystem.RankUpSucceed += RankUpSucceed;
        Core.EventSystem.RefreshRankGem += RefreshGem;
        Core.EventSystem.ShowRankUpSucceedEnd += OnAdvanced;
    }

    void OnDestroy()
    {
        // The handlers are removed here so the shared event system stops invoking this destroyed
        // object.
        Core.EventSystem.RankUpFailed -= RankUpFailed;
        Core.EventSystem.RankUpSucceed -= RankUpSucceed;
        Core.EventSystem.RefreshRankGem -= RefreshGem;
        Core.EventSystem.ShowRankUpSucceedEnd -= OnAdvanced;
        instance = null;
    }

    public void OnRefresh(int mainItemuuID, int subItemuuId)
    {
        // Every slot is reset first, so icons, badges and counts from a previous pair do not
        // linger when a lookup below fails.
        m_advanceok.SetActive(false);
        m_advancefail.SetActive(true);


        m_mat1.spriteName = string.Empty;
        m_mat1rgp1.spriteName = string.Empty;

        m_mat3.spriteName = string.Empty;
        m_mat3rgp1.spriteName = string.Empty;

        m_resultRank.spriteName = string.Empty;

        // ADVANCE_GEM takes two arguments, gems held and gems needed, and it shows 0 and 0 until
        // the main item resolves.
        string replacetxt = string.Format(AssetSysTextManager.Inst.GetText("ADVANCE_GEM"), 0, 0);
        m_mat2cnt.text = replacetxt;

        m_moneytxt.text = "0";


        // showok starts true, and any failed lookup or shortfall clears it. Only a final true
        // enables the advance button.
        bool showok = true;
        RushItemInfo info = GarageManager.Instance.GetRushItemByUid(mainItemuuID);
        Item item = null;
        if (info != null)
        {
            item = ItemManager.Instance.GetItemById(info.iItemId);
            if (item != null)
            {
                m_mat1.spriteName = item.asset;
                SetRank(item.m_Rank, ref m_mat1rgp1);
                m_mainItemuuID = mainItemuuID;
            }
            else
            {
                showok = false;
            }
        }
        else
        {
            showok = false;
        }

        m_diamondcnt.text = KartOptions.Instance.RankGem.ToString();

        replacetxt = string.Empty;

        if (showok)
        {
            // With enough gems, the first argument is capped at the need. With 30 held and 20
            // needed it shows 20 and 20; with 10 held it shows 10 and 20, and the button stays
            // off.
            if (KartOptions.Instance.RankGem >= item.upgrade_gem)
            {
                replacetxt = string.Format(AssetSysTextManager.Inst.GetText("ADVANCE_GEM"), item.upgrade_gem, item.upgrade_gem);
            }
            else
            {
                replacetxt = string.Format(AssetSysTextManager.Inst.GetText("ADVANCE_GEM"), KartOptions.Instance.RankGem, item.upgrade_gem);
                showok = false;
            }

            m_needgemCnt = item.upgrade_gem;

            m_mat2cnt.text = replacetxt;

            m_moneytxt.text = item.upgrade_lucci.ToString();

            m_needmoney = item.upgrade_lucci;

            replacetxt = string.Format(AssetSysTextManager.Inst.GetText("ADVANCE_SUCCESS"), item.upgrade_success_probability);
            m_resulttxt.text = replacetxt;
        }


        RushItemInfo info2 = GarageManager.Instance.GetRushItemByUid(subItemuuId);
        if (info2 != null)
        {
            Item item2 = ItemManager.Instance.GetItemById(info2.iItemId);
            if (item2 != null)
            {
                m_mat3.spriteName = item2.asset;
                SetRank(item2.m_Rank, ref m_mat3rgp1);
                m_needsubItemuuId = subItemuuId;
            }
            else
            {
                showok = false;
            }
        }
        else
        {
            showok = false;
        }

        if (info != null && info2 != null)
        {
            Item mainItem = ItemManager.Instance.GetItemById(info.iItemId);
            if (mainItem != null)
            {
                // The result badge is the main rank plus one, shown only up to 4. For a rank-4
                // main item the computed 5 is skipped, and the badge stays empty from the reset
                // above.
                byte nrank = (byte)(mainItem.m_Rank + 1);
                if (nrank <= 4)
                    SetRank(nrank, ref m_resultRank);
            }
            else
            {
                m_resultRank.spriteName = string.Empty;
            }
        }

        // This compares against m_needgemCnt, which still holds an earlier value (or 0) if the
        // main item did not resolve in this call.
        if (KartOptions.Instance.RankGem < m_needgemCnt)
        {
            m_diamondcnt.color = Color.red;
            showok = false;
        }
        else
        {
            m_diamondcnt.color = Color.yellow;
        }

        // A money shortfall only colours the label red and does not clear showok. The advance
        // click checks money again.
        if (KartOptions.Instance.Lucci < m_needmoney)
        {
            m_moneytxt.color = Color.red;
        }
        else
        {
            m_moneytxt.color = Color.yellow;
        }

        // The button also stays off until the main item's level has reached item.max_level. item
        // is non-null here, because showok can only still be true if it resolved.
        if (showok && info.iItemLvl < item.max_level)
        {
            showok = false;
        }

        if (showok)
        {
            m_advanceok.SetActive(true);
            m_advancefail.SetActive(false);
        }
    }

    private void press1(GameObject obj, bool isPressed)
    {
        // Pressing tweens to 1.2 times the captured base scale, and releasing tweens back to the
        // base, both eased.
        TweenScale.Begin(obj, duration, isPressed ? Vector3.Scale(mAddMoneyScale, hover) : mAddMoneyScale).method = UITweener.Method.EaseInOut;
    }

    private void press2(GameObject obj, bool isPressed)
    {
        TweenScale.Begin(obj, duration, isPressed ? Vector3.Scale(mAdvanceScale, hover) : mAdvanceScale).method = UITweener.Method.EaseInOut;
    }

    private void press3(GameObject obj, bool isPressed)
    {
        TweenScale.Begin(obj, duration, isPressed ? Vector3.Scale(mIllustrateScale, hover) : mIllustrateScale).method = UITweener.Method.EaseInOut;
    }

    private void addmoney(GameObject obj)
    {
        // This opens the buy UI for the rank-gem card type.
        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.RANK_GEM);
    }

    private void advance(GameObject obj)
    {
        // Only money is checked here, since gems were checked when OnRefresh enabled the button. A
        // shortfall shows a yes/no box, and confirming it opens the lucci buy UI and refreshes the
        // money shop.
        if (KartOptions.Instance.Lucci < m_needmoney)
        {
            Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")),
                POPUP_MSG_TYPE.YESORNO, 0.0f, () =>
                {
                	Core.EventSystem.RaiseShowBuyUi(BuyOilLucciSilveManager.TYPE_BUY_LUCCI);
                    Core.EventSystem.RaiseRefreshMoneyshop();
                });
            return;
        }

        // This sends the main and sub uids kept by the most recent refresh that resolved them.
        KartPacketRequest.RushRankUpItemRequest(m_mainItemuuID, m_needsubItemuuId);
    }

    private void illustrate(GameObject obj)
    {

    }

    private void RankUpFailed()
    {
        UserLevelManager.Instance.PlayRankUpFailedAni();
    }

    private void RankUpSucceed(long newId)
    {
        mnewId = newId;
        // OnRefresh(0, 0) clears the panel. Uid 0 is looked up like any other, and if it resolves
        // to nothing both slots stay empty and the button stays off.
        OnRefresh(0, 0);

        // The new item is read back by uid, and its count and name fill the RANKUP_SUCCEED_TEXT
        // format for the success popup.
        RushItemInfo info = GarageManager.Instance.GetRushItemByUid(mnewId);
        int itemid = GarageManager.Instance.GetItemIdByUid(mnewId);
        Item item = ItemManager.Instance.GetItemById(itemid);

        Core.EventSystem.RaiseShowRankUpSucceed(string.Format(AssetSysTextManager.Inst.GetText("RANKUP_SUCCEED_TEXT"), info.iItemNum.ToString(), item.item_name), mnewId, itemid, 2f);
    }

    /// <summary>
    /// Maps rank 1 to 4 onto a badge sprite. Any other value leaves the sprite as it was, so a name
    /// cleared by OnRefresh stays empty.
    /// </summary>
    private void SetRank(byte rank, ref UISprite sprite)
    {
        switch (rank)
        {
            case 1:
                sprite.spriteName = "zjm_dj_c";
                break;
            case 2:
                sprite.spriteName = "zjm_dj_b";
                break;
            case 3:
                sprite.spriteName = "zjm_dj_a";
                break;
            case 4:
                sprite.spriteName = "zjm_dj_s";
                break;
            default:
                break;
        }
    }

    private void RefreshGem()
    {
        // Reruns the refresh with the last stored uids, so the gem count, colours and button state
        // follow a change in held gems.
        OnRefresh(m_mainItemuuID, m_needsubItemuuId);
    }

    private void OnAdvanced()
    {
        // This switches from the item shop to the kart detail view for the new item, but only when
        // the garage still resolves mnewId.
        RushItemInfo info = GarageManager.Instance.GetRushItemByUid(mnewId);
        if (info != null)
        {
            Core.EventSystem.RaiseUiChange(UISTATE.ITEM_SHOP, UISTATE.KART_DETAIL);
            Core.EventSystem.RaiseResetKartDetail(info);
        }
    }

}
