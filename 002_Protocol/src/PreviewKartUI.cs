/*
 * Shows a rotatable 3D preview of a kart or character item, along with its grade, name, level and
 * level-up controls. ResetKartDetailEvent delivers a RushItemInfo to OnResetKartDetail. That
 * method stores it, fills the labels, updates the price and buttons through RefreshKartInfo, and
 * starts an asynchronous model load; OnKartModelOK or OnRoleModelOK then mounts the model under
 * MountParent. Event subscriptions follow OnEnable and OnDisable, and disabling also destroys the
 * model, while the drag and exit listeners live from Awake to OnDestroy. A level-up request
 * disables its button until OnRankUpSucceed delivers the new info and re-enables it.
 */
using UnityEngine;

public class PreviewKartUI : MonoBehaviour
{
    public UISprite IconGrade;
    public UILabel TxtName;
    public UILabel TxtLevel;
    public Transform MountParent;

    public GameObject ActiveUpgradeBtn;
    public GameObject InactiveUpgradeBtn;

    public UISprite LevelUpIcon;
    public UILabel LevelUpPrice;
    public GameObject ActiveLevelUpBtn;
    public GameObject InactiveLevelUpBtn;

    public UIButton BtnDrag;
    public UIButton BtnExit;

    private GameObject model;
    ModelDragRotate drag;
    RushItemInfo itemInfo;

    void Awake()
    {
        // If a child camera exists, it draws at depth 3 and clears only depth, so the model
        // renders over the image of lower-depth cameras. The camera also gets its own light with
        // intensity 2.3 and range 7.
        Camera cam = gameObject.GetComponentInChildren<Camera>();
        if (cam != null)
        {
            cam.depth = 3.0f;
            cam.clearFlags = CameraClearFlags.Depth;
            cam.fieldOfView = 42.5f;
            Transform camTrans = cam.transform;
            // The offset is added to the camera's existing local position rather than replacing
            // it.
            camTrans.localPosition += new Vector3(450, -200, -780);
            cam.gameObject.AddComponent<Light>();

            Light sceneLight = cam.gameObject.GetComponent<Light>();
            sceneLight.intensity = 2.3f;
            sceneLight.range = 7.0f;
        }

        if (MountParent != null)
        {
            // drag stays null when MountParent is missing, and OnPressDrag checks for that.
            // BtnDrag, unlike BtnExit, must be assigned, because Awake and OnDestroy use it
            // without a check.
            MountParent.gameObject.AddComponent<ModelDragRotate>();
            drag = MountParent.gameObject.GetComponent<ModelDragRotate>();
        }

        UIEventListener.Get(BtnDrag.gameObject).onPress += OnPressDrag;

        if (BtnExit != null)
        {
            UIEventListener.Get(BtnExit.gameObject).onClick += OnClickCharClose;
        }

        if (LevelUpPrice != null)
        {
        }
    }

    private void GoBack()
    {
        // Reopens the item shop and turns model dragging back on.
        Core.EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, true);
        Pvp.LogicManage.dragEnable(true);
    }

    private void OnClickCharClose(GameObject obj)
    {
        Pvp.LogicManage.dragEnable(true);
    }

    void OnDestroy()
    {
        // OnDestroy calls OnDisable a second time. Removing handlers that are already removed has
        // no effect in C#, and the null check on model keeps Destroy from running twice.
        UIEventListener.Get(BtnDrag.gameObject).onPress -= OnPressDrag;

        if (BtnExit != null)
        {
            UIEventListener.Get(BtnExit.gameObject).onClick -= OnClickCharClose;
        }

        OnDisable();
    }

    void OnDisable()
    {
        Core.EventSystem.ResetKartDetailEvent -= OnResetKartDetail;
        Core.EventSystem.OnRankUpSucceed -= OnLevelupResp;
        Core.EventSystem.OnRefreshLevelupPrice -= RefreshKartPrice;

        if (model != null)
        {
            Destroy(model);
            model = null;
        }
    }

    void OnEnable()
    {
        Core.EventSystem.ResetKartDetailEvent += OnResetKartDetail;
        Core.EventSystem.OnRankUpSucceed += OnLevelupResp;
        Core.EventSystem.OnRefreshLevelupPrice += RefreshKartPrice;
    }

    private void OnKartModelOK(GameObject o)
    {
        // Kart models sit at the mount origin, turned 180 degrees about y and scaled by 100.
        // Character models in OnRoleModelOK use scale 90 and an offset instead.
        model = o;
        o.transform.parent = MountParent;
        o.transform.localPosition = Vector3.zero;
        o.transform.localRotation = Quaternion.Euler(0, 180f, 0);
        o.transform.localScale = Vector3.one * 100f;
    }

    private void OnLevelUpBtnClick(GameObject obj)
    {
        if (itemInfo != null)
        {
            Item itemConfig = ItemManager.Instance.GetItemById(itemInfo.iItemId);
            // The price depends on the item's current level and rank. With too little Lucci, a
            // yes/no box offers the money purchase screen instead of sending a request.
            int price = ShopItemManager.Instance.GetPriceOfStrength(itemInfo.iItemLvl, (KART_RANK)itemConfig.m_Rank);
            if (KartOptions.Instance.Lucci < price)
            {
                Core.EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("BUY_LACK"), AssetSysTextManager.Inst.GetText("UI_LUCCI")),
                         POPUP_MSG_TYPE.YESORNO, 0f, () =>
                         {
                             Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.MONEY);
                         });
            }
            else
            {
                Core.EventSystem.RaiseMessageBoxHideNext(AssetSysTextManager.Inst.GetText("STRENGTH_ITEM_CONFIRM"), POPUP_MSG_TYPE.YESORNO,
                         0f, () =>
                         {
                             // The button is disabled before the request is sent, so a second
                             // request cannot go out while waiting. OnLevelupResp turns it back
                             // on.
                             SetLevelUpBtnActive(false);
                             KartPacketRequest.RushStrengthItemRequest(itemInfo.iUniqueId);
                         });
            }
        }
    }

    private void OnLevelupResp(RushItemInfo info)
    {
        SetLevelUpBtnActive(true);
        RefreshKartInfo(info);
    }

    #region 旋轉按鈕
    private void OnPressDrag(GameObject go, bool pressed)
    {
        if (drag != null && pressed)
        {
            drag.StartDrag();
        }
    }
    #endregion

    private void OnResetKartDetail(RushItemInfo info)
    {
        // A null info is ignored, so the previous item and model stay on screen.
        if (info != null)
        {
            itemInfo = info;
            Item itemConfig = ItemManager.Instance.GetItemById(info.iItemId);
            bool isKart = false;
            if (itemConfig.item_type == (int)ItemT.KART)
            {
                isKart = true;
                ResetRank((KART_RANK)itemConfig.m_Rank);
                TxtName.gameObject.SetActive(true);
                TxtLevel.gameObject.SetActive(true);
                TxtName.text = itemConfig.item_name;
                // A level at or above max_level shows as max. With max_level 10, level 10 reads
                // "LV.MAX" and level 9 reads "LV.9".
                if (info.iItemLvl >= itemConfig.max_level)
                {
                    TxtLevel.text = "LV.MAX";
                }
                else
                {
                    TxtLevel.text = "LV." + info.iItemLvl;
                }
            }
            else
            {
                // Non-kart items hide the grade, name and level. They load a character by idx
                // instead of a kart model.
                IconGrade.gameObject.SetActive(false);
                TxtName.gameObject.SetActive(false);
                TxtLevel.gameObject.SetActive(false);
            }

            // Price and buttons are refreshed only when the price label is assigned, the same
            // condition RefreshKartPrice checks.
            if (LevelUpPrice != null)
            {
                RefreshKartInfo(info);
            }

            if (model != null)
            {
                // The previous model is released through Asset.KillClone before the new load
                // starts.
                Asset.Instance.KillClone(model);
                model = null;
            }

            if (isKart)
            {
                FiaUtil.GetMainGameObject(itemConfig.model, OnKartModelOK);
            }
            else
            {
                FiaUtil.GenerateCharacter(itemConfig.idx, OnRoleModelOK);
            }
        }
    }

    private void OnRoleModelOK(GameObject o)
    {
        model = o;
        o.transform.parent = MountParent;
        o.transform.localPosition = Vector3.zero + new Vector3(-25f, 20f, 0);
        o.transform.localRotation = Quaternion.Euler(0, 180f, 0);
        o.transform.localScale = Vector3.one * 90f;
    }

    private void OnUpgradeBtnClick(GameObject obj)
    {
        if (itemInfo != null)
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, true);
            Core.EventSystem.RaiseShowRankUp(itemInfo.iUniqueId);
        }
    }

    private void RefreshKartInfo(RushItemInfo info)
    {
        Item itemConfig = ItemManager.Instance.GetItemById(info.iItemId);
        int price = ShopItemManager.Instance.GetPriceOfStrength(info.iItemLvl, (KART_RANK)itemConfig.m_Rank);
        // Starts from defaults: white price, level-up button on, upgrade button off. The limit
        // check then adjusts these.
        LevelUpPrice.color = Color.white;
        LevelUpPrice.text = price.ToString();
        SetLevelUpBtnActive(true);
        SetUpgradeBtnActive(false);
        switch (ItemManager.Instance.CheckStrenLimit(info.iItemId, info.iItemLvl))
        {
            // GOLD turns the price red but leaves both buttons as they are. Any limit type not
            // listed keeps the defaults.
            case LIMIT_TYPE.GOLD:
                LevelUpPrice.color = Color.red;
                break;
            case LIMIT_TYPE.LEVEL:
                // At the LEVEL limit, items below rank S swap to the upgrade button, while an S
                // rank item turns both buttons off.
                if (itemConfig.m_Rank != (int)KART_RANK.S)
                {
                    SetUpgradeBtnActive(true);
                    SetLevelUpBtnActive(false);
                }
                else
                {
                    SetLevelUpBtnActive(false);
                }
                break;
        }
    }

    private void RefreshKartPrice()
    {
        // Runs on OnRefreshLevelupPrice and needs both a previously shown item and the price
        // label.
        if (itemInfo != null && LevelUpPrice != null)
        {
            RefreshKartInfo(itemInfo);
        }
    }

    private void ResetRank(KART_RANK rank)
    {
        IconGrade.gameObject.SetActive(true );
        switch (rank)
        {
            case KART_RANK.C:
                IconGrade.spriteName = "zjm_dj_c";
                break;
            case KART_RANK.B:
                IconGrade.spriteName = "zjm_dj_b";
                break;
            case KART_RANK.A:
                IconGrade.spriteName = "zjm_dj_a";
                break;
            case KART_RANK.S:
                IconGrade.spriteName = "zjm_dj_s";
                break;
            // An unknown rank clears the sprite name and leaves the grade icon empty.
            default:
                IconGrade.spriteName = string.Empty;
                break;
        }
    }

    private void SetLevelUpBtnActive (bool active)
    {
        // Each button pair is always shown in opposite states.
        ActiveLevelUpBtn.SetActive(active);
        InactiveLevelUpBtn.SetActive(!active);
    }

    private void SetUpgradeBtnActive(bool active)
    {
        ActiveUpgradeBtn.SetActive(active);
        InactiveUpgradeBtn.SetActive(!active);
    }
}
