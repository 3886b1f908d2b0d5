/*
 * Shows the details of one selected item in a side panel and drives one action button for it,
 * either to buy a shop offer or to strengthen an owned item. Item-click events call
 * RefreshShopItem or RefreshRushItem. These store the current item, get the price and limit from
 * the item and shop managers, choose the button layout, and then call RefreshItem to fill in the
 * name, icon, stat text and sliders. The button state and limit type saved there decide what
 * OnActiveBtnClick does. Buy and strengthen results come back as events that re-enable the button
 * and redraw through RefreshItemInfo. Event handlers are attached in OnEnable and detached in
 * OnDisable.
 */
using UnityEngine;

public class ShopItemInfoPanel : UIMobile
{

    /// <summary>
    /// The action the main button currently performs. RefreshItemInfo and OnActiveBtnClick both
    /// dispatch on it, and NONE, set in OnDisable, makes RefreshItemInfo do nothing.
    /// </summary>
    private enum BUTTON_STATE
    {
        NONE,
        BUY,
        STRENGTH,
        RANKUP
    }

    private const int m_ShopDefaultLevel = 1;

    private ShopItemManager m_ShopItemMgr
    {
        get
        {
            return ShopItemManager.Instance;
        }
    }

    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UILabel m_LabelLvl;
    [SerializeField]
    private UILabel m_LabelPrice;
    [SerializeField]
    private UILabel m_LabelFunValue;
    [SerializeField]
    private UILabel m_LabelBtnText;

    [SerializeField]
    private GameObject m_RankUpInactiveBtn;
    [SerializeField]
    private GameObject m_RankUpActiveBtn;
    [SerializeField]
    private GameObject m_BuyStreInactiveBtn;
    [SerializeField]
    private GameObject m_BuyStreActiveBtn;
    [SerializeField]
    private GameObject m_GoldIcon;
    [SerializeField]
    private GameObject m_SilverIcon;

    [SerializeField]
    private UISprite m_SpriteItemIcon;
    [SerializeField]
    private UISlider m_ValueSlider;
    [SerializeField]
    private UISlider m_ValueNextSlider;
    [SerializeField]
    private GameObject m_InfoPanelObj;
    
    [SerializeField]
    private UILabel m_LabelValueTitle;

    /// <summary>
    /// Holds the price label's own colour, captured in Awake, so a red shortage highlight can be
    /// undone when a later item is affordable.
    /// </summary>
    private Color m_DefaultColor = Color.black;

    private ShopItem m_CurShopItem;

    private RushItemInfo m_CurRushItem;

    /// <summary>
    /// Result of the last buy or strengthen limit check. OnActiveBtnClick tests it before the
    /// button state, so a GOLD or SILVER shortage shows a prompt instead of sending a request.
    /// </summary>
    private LIMIT_TYPE m_CurLimitType;

    private BUTTON_STATE m_CurButtonState;

    /// <summary>
    /// When false, the next ShowInfoPanel skips its open animation. ShowInfoPanel sets it back to
    /// true, so each false suppresses exactly one replay.
    /// </summary>
    private bool m_bPlayPanelAni = true;

    void Awake()
    {
        this.m_DefaultColor = this.m_LabelPrice.color;
    }

	/// <summary>
	/// Returns its input unchanged; the N2O and handling percentages pass through it before
	/// formatting.
	/// </summary>
	float GetFixValue(float src)
	{
		return src;
	}

    /// <summary>
    /// Swaps the action button to its inactive look. EnableBuyStreBtn turns it back on, and that is
    /// called from the success and failure handlers and from each refresh.
    /// </summary>
    void DisableBuyStreBtn()
    {
        this.m_BuyStreActiveBtn.SetActive(false);
        this.m_BuyStreInactiveBtn.SetActive(true);
    }

    void EnableBuyStreBtn()
    {
        this.m_BuyStreActiveBtn.SetActive(true);
        this.m_BuyStreInactiveBtn.SetActive(false);
    }

    void OnCashRefresh(MenuScene.REFRESH_CONTENT sta)
    {
        switch (sta)
        {
            case MenuScene.REFRESH_CONTENT.TOP_MOMEY:
            case MenuScene.REFRESH_CONTENT.TOP_SILVER:
                // Only redraw for a shown item while the panel is visible, because a currency change
                // can move its buy or strengthen limit.
                if ((m_CurRushItem != null || m_CurShopItem != null) && this.m_InfoPanelObj.activeSelf == true)
                {
                    // Cleared first so the redraw below does not replay the panel's open
                    // animation.
                    this.m_bPlayPanelAni = false;
                    RefreshItemInfo();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only re-enables the button that OnActiveBtnClick disabled before sending the buy request;
    /// the displayed item stays as it was.
    /// </summary>
    void OnbuyFailed()
    {
        EnableBuyStreBtn();
    }

    /// <summary>
    /// A purchase can change ownership and money, so the current item is redrawn without replaying
    /// the panel animation.
    /// </summary>
    void OnBuySucceed()
    {
        this.m_bPlayPanelAni = false;
        EnableBuyStreBtn();
        RefreshItemInfo();
    }

    void OnStrengthFailed()
    {
    }

    /// <summary>
    /// Same redraw as after a purchase, with the level-up animation played after the item's new
    /// level is shown.
    /// </summary>
    void OnStregthSucceed()
    {
        this.m_bPlayPanelAni = false;
        EnableBuyStreBtn();
        RefreshItemInfo();
        UserLevelManager.Instance.PlayStrengthAni();
    }

    /// <summary>
    /// Sets up the panel for an owned item in strengthen mode; a null argument leaves everything
    /// untouched. The strengthen price comes from the item's current level and rank.
    /// CheckStrenLimit then decides the layout: GOLD keeps the strengthen button but marks the
    /// price red, LEVEL switches to the rank-up layout, and anything else shows a normal strengthen
    /// button.
    /// </summary>
    void RefreshRushItem(RushItemInfo info)
    {
        if (info != null)
        {
            ShowSlidersFront();
            EnableBuyStreBtn();
            this.m_CurRushItem = info;
            this.m_CurShopItem = null;
            // The gold icon is shown first; the LEVEL branch below hides it again through
            // SetBtnRankUp.
            SetPriceIcon(PRICE_TYPE.GOLD);

            this.m_LabelLvl.text = AssetSysTextManager.Inst.GetText("LEVELPRE") + info.iItemLvl.ToString();

            // The item is used without a null check, so info.iItemId must resolve to a known item.
            Item item = ItemManager.Instance.GetItemById(info.iItemId);
            int price = ShopItemManager.Instance.GetPriceOfStrength(info.iItemLvl, (KART_RANK)item.m_Rank);
            if (null != this.m_LabelPrice)
            {
                this.m_LabelPrice.enabled = true;
                this.m_LabelPrice.text = price.ToString();
            }

            this.m_CurLimitType = ItemManager.Instance.CheckStrenLimit(info.iItemId, info.iItemLvl);
            switch (this.m_CurLimitType)
            {                
                case LIMIT_TYPE.GOLD:
                    this.m_LabelPrice.color = Color.red;
                    SetBtnStrength();
                    break;
                case LIMIT_TYPE.LEVEL:
                    // SetBtnRankUp hides the price and icon but does not change m_CurButtonState,
                    // so RefreshItemInfo keeps dispatching on the previous state.
                    SetBtnRankUp();
                    // For items of rank 4 or characters, both the rank-up and action buttons are
                    // shown inactive, leaving no action on this panel.
                    if (item.m_Rank == 4 || ItemManager.Instance.IsCharacter(item.idx))
                    {
                        DisableRankUpBtn();
                        DisableBuyStreBtn();
                    }
                    break;
                default:
                    this.m_LabelPrice.color = this.m_DefaultColor;
                    SetBtnStrength();
                    break;
            }
            // Filled in last, after the button layout; it also opens the info panel.
            RefreshItem(item, info.iItemLvl);
        }
    }

    /// <summary>
    /// Sets up the panel for a shop offer in buy mode; null is ignored. The offer is shown at level
    /// 1, with the foreground of its next-value slider hidden and the price in the offer's own
    /// currency.
    /// </summary>
    void RefreshShopItem(ShopItem shopitem)
    {
        if (shopitem != null)
        {
            HideSlidersFront();
            this.m_CurShopItem = shopitem;
            EnableBuyStreBtn();
            this.m_CurRushItem = null;
            Item item = ItemManager.Instance.GetItemById(shopitem.itemId);
            // RefreshItem runs before the price and button setup, so the panel opens first and the
            // rest is corrected later in the same call.
            RefreshItem(item, 1);

            SetPriceIcon((PRICE_TYPE)shopitem.priceType);

            this.m_LabelLvl.text = AssetSysTextManager.Inst.GetText("LEVELPRE") + 1.ToString();
            if (null != this.m_LabelPrice)
            {
                this.m_LabelPrice.enabled = true;
                this.m_LabelPrice.text = shopitem.price.ToString();
            }


            this.m_CurLimitType = ShopItemManager.Instance.isCanBuy(shopitem);
            // The colour is reset before the switch so the red from a previous unaffordable item
            // does not carry over.
            this.m_LabelPrice.color = this.m_DefaultColor;
            switch (this.m_CurLimitType)
            {                
                case LIMIT_TYPE.NONE:
                    SetBtnBuy();
                    break;
                case LIMIT_TYPE.GOLD:
                    SetBtnBuy();
                    this.m_LabelPrice.color = Color.red;
                    break;
                case LIMIT_TYPE.SILVER:
                    SetBtnBuy();
                    this.m_LabelPrice.color = Color.red;
                    break;
                case LIMIT_TYPE.HASBUY:
                    // An already bought offer only greys out the button. SetBtnBuy is not called,
                    // so the button text and state stay as the previous item left them.
                    DisableBuyStreBtn();

                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Click handler for the main action button. If the last refresh recorded a currency shortage,
    /// the click becomes a yes/no prompt whose yes opens the purchase screen (MONEY card for gold,
    /// DIAMOND for silver). Otherwise it buys or strengthens according to m_CurButtonState.
    /// </summary>
    void OnActiveBtnClick(GameObject obj)
    {
        switch (m_CurLimitType)
        {
            case LIMIT_TYPE.GOLD:
                Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")),
                    POPUP_MSG_TYPE.YESORNO, 0, delegate()
                    {
                        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY);
                    });
                break;
            case LIMIT_TYPE.SILVER:
                Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_SILVER")),
                    POPUP_MSG_TYPE.YESORNO, 0, delegate()
                    {
                        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.DIAMOND);
                    });
                break;
            default:
                switch (m_CurButtonState)
                {
                    case BUTTON_STATE.BUY:
                        // Disabled before sending so that repeated clicks cannot send another
                        // request; OnBuySucceed or OnbuyFailed re-enable it.
                        DisableBuyStreBtn();
                        if (null != this.m_CurShopItem)
                        {
                            // The request is skipped only for a limited offer that the garage
                            // already holds.
                            if (!this.m_CurShopItem.isLimited || !GarageManager.Instance.HasItem(this.m_CurShopItem.itemId))
                            {
                                KartPacketRequest.RushLucciItemBuyRequest(this.m_CurShopItem.productId);
                            }
                        }
                        break;
                    case BUTTON_STATE.STRENGTH:
                        // Strengthening asks for confirmation first. The button is disabled and
                        // the request sent only from the yes callback, keyed by the owned item's
                        // unique id.
                        Core.EventSystem.RaiseMessageBoxHideNext(AssetSysTextManager.Inst.GetText("STRENGTH_ITEM_CONFIRM"), POPUP_MSG_TYPE.YESORNO, 0, delegate()
                        {
                            DisableBuyStreBtn();
                            if (null != this.m_CurRushItem)
                            {
                                KartPacketRequest.RushStrengthItemRequest(this.m_CurRushItem.iUniqueId);
                            }
                        });
                        break;
                    default:
                        break;
                }
                break;
        }
    }

    private void HideInfoPanel()
    {
        if (null != this.m_InfoPanelObj)
        {
            this.m_InfoPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Activates the panel and, unless a refresh suppressed it, restarts the open animation by
    /// stopping it and playing it from the start.
    /// </summary>
    private void ShowInfoPanel()
    {
        if (null != this.m_InfoPanelObj)
        {
            this.m_InfoPanelObj.SetActive(true);
            if (m_bPlayPanelAni)
            {
                gameObject.animation.Stop();
                gameObject.animation.Play();
            }
            this.m_bPlayPanelAni = true;
        }
    }

    /// <summary>
    /// Hides both rank-up button variants. ShowRankupBtn activates both, and callers then pick one
    /// with EnabeRankUpBtn or DisableRankUpBtn.
    /// </summary>
    private void HideRankupBtn()
    {
        m_RankUpActiveBtn.SetActive(false);
        m_RankUpInactiveBtn.SetActive(false);
    }

    private void ShowRankupBtn()
    {
        m_RankUpActiveBtn.SetActive(true);
        m_RankUpInactiveBtn.SetActive(true);
    }

    private void HideSlidersFront()
    {
        this.SetSliderVisible(false);
    }

    private void ShowSlidersFront()
    {
        this.SetSliderVisible(true);
    }
    /// <summary>
    /// Only the foreground of the next-value slider is toggled, so its background stays visible in
    /// buy mode.
    /// </summary>
    private void SetSliderVisible(bool show)
    {
        this.m_ValueNextSlider.foregroundWidget.enabled = show;
    }

    /// <summary>
    /// Strengthen layout: the action button is active, and the rank-up button is present but
    /// inactive.
    /// </summary>
    private void SetBtnStrength()
    {
        this.m_CurButtonState = BUTTON_STATE.STRENGTH;
        SetActiveBtnText("MAIN_STORE_STRENGTH");
        ShowRankupBtn();
        EnableBuyStreBtn();
        DisableRankUpBtn();
    }

    private void SetBtnBuy()
    {
        this.m_CurButtonState = BUTTON_STATE.BUY;
        SetActiveBtnText("MAIN_STORE_PURCHASE");
        HideRankupBtn();
        EnableBuyStreBtn();
    }

    /// <summary>
    /// Rank-up layout: the price and currency icon are hidden, the rank-up button is active and the
    /// action button inactive. The button text is still the strengthen text.
    /// </summary>
    private void SetBtnRankUp()
    {
        SetPriceIcon(PRICE_TYPE.NONE);
        SetActiveBtnText("MAIN_STORE_STRENGTH");
        this.m_LabelPrice.enabled = false;
        ShowRankupBtn();
        EnabeRankUpBtn();
        DisableBuyStreBtn();
    }

    private void SetActiveBtnText(string text)
    {
        this.m_LabelBtnText.text = AssetSysTextManager.Inst.GetText(text);
    }


    /// <summary>
    /// Redraws the stored item according to the current button state; with NONE nothing is redrawn.
    /// Callers that want no open animation clear m_bPlayPanelAni before calling.
    /// </summary>
    void RefreshItemInfo()
    {
        switch (m_CurButtonState)
        {
            case BUTTON_STATE.BUY:
                RefreshShopItem(m_CurShopItem);
                break;
            case BUTTON_STATE.STRENGTH:
                RefreshRushItem(m_CurRushItem);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides this panel and opens rank-up for the owned item by its unique id. With no owned item
    /// selected, only the hide happens.
    /// </summary>
    void OnRankUpClick()
    {
        HideInfoPanel();
        if (null != m_CurRushItem)
        {
            Core.EventSystem.RaiseShowRankUp(m_CurRushItem.iUniqueId);
        }
    }

    /// <summary>
    /// Fills the shared item display for the given level. curValue and nextValue are the item's
    /// stat at level and level+1. attri_type picks which all-kart maximum scales the next-value
    /// slider and which title and unit text are shown; other types leave those labels unchanged and
    /// keep a maximum of 1.
    /// </summary>
    void RefreshItem(Item item, int level)
    {
        ShowInfoPanel();
        // Default divisor, used when attri_type matches no case.
        float maxValue = 1;
        float offset = 0.06f;
        string PromtString = string.Empty;
        float curValue = ItemManager.Instance.GetItemValueByLevel(item.idx, level);
        float nextValue = ItemManager.Instance.GetItemValueByLevel(item.idx, level + 1);
        switch (item.attri_type)//取得道具属性
        {
            case 1:
                maxValue = ItemManager.Instance.GetMaxSpeedOfAllKart();
                this.m_LabelValueTitle.text = AssetSysTextManager.Inst.GetText("TOPSPEED");
                PromtString = AssetSysTextManager.Inst.GetText("KMH");
                this.m_LabelFunValue.text = string.Format(PromtString, curValue.ToString("F2"));
                break;
            case 2:
                maxValue = ItemManager.Instance.GetMaxN2OOfAllKart();
                this.m_LabelValueTitle.text = AssetSysTextManager.Inst.GetText("N2O");
                PromtString = AssetSysTextManager.Inst.GetText("PERCENT");
                // The stored value is a fraction; for example, 0.125 becomes 12.5 and is formatted
                // as 12.50.
                this.m_LabelFunValue.text = string.Format(PromtString,GetFixValue(curValue * 100).ToString("F2"));
                break;
            case 3:
                maxValue = ItemManager.Instance.GetMaxHandleOfAllKart();
                this.m_LabelValueTitle.text = AssetSysTextManager.Inst.GetText("CONTROL");
                PromtString = AssetSysTextManager.Inst.GetText("PERCENT");
                this.m_LabelFunValue.text = string.Format(PromtString, GetFixValue(curValue * 100).ToString("F2"));
                break;
            default:
                break;
        }
        // Casting both sides avoids integer division: level 3 of max_level 10 gives 0.3 instead of
        // 0. A max_level of 0 yields infinity.
        float sliderValue = (float)level / (float)(item.max_level);
        this.m_ValueSlider.value = sliderValue;                
        // Next-level bar: the stat at level+1 over the maximum, plus the fixed offset. For
        // example, nextValue 150 with maxValue 300 gives 0.06 + 0.5 = 0.56.
        this.m_ValueNextSlider.value = offset + nextValue / maxValue;

        AtlasManager.Instance.SetSprite(ref this.m_SpriteItemIcon, item.idx);

        this.m_LabelName.text = item.item_name;
    }

    void EnabeRankUpBtn()
    {
        this.m_RankUpActiveBtn.SetActive(true);
        this.m_RankUpInactiveBtn.SetActive(false);
    }

    void DisableRankUpBtn()
    {
        this.m_RankUpActiveBtn.SetActive(false);
        this.m_RankUpInactiveBtn.SetActive(true);
    }

    /// <summary>
    /// Shows at most one currency icon; NONE and any unlisted type hide both.
    /// </summary>
    void SetPriceIcon(PRICE_TYPE type)
    {
        switch (type)
        {
            case PRICE_TYPE.SILVER:
                this.m_GoldIcon.SetActive(false);
                this.m_SilverIcon.SetActive(true);
                break;
            case PRICE_TYPE.GOLD:
                this.m_GoldIcon.SetActive(true);
                this.m_SilverIcon.SetActive(false);
                break;
            default:
                this.m_GoldIcon.SetActive(false);
                this.m_SilverIcon.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// True only when the current offer is limited and already in the garage; m_CurShopItem must
    /// not be null.
    /// </summary>
    bool HasBuy()
    {
        return m_CurShopItem.isLimited && GarageManager.Instance.HasItem(m_CurShopItem.itemId);
    }

    /// <summary>
    /// Registers the handlers first, then picks the mode from KartOptions. Shop mode starts with
    /// the info panel hidden until an item is clicked; the other mode starts in the strengthen
    /// layout. The loaded event is raised last, after registration, so click events raised in
    /// response reach this panel.
    /// </summary>
    void OnEnable()
    {
        RegisterEvent();

        if (KartOptions.Instance.bShowShop)
        {
            HideInfoPanel();
            SetBtnBuy();
        }
        else
        {
            SetBtnStrength();
        }

        Core.EventSystem.RaiseOnItemPanelLoaded();
    }

    void OnDisable()
    {
        // Resetting to NONE makes RefreshItemInfo do nothing until OnEnable picks a mode again.
        this.m_CurButtonState = BUTTON_STATE.NONE;
        UnRegisterEvent();
    }

    /// <summary>
    /// Each handler added here is removed in UnRegisterEvent. The two must stay matched so that a
    /// disabled panel receives no events.
    /// </summary>
    void RegisterEvent()
    {
        Core.EventSystem.HideLeftShopInfo += HideInfoPanel;

        Core.EventSystem.OnBuySucceed += OnBuySucceed;
        Core.EventSystem.OnStrengthSucceed += OnStregthSucceed;
        Core.EventSystem.OnBuyFailed += OnbuyFailed;
        Core.EventSystem.EventMainMenu += OnCashRefresh;
        Core.EventSystem.ShopOnItemClick += RefreshShopItem;
        Core.EventSystem.RushOnItemClick += RefreshRushItem;
    }

    void UnRegisterEvent()
    {
        Core.EventSystem.HideLeftShopInfo -= HideInfoPanel;

        Core.EventSystem.OnBuySucceed -= OnBuySucceed;
        Core.EventSystem.OnStrengthSucceed -= OnStregthSucceed;
        Core.EventSystem.EventMainMenu -= OnCashRefresh;
        Core.EventSystem.OnBuyFailed -= OnbuyFailed;
        Core.EventSystem.ShopOnItemClick -= RefreshShopItem;
        Core.EventSystem.RushOnItemClick -= RefreshRushItem;
    }
}
