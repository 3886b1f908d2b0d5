/*
 * Shows one mission: looks up its static config by mission index, then fills the name,
 * description, reward icon, reward count and progress, and shows the claim button, unfinished
 * label or finished sprite. A claim sends a request under a loading indicator. Each cell listens
 * to MissionDoResp from Start until OnDestroy, and only the cell whose unclaimed mission matches
 * the response handles it: it logs analytics, marks the mission claimed, applies the award and
 * calls the callback given to Reset.
 */
using System;
using System.Collections.Generic;
using Protocol;
using UnityEngine;
using Core;
public class MissionPanelCell : MonoBehaviour {

	[SerializeField] UISprite Icon;
    [SerializeField] UILabel IconNum;
    [SerializeField] UISprite ProgressBar;
    [SerializeField] UILabel LabelProgress;
    [SerializeField] UILabel LabelName;
    [SerializeField] UILabel LabelDesc;
    [SerializeField] GameObject LabelUnfinished;
    [SerializeField] GameObject SpriteFinished;
    [SerializeField] UIButton BtnMissionFinish;
    [SerializeField] UIButton BtnMissionLink;

       

    MissionInfo mission;

    Action afterDoResp;

    /// <summary>
    /// Static config table keyed by mission index. It must be set before Reset or the panel's sort,
    /// or ContainsKey throws on null.
    /// </summary>
    public static Dictionary<int, t_conf_mission> Configs { get; set; }

    /// <summary>
    /// Turns on the loading indicator, which the matching response turns off.
    /// </summary>
    void ClickBtnMissionFinish(int missionIdx)
    {
        Core.EventSystem.RaiseNetLoadingHandle(true);
        KartPacketRequest.MissionDoRequest(missionIdx.ToString());
    }

    void ClickBtnMissionLink(t_conf_mission conf)
    {
    }

    void EventSystem_MissionDoResp(MissionDoRep resp)
    {
        // All cells receive every response, so this check lets only the matching unclaimed cell
        // act. A repeat response is ignored once status is 1.
        if (mission != null && mission.GetAwardStatus() == 0 &&
            mission.GetMissionIdx() == resp.GetMissionIdx())
        {
            #region TalkingData
            int missIdx = mission.GetMissionIdx();


            if (Configs.ContainsKey(missIdx))
            {
                t_conf_mission conf=Configs[missIdx];
                int itemType = conf.GetItem_type();
                // Item types 1, 2 and 3 map to separate analytics events keyed "Mission_" plus the
                // index. Other types log nothing.
                switch (itemType)
                {
                    case 1: TalkingDataCustomEvent.onGetGold("Mission_" + mission.GetMissionIdx(),conf.GetItem_num()); break;
                    case 2: TalkingDataCustomEvent.onGetOil("Mission_" + mission.GetMissionIdx(),conf.GetItem_num()); break;
                    case 3: TalkingDataCustomEvent.OnReward(conf.GetItem_num(),"Mission_"+mission.GetMissionIdx()); break;
                }              
            }
            #endregion
            BtnMissionFinish.gameObject.SetActive(false);
            SpriteFinished.SetActive(true);

            // Updated locally so the panel's re-sort moves this mission after the unclaimed ones.
            mission.SetAwardStatus(1);

            LottoAwardInfo info = resp.GetMissionAwardInfo();
            KartOptions.Instance.SetAward(info);
            Core.EventSystem.RaiseRefreshTop();

            Core.EventSystem.RaiseNetLoadingHandle(false);

            string str = AssetSysTextManager.Inst.GetText("COLLECT_SUCCESS");//领取成功!
            MessageBoxManager.Instance.ShowMessage(str, POPUP_MSG_TYPE.Tip, 0, null, null);


            // The panel passes DoLayout here, so the whole list is rebuilt.
            if (afterDoResp != null)
            {
                afterDoResp();
            }
        }
    }

    void OnDestroy()
    {
        Core.EventSystem.MissionDoResp -= EventSystem_MissionDoResp;
    }

    /// <summary>
    /// Clears the old click handlers first. If the index has no config, the cell keeps its previous
    /// mission and labels but has no buttons.
    /// </summary>
    internal void Reset(MissionInfo info, Action afterDoResp)
    {
        this.afterDoResp = afterDoResp;
        UIEventListener.Get(BtnMissionFinish.gameObject).onClick = null;
        UIEventListener.Get(BtnMissionLink.gameObject).onClick = null;

        int idx = info.GetMissionIdx();

        if (MissionPanelCell.Configs.ContainsKey(idx))
        {
            mission = info;
            t_conf_mission conf = MissionPanelCell.Configs[idx];
            LabelName.text = conf.GetMission_name();

            if (conf.GetMission_type() != 8)
            {
                LabelDesc.text = conf.GetMission_desc();
            }
            else
            {
                // Type 8 descriptions hold two parts split by '|'. The first is a format string
                // for the days left and the second is for no time left.
                string[] desc = conf.GetMission_desc().Split('|');

                // MissionPanel.resp must be non-null here.
                int leftTime = MissionPanel.resp.GetMonthCardLeftTime();
                // Seconds to whole days: 200000 gives 2, shown as "2". 50000 gives 0, shown as
                // "<1".
                int span = leftTime / 86400;
                if (leftTime <= 0)
                {
                    if (desc.Length > 1)
                    {
                        LabelDesc.text = desc[1];
                    }
                    else
                    {
                        LabelDesc.text = string.Empty;
                    }
                }
                else if (span >= 1)
                {
                    if (desc.Length > 0)
                    {
                        LabelDesc.text = string.Format(desc[0], span.ToString());
                    }
                    else
                    {
                        LabelDesc.text = string.Empty;
                    }
                }
                else
                {
                    if (desc.Length > 0)
                    {
                        LabelDesc.text = string.Format(desc[0], "<1");
                    }
                    else
                    {
                        LabelDesc.text = string.Empty;
                    }
                }
            }

            int type = conf.GetItem_type();
            string icon = string.Empty;
            // Unknown item types leave the sprite name empty.
            switch (type)
            {
                case 1: icon = "qian"; break;
                case 2: icon = "xin"; break;
                case 3: icon = "zhuans"; break;
            }
            Icon.spriteName = icon;
            IconNum.text = conf.GetItem_num().ToString();

            // Claiming is enabled only when progress exactly equals the goal, such as 5/5.
            BtnMissionFinish.isEnabled = info.GetSchedule() == conf.GetMission_cond_num();

            LabelProgress.text = info.GetSchedule() + "/" + conf.GetMission_cond_num();
            ProgressBar.gameObject.SetActive(info.GetSchedule() > 0);
            // The bar scales to 260 at the goal, so 3/10 gives 78. Max(1f, ...) avoids dividing by
            // zero.
            ProgressBar.width = (int)(260f * info.GetSchedule() / Mathf.Max(1f, conf.GetMission_cond_num()));

            // Only one of the button, unfinished label or finished sprite shows: unclaimed and
            // complete, unclaimed and incomplete, or claimed.
            BtnMissionFinish.gameObject.SetActive((info.GetAwardStatus() == 0) && (info.GetSchedule() == conf.GetMission_cond_num()));
            LabelUnfinished.SetActive(info.GetAwardStatus() == 0 && (info.GetSchedule() != conf.GetMission_cond_num()));
            SpriteFinished.SetActive(info.GetAwardStatus() != 0);

            UIEventListener.Get(BtnMissionFinish.gameObject).onClick = delegate { ClickBtnMissionFinish(idx); };
            UIEventListener.Get(BtnMissionLink.gameObject).onClick = delegate { ClickBtnMissionLink(conf); };
        }

    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDestroy ties the listener to the cell's lifetime.
    /// </summary>
    void Start()
    {
        Core.EventSystem.MissionDoResp += EventSystem_MissionDoResp;
    }
    
}
