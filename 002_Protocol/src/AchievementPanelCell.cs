/*
 * Displays one achievement row. Reset fills the labels, reward icon, progress bar and claim button
 * from an info record and its entry in the static Configs table, then wires the button clicks.
 * Clicking claim shows a loading state and sends a request keyed by the achievement index. Every
 * live cell gets the reply through a shared event, subscribed in Start and removed in OnDestroy,
 * and only the cell whose stored record matches and is still unclaimed acts on it. That cell marks
 * the record claimed, reports analytics, applies the award, refreshes the top bar, shows a tip and
 * runs the callback given to Reset.
 */
using System.Collections.Generic;
using UnityEngine;
using Protocol;
using Core;

public class AchievementPanelCell : MonoBehaviour
{
    #region Editor fields
    [SerializeField]
    private UISprite Icon;
    [SerializeField]
    private UILabel IconNum;
    [SerializeField]
    private UnityEngine.GameObject Quan;
    [SerializeField]
    private UISprite ProgressBar;
    [SerializeField]
    private UILabel LabelProgress;
    [SerializeField]
    private UILabel LabelName;
    [SerializeField]
    private UILabel LabelDesc;
    [SerializeField]
    private UIButton BtnMissionFinish;
    [SerializeField]
    private GameObject BtnMissionLink;
    [SerializeField]
    private GameObject LabelUnfinished;
    [SerializeField]
    private GameObject SpriteFinished;
    [SerializeField]
    private UIAtlas atlas_karts;
    [SerializeField]
    private UIAtlas atlas_icons;

    #endregion

    #region Member fields
    
    /// <summary>
    /// Shared by all cells and keyed by achievement index; it must be assigned before Reset or the
    /// reply handler runs, because both index into it.
    /// </summary>
    static public Dictionary<int, Protocol.t_conf_achievement> Configs { set; get;}

    [SerializeField]
    private UIEffectController Effect_canGet;

    [SerializeField]
    private UIEffectController Effect_Get;

    /// <summary>
    /// The record last accepted by Reset; it is replaced only when its index is found in Configs,
    /// and the reply handler changes this same object.
    /// </summary>
    Protocol.AchievementInfo info_ = null;
    private System.Action afterDoResp = null;
    #endregion

    #region Member methods

    void OnDestroy()
    {
        // Removes the handler from the static event so a destroyed cell is no longer called when
        // replies arrive.
        EventSystem.AchievementDoResp -= EventSystem_DoResp;
    }

    void Start()
    {
        EventSystem.AchievementDoResp += EventSystem_DoResp;
    }

    /// <summary>
    /// 重置成就格子，使之变成info参数代表的样式
    /// </summary>
    /// <param name="info">需要把本格子重置成的数据样式</param>
    /// <param name="afterDoResp">领取奖励回复后执行的回调</param>
    internal void Reset(Protocol.AchievementInfo info, System.Action afterDoResp)
    {
        Effect_canGet.setActive(false);

        this.afterDoResp = afterDoResp;
        // Old click handlers are cleared before the config lookup, so a cell reset with an unknown
        // index has no handlers from its previous record, though its labels keep their old text.
        UIEventListener.Get(BtnMissionFinish.gameObject).onClick = null;
        UIEventListener.Get(BtnMissionLink).onClick = null;
        int idx = info.GetAchievementIdx();
        if (Configs.ContainsKey(idx))
        {
            info_ = info;
            Protocol.t_conf_achievement conf = Configs[idx];
            LabelName.text = conf.GetAchievement_name();
            LabelDesc.text = conf.GetAchievement_desc();

            int type = conf.GetItem_type();
            string iconname = string.Empty;
            // The ring object is hidden by default and shown only for garage rewards.
            Quan.SetActive(false);
            switch (type)
            {
                case TYPE.ITEM_TYPE_MONEY://金币
                    iconname = "qian";
                    Icon.atlas = atlas_icons;
                    break;
                case TYPE.ITEM_TYPE_DIAMOND://钻石
                    iconname = "xin";
                    Icon.atlas = atlas_icons;
                    break;
                case TYPE.ITEM_TYPE_BADGE://徽章
                    iconname = "zhuans";
                    Icon.atlas = atlas_icons;
                    break;
                case TYPE.ITEM_TYPE_CAR://赛车
                    // If the item is not found, iconname stays empty and the sprite name is
                    // cleared.
                    Item kart = ItemManager.Instance.GetItemById(conf.GetItem_idx());
                    if (kart != null)
                    {
                        iconname = kart.asset;
                    }
                    Icon.atlas = atlas_karts;
                    break;
                case TYPE.ITEM_TYPE_GARAGE:
                    Quan.SetActive(true);
                    Item open = ItemManager.Instance.GetItemById(conf.GetItem_idx());
                    if (open != null)
                    {
                        iconname = open.asset;
                    }
                    Icon.atlas = atlas_karts;
                    break;
            }
            Icon.spriteName = iconname;
            IconNum.text = conf.GetItem_num().ToString();
            LabelProgress.text = info.GetSchedule() + "/" + conf.GetAchievement_cond_num();
            ProgressBar.gameObject.SetActive(info.GetSchedule() > 0);
            // The divisor is at least 1, so a goal of 0 does not divide by zero. For example,
            // schedule 3 of 10 gives 0.3 and a bar 78 wide; schedule 15 of 10 is capped at 1,
            // which gives the full 260.
            float length = (float)info.GetSchedule() / Mathf.Max(1f, (float)conf.GetAchievement_cond_num());
            if (length > 1f)
            {
                length = 1f;
            }
            ProgressBar.width = (int)(260 * (length));
            // The button is clickable once the goal is reached and visible only while the award
            // status is 0, meaning unclaimed; the glow shows only when both hold.
            BtnMissionFinish.isEnabled = info.GetSchedule() >= conf.GetAchievement_cond_num();
            BtnMissionFinish.gameObject.SetActive(info.GetAwardStatus() == 0);
            if (BtnMissionFinish.gameObject.activeSelf && BtnMissionFinish.isEnabled)
            {
                Effect_canGet.setActive(true);
            }
            // idx and conf are captured for this Reset; the handlers are replaced on the next
            // call.
            UIEventListener.Get(BtnMissionFinish.gameObject).onClick = delegate(GameObject go) { ClickBtnMissionFinish(idx); };
            UIEventListener.Get(BtnMissionLink).onClick = delegate(GameObject go) { ClickBtnMissionLink(conf); };
        }
    }

    /// <summary>
    /// 完成成就请求回复后，本格物体会执行这个方法
    /// </summary>
    private void EventSystem_DoResp(Protocol.AchievementDoRep rep)
    {
        // All cells receive every reply, so this ignores cells with no record, records already
        // claimed, and replies for other achievements.
        if (info_ == null || info_.GetAwardStatus() != 0 || info_.GetAchievementIdx() != rep.GetAchievementIdx())
        {
            return;
        }
        EventSystem.RaiseNetLoadingHandle(false);
        BtnMissionFinish.gameObject.SetActive(false);
        // Setting status 1 on the shared record makes a later Reset hide the button, and the guard
        // above then rejects a repeated reply.
        info_.SetAwardStatus(1);
        int idx = info_.GetAchievementIdx();
        if (Configs.ContainsKey(idx))
        {
            Protocol.t_conf_achievement conf = Configs[idx];
            LabelName.text = conf.GetAchievement_name();
            LabelDesc.text = conf.GetAchievement_desc();

            int type = conf.GetItem_type();
            string iconname = string.Empty;
            Quan.SetActive(false);
            switch (type)
            {
                case TYPE.ITEM_TYPE_BADGE://徽章
                    iconname = "zhuans";
                    //统计
                    TalkingDataCustomEvent.OnReward(conf.GetItem_num(), "Achievement");
                    break;
                case TYPE.ITEM_TYPE_CAR://赛车
                    Item kart = ItemManager.Instance.GetItemById(conf.GetItem_idx());
                    if (kart != null)
                    {
                        iconname = kart.asset;
                    }
                    Icon.atlas = atlas_karts;
                    //统计
                    if (kart != null && kart.item_type == 1)
                    {
                        TalkingDataCustomEvent.onGetCar("Achievement", kart);
                        ItemManager.haveNewCar = true;
                    }
                    break;
                case TYPE.ITEM_TYPE_GARAGE:
                    Quan.SetActive(true);
                    Item garage = ItemManager.Instance.GetItemById(conf.GetItem_idx());
                    if (garage != null)
                    {
                        iconname = garage.asset;
                    }
                    Icon.atlas = atlas_karts;
                    //统计
                    if (garage != null && garage.item_type == 1)
                    {
                        TalkingDataCustomEvent.onGetCar("Achievement",garage);
                        ItemManager.haveNewCar = true;
                    }
                    else if (garage != null && garage.item_type == 18)
                    {
                        KartPacketRequest.RushGetGarage();
                    }
                    break;
                case 18:
                    if (ItemManager.Instance.GetItemById(conf.GetItem_idx()).item_type == 18)
                    {
                        KartPacketRequest.RushGetGarage();
                    }
                    break;
            }
        }

        // The award is applied and the tip shown even when the index has no config entry.
        LottoAwardInfo award_info = rep.GetAchievementAwardInfo();
        KartOptions.Instance.SetAward(award_info);
        EventSystem.RaiseRefreshTop();

        string str = AssetSysTextManager.Inst.GetText("COLLECT_SUCCESS");
        MessageBoxManager.Instance.ShowMessage(str, POPUP_MSG_TYPE.Tip);

        if (afterDoResp != null)
        {
            afterDoResp();
        }
    }
    void ClickBtnMissionFinish(int missionIdx)
    {
        // Loading is turned on here and turned off in the reply handler of the matching cell.
        Effect_Get.setActive(true);
        EventSystem.RaiseNetLoadingHandle(true);
        KartPacketRequest.AchievementDoRequest(missionIdx.ToString());
    }
    void ClickBtnMissionLink(Protocol.t_conf_achievement conf)
    {
    }
    #endregion
}
