/*
 * Drives one upgrade row of the strength screen for a single item. SetStenItemInfo reads the item,
 * its level and its price from ItemManager and ShopItemManager. It fills the labels, the before
 * and after sliders and the max-level icon, and it stores the item's unique id and its current
 * strength limit. A click on the button reads that stored limit: it either sends a strength
 * request for the stored id or opens a message box about missing currency. Awake has to run before
 * the first SetStenItemInfo, because it captures the price colour that later refreshes restore.
 */
using UnityEngine;

public class StrenItemController : MonoBehaviour {

    public UILabel m_LblItemName;
    public UILabel m_LblItemLvl;
    public UILabel m_LblItemDesc;
    public UILabel m_LblValueDesc;
    public UILabel m_LblValueUp;
    public UILabel m_LblPrice;
    public UISprite m_SpriteStrenBtn;
    public UISprite m_SpriteItemIcon;
    public UISprite m_SpriteMaxIcon;
    public UISlider m_SliderValueAfter;
    public UISlider m_SliderValueBefore;

    /// <summary>
    /// Sprite names swapped onto the strength button to show whether it is active; the collider is
    /// toggled at the same time to allow or block clicks.
    /// </summary>
    private string m_ActiveBtnName = "common_active_btn";

    private string m_InActiveBtnName = "common_inactive_btn";

    /// <summary>
    /// Limit found by the last SetStenItemInfo call; OnStrengthClick branches on it, so a click
    /// before any info is set sees the enum's default value.
    /// </summary>
    LIMIT_TYPE m_CurLimitType;

    Color m_DefaultColor = Color.white;

    long m_UniqueId;

    private float maxValue;

    void Awake()
    {
        // The click handler is attached once per instance, and the price colour is read here
        // before any refresh can turn it red.
        UIEventListener.Get(m_SpriteStrenBtn.gameObject).onClick = OnStrengthClick;
        m_DefaultColor = m_LblPrice.color;
    }

    private void DisableStrengthBtn()
    {
        // Without its collider the button gets no click events from UIEventListener, so the row
        // stops taking input until EnableStrengthBtn runs.
        m_SpriteStrenBtn.gameObject.collider.enabled = false;
        m_SpriteStrenBtn.spriteName = m_InActiveBtnName;
    }

    private void EnableStrenBtn(bool enable)
    {
        m_SpriteStrenBtn.enabled = enable;
        m_SpriteStrenBtn.collider.enabled = enable;
    }

    public void EnableStrengthBtn()
    {
        m_SpriteStrenBtn.gameObject.collider.enabled = true;
        m_SpriteStrenBtn.spriteName = m_ActiveBtnName;
    }

    void OnStrengthClick(GameObject obj)
    {
        switch (m_CurLimitType)
        {
            case LIMIT_TYPE.NONE:
                // The button is disabled before the request goes out, so repeated clicks cannot
                // send a second request; it is enabled again the next time SetStenItemInfo
                // refreshes this row. A LEVEL limit does nothing on click.
                DisableStrengthBtn();
                m_ShopItemMgr.StrengthItem(m_UniqueId);
                break;
            case LIMIT_TYPE.GOLD:
                // Shows a yes/no box built from the BUY_LACK text; its callback opens the purchase
                // screen for CARD_TYPE.MONEY.
                Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")), POPUP_MSG_TYPE.YESORNO, 0, ()=>
                    {
                        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY);
                    }, null);
                break;
        }
    }

    ShopItemManager m_ShopItemMgr { get { return ShopItemManager.Instance; } }

    void SetBtnRankUp()
    {
        SetStrenBtnText("MAIN_STORE_RANKUP");
    }

    void SetBtnStrength()
    {
        SetStrenBtnText("MAIN_STORE_STRENGTH");
    }

    public void SetStenItemInfo(RushItemInfo info)
    {
        // Offset added to every slider fraction, so a zero value still fills 0.06 of the bar; a
        // value of 30 against a maximum of 150 gives 0.2 + 0.06 = 0.26.
        float minValue = 0.06f;
        EnableStrengthBtn();
        m_UniqueId = info.iUniqueId;
        Item item = ItemManager.Instance.GetItemById(info.iItemId);
        // For item_type above 2 the method returns after enabling the button and storing the id,
        // so the labels keep whatever they showed before.
        if (item.item_type > 2)
        {
            return;
        }
        m_LblItemName.text = item.item_name;
        m_LblItemLvl.text = AssetSysTextManager.Inst.GetText("LEVELPRE") + info.iItemLvl.ToString();
        m_LblItemDesc.text = item.item_desc;
        // attri_type 1 shows the raw value with two decimals; types 2 and 3 are fractions shown as
        // percentages, so 0.125 becomes "12.50" inside the PERCENT text. Any other type leaves the
        // label unchanged.
        switch (item.attri_type)
        {
            case 1:
                m_LblValueUp.text = ItemManager.Instance.GetItemValueByLevel(item.idx,info.iItemLvl).ToString("F2");
                break;
            case 2:
            case 3:
                m_LblValueUp.text = string.Format(AssetSysTextManager.Inst.GetText("PERCENT"), (ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl) * 100).ToString("F2"));
                break;
        }

        m_LblPrice.text = m_ShopItemMgr.GetPriceOfStrength(info.iItemLvl, (KART_RANK)item.m_Rank).ToString();
        AtlasManager.Instance.SetSprite(ref m_SpriteItemIcon, info.iItemId);
        m_SpriteItemIcon.spriteName = item.asset;
        string strValue = string.Empty;
        switch (item.attri_type)
        {
            case 1:
                strValue = AssetSysTextManager.Inst.GetText("TOPSPEED");
                // Each attribute is scaled against the largest value of that attribute across all
                // karts: the before slider uses the current level and the after slider uses the
                // next level.
                maxValue = ItemManager.Instance.GetMaxSpeedOfAllKart();

                m_SliderValueBefore.value = ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl) / maxValue + minValue;
                m_SliderValueAfter.value = ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl + 1) / maxValue + minValue;
                break;
            case 2:
                strValue = AssetSysTextManager.Inst.GetText("N2O");
                maxValue = ItemManager.Instance.GetMaxN2OOfAllKart();

                m_SliderValueBefore.value = ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl) / maxValue + minValue;
                m_SliderValueAfter.value = ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl + 1) / maxValue + minValue;
                break;
            case 3:
                strValue = AssetSysTextManager.Inst.GetText("CONTROL");
                maxValue = ItemManager.Instance.GetMaxHandleOfAllKart();

                m_SliderValueBefore.value = ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl) / maxValue + minValue;
                m_SliderValueAfter.value = ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl + 1) / maxValue + minValue;
                break;
        }

        m_LblValueDesc.text = strValue;

        m_CurLimitType = ItemManager.Instance.CheckStrenLimit(info.iItemId, info.iItemLvl);

        switch (m_CurLimitType)
        {
            case LIMIT_TYPE.NONE:
                // NONE restores the colour captured in Awake and GOLD turns the price red; for
                // LEVEL the colour stays as it was.
                m_LblPrice.color = m_DefaultColor;
                SetBtnStrength();
                break;
            case LIMIT_TYPE.GOLD:
                m_LblPrice.color = Color.red;
                break;
            case LIMIT_TYPE.LEVEL:
                SetBtnRankUp();
                if (item.m_Rank == 4)
                {
                    DisableStrengthBtn();
                }
                break;
        }

        // This check runs last, so the button's final state depends on whether the current level
        // equals MaxLevelOfItem for the item.
        bool max = info.iItemLvl == ItemManager.Instance.MaxLevelOfItem(item.idx);

        m_SpriteMaxIcon.enabled = max;
        if (max)
        {
            DisableStrengthBtn();
        }
        else
        {
            EnableStrengthBtn();
        }
    }

    void SetStrenBtnText(string text)
    {
    }
}
