/*
 * Controls the strength screen, which has a car tab and a role tab. ShowStrength records the
 * chosen tab, shows its panel and fills it. The car tab passes each item except the character to
 * the StrenItemController rows. The role tab fills the role panel and shows the character through
 * StrengthModelManager's camera and m_RenderTex. OnEnable builds the model, opens the car tab and
 * subscribes to events. After that, strength success, strength failure and money refreshes redraw
 * whichever tab is current, and StrengthRole sends the role upgrade request or asks the player to
 * buy currency.
 */
using UnityEngine;
using System.Collections.Generic;

public class StrengthUIManager : MonoBehaviour {

    enum STRENGTH_TYPE
    {
        NULL,
        CAR,
        ROLE
    }

    public GameObject m_ItemPanelObj;

    public GameObject m_RolePanelObj;

    public GameObject m_RoleStengthBtn;

    public UILabel m_LblRoleLevel;

    public UILabel m_LblRoleName;

    public UILabel m_LblRolePrice;

    public UILabel m_LblRoleValueUp;

    public UILabel m_LblRoleStenDesc;

    public UISprite m_SpriteRoleMaxIcon;

    public UISlider m_SliderRoleBefore;

    public UISlider m_SliderRoleAfter;

    public UISprite m_SpriteRoleOff;

    public UISprite m_SpriteCarOff;

    [SerializeField]
    private UITexture m_RoleTex;

    public List<StrenItemController> m_ControllerLst;

    /// <summary>
    /// A 256×256 ARGB32 texture with a 10-bit depth buffer, created along with the component; the
    /// model camera renders into it and m_RoleTex displays it.
    /// </summary>
    RenderTexture m_RenderTex = new RenderTexture(256, 256, 10, RenderTextureFormat.ARGB32);

    /// <summary>
    /// Starts at NULL, the enum's first member, so the first ChangeToCar always calls ShowStrength.
    /// </summary>
    STRENGTH_TYPE m_StrengthType;

    LIMIT_TYPE m_CurLimitType;

    private string m_ActiveBtnName = "common_active_btn";

    private string m_InActiveBtnName = "common_inactive_btn";

    ShopItemManager m_ShopItemMgr { get { return ShopItemManager.Instance; } }

    void ChangeToCar()
    {
        if (m_StrengthType != STRENGTH_TYPE.CAR)
        {
            // Leaving for the car tab turns off the model camera; the role tab turns it on again
            // through SetStrenRoleInfo.
            HideStrengthRole();
            ShowStrength(STRENGTH_TYPE.CAR);
        }
        // The two tab sprites are swapped on every call, even when the tab is already selected.
        m_SpriteCarOff.spriteName = "btn_b";
        m_SpriteRoleOff.spriteName = "btn_a";
        
    }

    void ChangeToRole()
    {
        if (m_StrengthType != STRENGTH_TYPE.ROLE)
        {
            ShowStrength(STRENGTH_TYPE.ROLE);
        }
        m_SpriteCarOff.spriteName = "btn_a";
        m_SpriteRoleOff.spriteName = "btn_b";
    }

    void DisableRoleStrengthBtn()
    {
        // The sprite is hidden along with the collider, so the role button disappears instead of
        // showing an inactive state.
        m_RoleStengthBtn.collider.enabled = false;
        m_RoleStengthBtn.GetComponent<UISprite>().enabled = false;
    }

    void EnableRoleStrengthBtn()
    {
        m_RoleStengthBtn.collider.enabled = true;
        m_RoleStengthBtn.GetComponent<UISprite>().enabled = true;
    }

    // Stop displaying strength role
    void HideStrengthRole()
    {
        if (null != StrengthModelManager.Instance)
        {
            StrengthModelManager.Instance.HideCharacter();
        }
    }

    void OnCashInfoRefresh(MenuScene.REFRESH_CONTENT sta)
    {
        // Only a TOP_MOMEY refresh redraws the tab, so price colours and limits follow changes to
        // the player's money.
        if (sta == MenuScene.REFRESH_CONTENT.TOP_MOMEY)
        {
            RefreshStrengthState();
        }
    }

    #region Framework
    void OnDisable()
    {
        UnRegisterEvents();
        Core.EventSystem.RaiseHideStrengthItem();
        // Any exception thrown while hiding the role is swallowed, so the rest of OnDisable still
        // completes.
        try
        {
            HideStrengthRole();
        }
        catch (System.Exception)
        {
            
        }
    }

    void OnEnable()
    {
        // The model and camera are built before the first tab is shown. RefreshStrengthState then
        // redraws the current tab a second time after the events are subscribed.
        SetStrengthRole();
        ChangeToCar();
        RegisterEvents();
        RefreshStrengthState();
    }
    #endregion

    /// <summary>
    /// When strength failed
    /// </summary>
    void OnStrengthFailed()
    {
        RefreshStrengthState();
    }

    void OnStrengthSucceed()
    {
        RefreshStrengthState();
        // StrengthModelManager listens to the same success event and plays the model's strengthen
        // animation on its own.
        UserLevelManager.Instance.PlayStrengthAni();
    }

    void RefreshStrengthState()
    {
        ShowStrength(m_StrengthType);
    }

    void RegisterEvents()
    {
        Core.EventSystem.OnStrengthSucceed += OnStrengthSucceed;
        Core.EventSystem.OnStrengthFailed += OnStrengthFailed;
        Core.EventSystem.EventMainMenu += OnCashInfoRefresh;
    }

    void SetRoleImg(Texture tex)
    {
        if (null != m_RoleTex)
        {
            m_RoleTex.mainTexture = tex;
        }
    }

    void SetStrengthRole()
    {
        StrengthModelManager.Instance.SetCharacter(KartOptions.Instance.CharacterItemId);
    }

    public void SetStrenItemInfo(List<RushItemInfo> item)
    {
        int idx = 0;
        int trueIdx = 0;
        // trueIdx counts only the items it fills, skipping the character: the list [kart A,
        // character, kart B] fills rows 0 and 1. m_ControllerLst needs at least as many rows as
        // there are non-character items, and any extra rows keep their old contents.
        for (; idx < item.Count; idx++)
        {
            if (item[idx].iItemId == KartOptions.Instance.CharacterItemId)
            {
                continue;
            }
            m_ControllerLst[trueIdx].SetStenItemInfo(item[idx]);
            trueIdx++;
        }
    }

    public void SetStrenRoleInfo(RushItemInfo info)
    {
        float minValue = 0.06f;
        EnableRoleStrengthBtn();
        Item item = ItemManager.Instance.GetItemById(info.iItemId);
        // Runs on every role refresh, pointing the camera at m_RenderTex again and showing it in
        // m_RoleTex.
        ShowStrengthRole();

        m_LblRoleName.text = item.item_name;
        m_LblRoleLevel.text = "LV." + info.iItemLvl.ToString();
        m_LblRolePrice.text = m_ShopItemMgr.GetPriceOfStrength(info.iItemLvl, (KART_RANK)item.m_Rank).ToString();
        m_LblRoleStenDesc.text = item.item_desc;
        m_LblRoleValueUp.text = string.Format(AssetSysTextManager.Inst.GetText("KMH"), ItemManager.Instance.GetItemValueByLevel(info.iItemId, info.iItemLvl).ToString());

        // Scaled against the top speed of all karts, with the same 0.06 offset the item rows use.
        m_SliderRoleAfter.value = minValue + ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl) / ItemManager.Instance.GetMaxSpeedOfAllKart();
        m_SliderRoleBefore.value = minValue + ItemManager.Instance.GetItemValueByLevel(item.idx, info.iItemLvl + 1) / ItemManager.Instance.GetMaxSpeedOfAllKart();

        m_SpriteRoleMaxIcon.enabled = info.iItemLvl == ItemManager.Instance.MaxLevelOfItem(item.idx);

        m_CurLimitType = ItemManager.Instance.CheckStrenLimit(item.idx, info.iItemLvl);

        // The button is enabled at the top of every call, so only a LEVEL limit hides it; NONE and
        // SILVER leave the price colour unchanged.
        switch (m_CurLimitType)
        {
            case LIMIT_TYPE.GOLD:
                m_LblRolePrice.color = Color.red;
                break;
            case LIMIT_TYPE.LEVEL:
                DisableRoleStrengthBtn();
                break;
        }
    }

    void ShowStrength(STRENGTH_TYPE type)
    {
        m_StrengthType = type;
        m_RolePanelObj.SetActive(false);
        m_ItemPanelObj.SetActive(false);
        switch (type)
        {
            case STRENGTH_TYPE.CAR:
                m_ItemPanelObj.SetActive(true);
                m_RolePanelObj.SetActive(false);
                SetStrenItemInfo(KartOptions.Instance.CurItemList);
                break;
            case STRENGTH_TYPE.ROLE:
                m_ItemPanelObj.SetActive(false);
                m_RolePanelObj.SetActive(true);
                // The role entry is read from GarageManager.myItems at the index
                // KartOptions.Instance.Character.
                SetStrenRoleInfo(GarageManager.Instance.myItems[KartOptions.Instance.Character]);
                break;
        }
    }

    /// <summary>
    /// Show character
    /// </summary>
    void ShowStrengthRole()
    {
        StrengthModelManager.Instance.SetTargetTex(ref m_RenderTex);
        StrengthModelManager.Instance.ShowCharacter();
        SetRoleImg(m_RenderTex);
    }

    // When clicked strength of character
    void StrengthRole()
    {
        switch (m_CurLimitType)
        {
            case LIMIT_TYPE.NONE:
                // The button is hidden before the request; the success or failure event then calls
                // SetStrenRoleInfo, which shows it again. A LEVEL limit does nothing here.
                DisableRoleStrengthBtn();
                m_ShopItemMgr.StrengthItem(GarageManager.Instance.myItems[KartOptions.Instance.Character].iUniqueId);
                break;
            case LIMIT_TYPE.GOLD:
                Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")), POPUP_MSG_TYPE.YESORNO, 0, ()=>
                    {
                        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY);
                    }, null);
                break;
            case LIMIT_TYPE.SILVER:
                // A SILVER shortfall opens the purchase screen for CARD_TYPE.DIAMOND rather than
                // MONEY.
                Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_SILVER")), POPUP_MSG_TYPE.YESORNO, 0, () =>
                    {
                        Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.DIAMOND);
                    }, null);
                break;
        }
    }

    void UnRegisterEvents()
    {
        // Mirrors RegisterEvents handler for handler, so repeated enable and disable cycles never
        // leave duplicate subscriptions.
        Core.EventSystem.OnStrengthSucceed -= OnStrengthSucceed;
        Core.EventSystem.OnStrengthFailed -= OnStrengthFailed;
        Core.EventSystem.EventMainMenu -= OnCashInfoRefresh;
    }
}
