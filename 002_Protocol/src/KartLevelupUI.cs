/*
 * Shows the level-up or rank-up controls for the kart item that is open in the kart detail view.
 * OnResetKartDetail stores the item and decides whether the panel is shown at all. RefreshKartInfo
 * then picks one of three states from the item's level, max level and rank: level-up with its
 * price, the rank-up button, or the max marker. The level-up click checks the player's Lucci
 * against the same price, asks for confirmation and sends the request. The response comes back
 * through OnRankUpSucceed and the shared refresh event, and handlers are attached only while the
 * component is enabled.
 */
using UnityEngine;

public class KartLevelupUI : MonoBehaviour {
    public GameObject UpgradeBtnObj;
    public GameObject ActiveUpgradeBtn;
    public GameObject InactiveUpgradeBtn;
    public UISprite LevelUpIcon;
    public UILabel LevelUpPrice;
    public GameObject LevelUpBtnObj;
    public GameObject ActiveLevelUpBtn;
    public GameObject InactiveLevelUpBtn;
    public GameObject SRankLvMaxObj;

    RushItemInfo itemInfo;

    /// <summary>
    /// Returns to the main menu when KartOptions says the detail view was opened from it; otherwise
    /// it shows the item shop window.
    /// </summary>
    void GoBack()
    {
        if (KartOptions.Instance.bShowMainMenu)
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.KART_DETAIL, false);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU, true);
        }
        else {
            Core.EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, true);
        }
    }

    void OnDisable() {
        Core.EventSystem.ResetKartDetailEvent -= OnResetKartDetail;
        Core.EventSystem.OnRankUpSucceed -= OnLevelupResp;
        Core.EventSystem.OnRefreshLevelupPrice -= RefreshKartPrice;
    }
    /// <summary>
    /// These subscriptions last only while the component is enabled. OnResetKartDetail can disable
    /// this object, which removes them again through OnDisable.
    /// </summary>
    void OnEnable() {
        Core.EventSystem.ResetKartDetailEvent += OnResetKartDetail;
        Core.EventSystem.OnRankUpSucceed += OnLevelupResp;
        Core.EventSystem.OnRefreshLevelupPrice += RefreshKartPrice;
    }

    /// <summary>
    /// The price is recomputed from the item's current level and rank, not read from the label, so
    /// it matches what RefreshKartInfo shows. With exactly enough Lucci (price 500, Lucci 500) the
    /// confirm branch is taken.
    /// </summary>
    void OnLevelUpBtnClick(GameObject obj) {
        if (itemInfo != null)
        {
            Item item = ItemManager.Instance.GetItemById(itemInfo.iItemId);
            int leveluptax = ShopItemManager.Instance.GetPriceOfStrength(itemInfo.iItemLvl, (KART_RANK)item.m_Rank);

            if (KartOptions.Instance.Lucci < leveluptax)
            {
                // Yes opens the money shop for the MONEY card type; No does nothing.
                Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")), POPUP_MSG_TYPE.YESORNO, 0f,
                    () => { Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY); }, null);
            }
            else
            {
                Core.EventSystem.RaiseMessageBoxHideNext(AssetSysTextManager.Inst.GetText("STRENGTH_ITEM_CONFIRM"), POPUP_MSG_TYPE.YESORNO, 0f,
                    () => { SetLevelUpBtnActive(false); KartPacketRequest.RushStrengthItemRequest(itemInfo.iUniqueId); },null);
            }
        }
    }
    /// <summary>
    /// Raising the refresh event also reaches the skill panel and this component's own
    /// RefreshKartPrice.
    /// </summary>
    void OnLevelupResp(RushItemInfo info) {
        RefreshKartInfo(info);
        Core.EventSystem.RaiseOnRefreshLevelupPrice();
    }
    void OnResetKartDetail(RushItemInfo info)
    {
        if (info != null)
        {
            itemInfo = info;
            // Only items of type 1 get the level-up panel, and any other type hides the whole
            // object. A null info leaves everything as it was.
            if (ItemManager.Instance.GetItemById(info.iItemId).item_type == 1)
            {
                gameObject.SetActive(true);
                if (LevelUpPrice != null)
                {
                    RefreshKartInfo(info);
                }
            }
            else {
                gameObject.SetActive(false);
            }
        }
    }

    void OnUpgradeBtnClick(GameObject obj) {
        if (itemInfo != null)
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, true);
            Core.EventSystem.RaiseShowRankUp(itemInfo.iUniqueId);
        }
    }
    /// <summary>
    /// The price label is written first, even when the buttons it belongs to end up hidden.
    /// </summary>
    void RefreshKartInfo(RushItemInfo info) {
        Item item = ItemManager.Instance.GetItemById(info.iItemId);
        int leveluptax = ShopItemManager.Instance.GetPriceOfStrength(info.iItemLvl, (KART_RANK)item.m_Rank);

        LevelUpPrice.text = leveluptax.ToString();

        // At max level with rank value 4, both buttons are hidden and the max marker is shown. At
        // max level with any other rank, the rank-up button is offered instead.
        if (info.iItemLvl >= item.max_level && item.m_Rank == 4)
        {
            UpgradeBtnObj.SetActive(false);
            LevelUpBtnObj.SetActive(false);
            SRankLvMaxObj.SetActive(true);
        }
        else {
            SRankLvMaxObj.SetActive(false);
            if (info.iItemLvl >= item.max_level)
            {
                LevelUpBtnObj.SetActive(false);
                UpgradeBtnObj.SetActive(true);
                SetUpgradeBtnActive(true);
            }
            else if (leveluptax > KartOptions.Instance.Lucci)
            {
                LevelUpPrice.color = Color.red;
                LevelUpBtnObj.SetActive(true);
                UpgradeBtnObj.SetActive(false);
                SetLevelUpBtnActive(true);
            }
            else
            {
                LevelUpPrice.color = Color.white;
                LevelUpBtnObj.SetActive(true);
                UpgradeBtnObj.SetActive(false);
                SetLevelUpBtnActive(true);
            }
        }
    }

    /// <summary>
    /// Works from the stored itemInfo, so it does nothing before the first OnResetKartDetail or
    /// when the price label is not assigned.
    /// </summary>
    void RefreshKartPrice()
    {
        if (itemInfo != null && LevelUpPrice != null)
        {
            RefreshKartInfo(itemInfo);
        }
    }
    /// <summary>
    /// The active and inactive variants are always set opposite, so exactly one of the pair is
    /// active.
    /// </summary>
    void SetLevelUpBtnActive(bool active)
    {
        ActiveLevelUpBtn.SetActive(active);
        InactiveLevelUpBtn.SetActive(!active);
    }
    void SetUpgradeBtnActive(bool active)
    {
        ActiveUpgradeBtn.SetActive(active);
        InactiveUpgradeBtn.SetActive(!active);
    }
}
