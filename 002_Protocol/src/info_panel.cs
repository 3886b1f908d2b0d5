/*
 * Drives the pre-race panel for a single-player map checkpoint. When enabled it reads the current
 * checkpoint from pve_map_config and fills stars, rewards, opponent or teammate cards and a
 * world-record request, and it subscribes to EventSystem events that OnDisable removes again.
 * Start wires the start, confirm and close buttons and builds the purchasable match-item grid
 * once. Pressing start checks oil against the checkpoint cost and sends a race request; the server
 * reply arrives through the pveStart event in start_game, which stores the new oil, sets up the
 * track and switches scene. Tutorial prompts are chained through timed Invoke calls and the
 * callbacks passed to RaiseShowNewerTutor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core;
using Protocol;

public class info_panel : MonoBehaviour
{
    /// <summary>
    /// One entry per star slot. refresh hides the child "Sprite" on the first haved_stars entries
    /// and shows it on the rest.
    /// </summary>
    public UISprite[] stars;
    public UIButton start;
    public GameObject startAnimation;
    public UILabel descript_label;

    public GameObject m_NormalItemObj;          // 一般买道具
    public GameObject m_RandItemObj1;           // 一次买一组（多个道具）
    public GameObject m_RandItemObj2;           // 一次买一组（多个道具）
    public UIGrid m_MatchItemGrid;              // 初始化

    public UISprite close;
    public KartDetail detail1;
    public KartDetailSmall detail2;
    public KartDetailSmall detail3;
    /// <summary>
    /// refresh reads indexes 0 to 2, so this array needs at least three sprites.
    /// </summary>
    public UISprite[] rewards_icons;
    public UILabel cost_oil;
    
    public ChooseCar chooseCar;
    public ChoosePartner choosePartner;
    
    public UILabel name;
    public UILabel playedTimes;
    public UILabel infoLabel;
    public UILabel infoRuleLabel;
    
    public UIAtlas kart_atlas_1;
    public UIAtlas kart_parts_icon_atlas;
    public UIAtlas item_atlas;
    
    /// <summary>
    /// vsCar1 holds the opponent layout for match types 1, 3, 4 and 5, vsCar2 the team layout for
    /// type 2, and vsCar3 appears only when a checkpoint has no AI opponents at all.
    /// </summary>
    public GameObject vsCar1;
    public GameObject vsCar2;
    public GameObject vsCar3;
    
    /// <summary>
    /// teamplayer1 shows the player's own kart and teamplayer2 the partner, whose card opens
    /// choosePartner when clicked. teamplayer3 and teamplayer4 show AI karts 2 and 3.
    /// </summary>
    public KartDetailSmall teamplayer1;
    public KartDetailSmall teamplayer2;
    public KartDetailSmall teamplayer3;
    public KartDetailSmall teamplayer4;
    
    /// <summary>
    /// Static flag read and cleared by closePanel. When it is set, closing the panel swaps the map
    /// window for the carport window.
    /// </summary>
    public static bool isBacktoCarport=false;

    public GameObject starGroupObj;

    public GameObject buyitemObj;
    public GameObject heartObj;

    public GameObject messageBox;
    public GameObject messageOkBtn;
    public GameObject messageCancelBtn;
    public UILabel message;

    /// <summary>
    /// Filled once by ShowMatchItems; confirmItem scans it for selected entries.
    /// </summary>
    private List<MatchItem> m_MatchItemList = new List<MatchItem>();

    public UIEffectController Effect_startBtn;

    //world time
    public UILabel worldnamelb;
    public UILabel worldtimelb;
    public UILabel mytimelb;

    /// <summary>
    /// Checkpoint last drawn by refresh. Its id is sent in the race request and its ai data goes to
    /// InitTrackParam, so refresh must have run before start is pressed.
    /// </summary>
    check_point check_point_data;
    /// <summary>
    /// Partner last chosen, set from a partner-list reply or a selection event. It is static, so it
    /// outlives this panel instance.
    /// </summary>
    public static FriendInfo firendInfo = null;

    /// <summary>
    /// Step counter advanced by newTutorToPointShow. The value set by gotoNewerTutorlastPoint
    /// instead routes that callback to the partner card.
    /// </summary>
    int firstNewTutorNum;
    /// <summary>
    /// Oil cost of the shown checkpoint, copied from cost_oil in refresh and compared with the
    /// current oil before a request is sent.
    /// </summary>
    int needheartNum;

    bool isStarted = false;

    /// <summary>
    /// Marks the next race as a normal, non-friend PVE game before the scene change from the main
    /// menu to the game track is requested. The coroutine yields nothing, so it finishes in the
    /// frame it starts.
    /// </summary>
    IEnumerator ChangeScene()
    {
        KartManager.Instance.parameter_.gameType_ = GameType.PVE;
        KartManager.Instance.parameter_.IsFriendPve = false;
        Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
        yield break;
    }

    /// <summary>
    /// Only the three step codes that gotoNewerTutorlastPoint can raise are marked done and closed
    /// here. Any other step stays open, including the one gotoNewerTutorPoint raises.
    /// </summary>
    private void closeNewerTuror()
    {
        if (NewerTurorMonitor.getCurShowState().Equals("1032"))
        {
            NewerTurorMonitor.toSaveStateDone("1032");
            EventSystem.closeCurNewerTutor();
        }
        else if (NewerTurorMonitor.getCurShowState().Equals("1034"))
        {
            NewerTurorMonitor.toSaveStateDone("1034");
            EventSystem.closeCurNewerTutor();
        }
        else if (NewerTurorMonitor.getCurShowState().Equals("1035"))
        {
            NewerTurorMonitor.toSaveStateDone("1035");
            EventSystem.closeCurNewerTutor();
        }
    }

    /// <summary>
    /// Close button handler. Hiding the panel runs OnDisable, which drops the event subscriptions.
    /// The carport swap happens only when isBacktoCarport was set, and the flag is reset so it
    /// applies to one close only.
    /// </summary>
    private void closePanel(GameObject obj)
    {
        closeNewerTuror();
        this.gameObject.SetActive(false);
        pve_map.isBackformGame = false;

        if (isBacktoCarport)
        {
            EventSystem.RaiseWindowVisible(UISTATE.PVE_MAP, false);
            EventSystem.RaiseWindowVisible(UISTATE.CART_PORT, true);
            isBacktoCarport = false;
        }
    }

    /// <summary>
    /// Shared click handler for the start button and chooseCar's ok button. It collects the product
    /// ids of selected match items, then shows the loading indicator and tries to send the race
    /// request; on success the cost label floats upward as feedback.
    /// </summary>
    private void confirmItem(GameObject obj)
    {
        closeNewerTuror();

        List<int> items = new List<int>();
        for (int i=0; i < m_MatchItemList.Count; i++)
        {
            if (m_MatchItemList[i].IsSelected())
            {
                items.Add(m_MatchItemList[i].GetProductId());
            }
        }
        // The loading indicator is switched off in start_game. If send_start_game_req returns
        // false, no request goes out, so it is switched off here instead.
        EventSystem.RaiseNetLoadingHandle(true);
        if (send_start_game_req())
        {
            showStartAnimation(startAnimation);
        }
        else
        {
            EventSystem.RaiseNetLoadingHandle(false);
        }

    }

    /// <summary>
    /// 获取到Partner信息后的响应函数
    /// </summary>
    /// <param name="resp"></param>
    void EventSystem_PveGetPartners(GetPartnerListRep resp)
    {
        // Takes the first recommended user as the default partner, so the reply must hold at least
        // one entry. The partner's kart is shown on teamplayer2, its key becomes
        // PveManager.PartnerId, the reply is forwarded to choosePartner, and start is enabled.
        firendInfo = resp.GetRecommendUser()[0];
        Item item = ItemManager.Instance.GetItemById(firendInfo.GetKartItemIdx());
        teamplayer2.Init(null, item.item_name, item.attri_desc, item.m_Rank, item.asset,firendInfo.GetKartStar(), item.idx, 0, 0);
        PveManager.Instance.PartnerId = firendInfo.GetKey();
        choosePartner.EventSystem_PveGetPartners(resp);
        setStartButtonEnable(true);
    }

    /// <summary>
    /// /地图赛按钮是否可用
    /// </summary>
    /// <param name="isEnable"></param>
    private void setStartButtonEnable(bool isEnable)
    {
        // The start button's glow effect follows its enabled state. The method does nothing when
        // start is not assigned, and it is also reachable through EventSystem.setStartButtonEnable
        // while the panel is enabled.
        if (start!=null)
        {
            start.isEnabled = isEnable;
            if (isEnable)
            {
                Effect_startBtn.setActive(true);
            }
            else
            {
                Effect_startBtn.setActive(false);
            }
        }
      
    }
  
    /// <summary>
    /// Any difficulty other than NORMAL and DIFFICULTY falls through to the MISSION_DIFF_LIMIT
    /// text. The result is used only for the event label built in send_start_game_req.
    /// </summary>
    string GetDiffcult(PVE_DIFFICULTY diff)
    {
        if (diff == PVE_DIFFICULTY.NORMAL)
        {
            return (AssetSysTextManager.Inst.GetText("MISSION_DIFF_NORMAL"));
        }
        if (diff == PVE_DIFFICULTY.DIFFICULTY)
        {
            return (AssetSysTextManager.Inst.GetText("MISSION_DIFF_DIFFICULTY"));

        }
        return (AssetSysTextManager.Inst.GetText("MISSION_DIFF_LIMIT"));
    }

	
    /// <summary>
    /// Runs 0.2 s after refresh and acts only on map 1. It finds the boundary between unlocked and
    /// locked normal points on the first listed map and raises a step only when the current
    /// checkpoint is the last unlocked one. Example: points 0 to 2 unlocked, point 3 locked and
    /// current checkpoint 2 raise step "1035".
    /// </summary>
    private void gotoNewerTutorlastPoint()
	{
		pve_map_data theyMap = pve_map_config.Instance.get_map_list()[0];
		pve_map_data curMap = pve_map_config.Instance.current_map;

		if (curMap.map_id == 1)
		{
			// The branches are tested in order, so only the first matching boundary counts; point
			// 5 is considered only when none of the earlier boundaries match.
			if (theyMap.normal_points[1].islock == false &&
				theyMap.normal_points[2].islock == true &&
				theyMap.pve_difficulty == PVE_DIFFICULTY.NORMAL)
			{
				if (curMap.current_check_point == 1)
				{
					EventSystem.RaiseShowNewerTutor("1034");
				}
			}
			else if (theyMap.normal_points[2].islock == false &&
				theyMap.normal_points[3].islock == true &&
				theyMap.pve_difficulty == PVE_DIFFICULTY.NORMAL)
			{
				if (curMap.current_check_point == 2)
				{
					EventSystem.RaiseShowNewerTutor("1035");
				}
			}
			else if (theyMap.normal_points[3].islock == false && 
				theyMap.normal_points[4].islock == true &&
				theyMap.pve_difficulty == PVE_DIFFICULTY.NORMAL)
			{
				if (curMap.current_check_point == 3)
				{
					EventSystem.RaiseShowNewerTutor("1032");
				}
			}
			else if(theyMap.normal_points[5].islock == false && 
				theyMap.pve_difficulty==PVE_DIFFICULTY.NORMAL &&
				theyMap.normal_points[5].match_type == 2)
			{

				// This last step also requires point 5 to be a team race (match_type 2). It passes
				// newTutorToPointShow as a callback and stores the step number so that callback
				// moves on to the partner card.
				if (curMap.current_check_point == 5)
				{
					EventSystem.RaiseShowNewerTutor("1025", null, newTutorToPointShow);
					firstNewTutorNum = 1025;
				}
			}
		}
	}

	/// <summary>
	/// 地图赛新手引导
	/// </summary>
    private bool gotoNewerTutorPoint()
    {
        // Invoked 0.1 s after refresh, so the panel may have been hidden in between; in that case
        // nothing is shown.
        if (!(this.gameObject.activeSelf))
        {
            return false;
        }
        bool isnewer = false;
        pve_map_data thaty = pve_map_config.Instance.get_map_list()[0];
        pve_map_data curMap = pve_map_config.Instance.current_map;

        // Applies only while point 0 is unlocked and point 1 locked on the first map at normal
        // difficulty. It highlights the start button and star group and seeds firstNewTutorNum, so
        // later newTutorToPointShow calls count on from it.
        if ((thaty.normal_points[0].islock == false &&
            thaty.normal_points[1].islock == true) &&
            thaty.pve_difficulty == PVE_DIFFICULTY.NORMAL)
        {
            firstNewTutorNum = 1004;
            GameObject[] objarr = new GameObject[] { start.gameObject,starGroupObj};

            EventSystem.RaiseShowNewerTutor(firstNewTutorNum.ToString(), null, false, objarr);
            isnewer = true;
        }

        return isnewer;
    }

    void newerTutorShowOpen()
    {
        EventSystem.RaiseShowNewerTutor("1029", start.gameObject);
    }

    /// <summary>
    /// Public entry that raises step "1029" on the start button after 0.3 s. Invoke looks the
    /// method up by its name string, so renaming newerTutorShowOpen breaks this call without a
    /// compile error.
    /// </summary>
    public void NewerTutorshowOpen()
    {
        Invoke("newerTutorShowOpen", 0.3f);
    }

    /// <summary>
    /// Callback passed along with each step so every dismissal advances the chain. Starting from
    /// 1004, the chain shows 1005 and then 1006 on buyitemObj, then 1007 on heartObj. At 1007 it
    /// shows 1008 on the start button with no callback, which ends the chain. From 1025 it shows
    /// 1026 on the partner card.
    /// </summary>
    private void newTutorToPointShow(GameObject go)
    {
        if (firstNewTutorNum < 1007)
        {
            firstNewTutorNum = firstNewTutorNum + 1;
            if (firstNewTutorNum == 1005 || firstNewTutorNum == 1006)
            {
                EventSystem.RaiseShowNewerTutor(firstNewTutorNum.ToString(),
                buyitemObj, newTutorToPointShow, true);
            }
            else
            {
                EventSystem.RaiseShowNewerTutor(firstNewTutorNum.ToString(),
                heartObj, newTutorToPointShow, true);
            }
        }
        else if (firstNewTutorNum == 1007)
        {
            EventSystem.RaiseShowNewerTutor("1008", start.gameObject);
        }
        else if (firstNewTutorNum == 1025) 
        {
            EventSystem.RaiseShowNewerTutor("1026", teamplayer2.gameObject);
        }
    }

    /// <summary>
    /// Undoes each subscription made in OnEnable, so a hidden panel no longer reacts to race
    /// replies, refresh or ranking events. It also hides the partner chooser.
    /// </summary>
    void OnDisable()
    {
        EventSystem.RefreshPVEMatchItem -= RefreshPVEItem;
        EventSystem.refreshPVECheckInfoPanel -= refresh;
        EventSystem.pveStart -= start_game;
        EventSystem.setStartButtonEnable -= setStartButtonEnable;

        choosePartner.gameObject.SetActive(false);
        EventSystem.pveSelectPartners -= OnPveSelectPartners;
        EventSystem.setRushPveMapRankInfo -= updateWorldTime;
    }

    /// <summary>
    /// Formats a millisecond count as mm:ss:mmm by removing each unit with integer division; the
    /// larger unit taken off first is not shown. Example: 83456 gives 1 minute, 23 seconds and 456
    /// ms, shown as "01:23:456". 5007 gives "00:05:007" because milliseconds get one zero below 100
    /// and another below 10.
    /// </summary>
    string miaototime(int tm)
    {
        int hourmis = 1000 * 60 * 24;
        int minuteMis = 1000 * 60;
        int sec = 1000;

        int tmph = (int)(tm / hourmis);
        int tmpminus = (int)((tm - tmph * hourmis) / minuteMis);
        int tmpsec = (int)((tm - tmph * hourmis - tmpminus * minuteMis) / sec);
        int tmpmis = (int)(tm - tmph * hourmis - tmpminus * minuteMis - tmpsec * sec);

        return (tmpminus < 10 ? "0" : "") + tmpminus + ":" +
            (tmpsec < 10 ? "0" : "") + tmpsec + ":" +
            (tmpmis < 10 ? "0" : "") + (tmpmis < 100 ? "0" : "") + tmpmis;
    }

    /// <summary>
    /// Handler for the ranking reply requested in refresh. A world time of zero or less means no
    /// record, so the name is cleared and HAVENT_NOTE is shown; the player's own time follows the
    /// same rule. The float world time is truncated to whole milliseconds.
    /// </summary>
    void updateWorldTime(string wname, float wtime, int mtime)
    {
        if (wtime <= 0f)
        {
            worldnamelb.text = string.Empty;
            worldtimelb.text = AssetSysTextManager.Inst.GetText("HAVENT_NOTE");
        }
        else
        {
            worldnamelb.text = wname;
            worldtimelb.text = miaototime((int)wtime);
        }

        if (mtime <= 0)
        {
            mytimelb.text = AssetSysTextManager.Inst.GetText("HAVENT_NOTE");
        }
        else
        {
            mytimelb.text = miaototime(mtime);
        }
    }

    /// <summary>
    /// If the current map is locked the panel hides itself at once and subscribes to nothing.
    /// Otherwise it clears the partner, hides the message box, car chooser and item template,
    /// subscribes its handlers, and redraws the current checkpoint when its index is inside
    /// current_points.
    /// </summary>
    void OnEnable()
    {
        pve_map_data map = pve_map_config.Instance.current_map;
        if (!map.unlocked)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            PveManager.Instance.PartnerId = 0;
            this.messageBox.SetActive(false);
            this.chooseCar.gameObject.SetActive(false);
            // m_NormalItemObj is the template that ShowMatchItems clones. The clones are activated
            // one by one, so hiding the template leaves them visible.
            this.m_NormalItemObj.SetActive(false);

            EventSystem.RefreshPVEMatchItem += RefreshPVEItem;
            EventSystem.refreshPVECheckInfoPanel += refresh;
            EventSystem.setStartButtonEnable += setStartButtonEnable;
            EventSystem.pveStart += start_game;

            // This subscription comes before refresh sends RushMapRank, so updateWorldTime is
            // already registered when the ranking reply is raised.
            EventSystem.setRushPveMapRankInfo += updateWorldTime;
            if (map != null)
            {
                if (map.current_points.Count > map.current_check_point)
                {
                    check_point data = map.current_points[map.current_check_point];
                    this.refresh(data);
                }
                PveManager.Instance.PartnerId = 0;
            }
            EventSystem.pveSelectPartners += OnPveSelectPartners;

            PveManager.Instance.PartnerId = 0;
            // 商店购买了能量，回来要立即打开商城
            if (PveMapSelecter.BUYPOWER)
            {
                // The flag is cleared before the shop request, so the shop opens only once per
                // return from a purchase.
                PveMapSelecter.BUYPOWER = false;
                RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                Logic_Manager.Instance.showNetLoading(true);
                KartPacketRequest.RushGetShop();
            }
        }

    }

    /// 选择搭档后刷新队友信息
    void OnPveSelectPartners(FriendInfo info)
    {
        // Does the same teamplayer2 update as EventSystem_PveGetPartners, but for the partner the
        // player picked, and it leaves the start button as it was.
        firendInfo = info;
        Item item = ItemManager.Instance.GetItemById(info.GetKartItemIdx());
        teamplayer2.Init(null, item.item_name, item.attri_desc, item.m_Rank, item.asset,info.GetKartStar(), item.idx, 0, 0);
        PveManager.Instance.PartnerId = info.GetKey();
    }

	
	private void refresh(check_point data)
    {
        //设置世界纪录
        worldtimelb.text = AssetSysTextManager.Inst.GetText("RUSHING");
        // The "RUSHING" placeholder and the empty labels stay until the RushMapRank reply reaches
        // updateWorldTime.
        worldnamelb.text = string.Empty;
        mytimelb.text = string.Empty;
        KartPacketRequest.RushMapRank(data.id);


        check_point_data = data;
        cost_oil.text = data.cost_oil.ToString();
        needheartNum = data.cost_oil;
        // Example: with haved_stars 2 and three slots, slots 0 and 1 hide their "Sprite" child and
        // slot 2 shows it. haved_stars must not exceed stars.Length.
        for (int i = 0; i < data.haved_stars; ++i)
        {
            stars[i].transform.FindChild("Sprite").gameObject.SetActive(false);
        }
        for (int i = data.haved_stars; i < stars.Length; ++i)
        {
            stars[i].transform.FindChild("Sprite").gameObject.SetActive(true);
        }
        descript_label.text = data.description;
        set_reward_icon(rewards_icons[0], data.reward_icon1);
        set_reward_icon(rewards_icons[1], data.reward_icon2);
        set_reward_icon(rewards_icons[2], data.reward_icon3);
        name.text = data.pveName;

        // VIP players get extra plays from KartVipConfig for their level; VIP level 0 adds
        // nothing.
        int incrementNum = 0;
        if (KartOptions.Instance.VipLevel > 0)
        {
            incrementNum = KartVipConfig.Instance.GetLevelDetail(KartOptions.Instance.VipLevel).GetPve_sweep_count_add_count();
        }

        // A max_played_times of 0 means no limit. Example: with a limit of 5 and a VIP bonus of 2,
        // 7 used plays disable start while 6 leave it enabled. The tutorial checks are scheduled
        // only when start is enabled.
        if (data.max_played_times != 0 && data.used_played_times >= data.max_played_times + incrementNum)
        {
            setStartButtonEnable(false);
        }
        else
        {
            setStartButtonEnable(true);
            // Both checks are invoked by their name strings with staggered delays, so the
            // first-point check runs before the later-point check.
            Invoke("gotoNewerTutorPoint", 0.1f);
			Invoke("gotoNewerTutorlastPoint", 0.2f);
        }

        // Unknown ids give null items. Match types 1, 3, 4 and 5 hide the empty cards and show
        // vsCar3 when all three are null. The team layout uses all three AI items and the player's
        // kart without null checks, so team checkpoints need three valid AI ids.
        Item ai1 = ItemManager.Instance.GetItemById((int)data.Ai1_id);
        Item ai2 = ItemManager.Instance.GetItemById((int)data.Ai2_id);
        Item ai3 = ItemManager.Instance.GetItemById((int)data.Ai3_id);
        
        // vsCar3 is hidden before each layout, so it appears only in the no-opponent case.
        vsCar3.SetActive(false);
        switch (data.match_type)
        {
            case 1:
                
                infoLabel.text = AssetSysTextManager.Inst.GetText("PVE_NORMAL");
                // Normal races take the rule text from the checkpoint's own condition; the other
                // types use fixed localized rule texts.
                infoRuleLabel.text = data.conditions_1.description;
                vsCar1.SetActive(true);
                vsCar2.SetActive(false);
                if (ai1 != null)
                {
                    detail1.Init(null,ai1.item_name, ai1.attri_desc, ai1.m_Rank, ai1.asset, data.Ai1_star_level, 0, ai1.idx, 0, 0,false);
                }

                if (ai2 != null)
                {
                    detail2.Init(null,ai2.item_name, ai2.attri_desc, ai2.m_Rank, ai2.asset, data.Ai2_star_level,ai2.idx, 0, 0);
                    detail2.gameObject.SetActive(true);
                    
                }
                else {
                    detail2.gameObject.SetActive(false);
                }

                if (ai3 != null)
                {
                    detail3.Init(null,ai3.item_name, ai3.attri_desc, ai3.m_Rank, ai3.asset, data.Ai3_star_level, ai3.idx, 0, 0);
                    detail3.gameObject.SetActive(true);
                    
                }
                else {
                    detail3.gameObject.SetActive(false);
                }
                
                    if (ai1 == null && ai2 == null && ai3 == null)
                    {
                        vsCar1.SetActive(false);
                        vsCar3.SetActive(true);
                    }
                break;
            case 2:
                
                infoLabel.text = AssetSysTextManager.Inst.GetText("PVE_TEAM");
                infoRuleLabel.text = AssetSysTextManager.Inst.GetText("PVE_TEAM_RULE");
                vsCar1.SetActive(false);
                vsCar2.SetActive(true);
                // The player's equipped kart is looked up by its uid in the garage. teamplayer2
                // shows AI 1 until a partner reply or selection overwrites it.
                RushItemInfo kart = GarageManager.Instance.GetRushItemByUid(KartOptions.Instance.KartBody);
                Item kartitem = ItemManager.Instance.GetItemById(kart.iItemId);
                
                teamplayer1.Init(null,kartitem.item_name, kartitem.attri_desc, kartitem.m_Rank, kartitem.asset, kart.iItemStarLevel, kartitem.idx, 0, 0);
                teamplayer2.Init(null,ai1.item_name, ai1.attri_desc, ai1.m_Rank, ai1.asset, data.Ai1_star_level, ai1.idx, 0, 0);
                teamplayer3.Init(null,ai2.item_name, ai2.attri_desc, ai2.m_Rank, ai2.asset, data.Ai2_star_level, ai2.idx, 0, 0);
                teamplayer4.Init(null,ai3.item_name, ai3.attri_desc, ai3.m_Rank, ai3.asset, data.Ai3_star_level, ai3.idx, 0, 0);
                
                break;
            case 3:
                
                infoLabel.text = AssetSysTextManager.Inst.GetText("PVE_KNOCK_OUT");
                infoRuleLabel.text = AssetSysTextManager.Inst.GetText("PVE_KNOCK_OUT_RULE");
                vsCar1.SetActive(true);
                vsCar2.SetActive(false);

                if (ai1 != null)
                {
                    detail1.Init(null,ai1.item_name, ai1.attri_desc, ai1.m_Rank, ai1.asset, data.Ai1_star_level, 0, ai1.idx, 0, 0, false);
                }

                if (ai2 != null)
                {
                    detail2.Init(null,ai2.item_name, ai2.attri_desc, ai2.m_Rank, ai2.asset, data.Ai2_star_level, ai2.idx, 0, 0);
                    detail2.gameObject.SetActive(true);

                }
                else
                {
                    detail2.gameObject.SetActive(false);
                }

                if (ai3 != null)
                {
                    detail3.Init(null,ai3.item_name, ai3.attri_desc, ai3.m_Rank, ai3.asset, data.Ai3_star_level, ai3.idx, 0, 0);
                    detail3.gameObject.SetActive(true);

                }
                else
                {
                    detail3.gameObject.SetActive(false);
                }

                    if (ai1 == null && ai2 == null && ai3 == null)
                {
                    vsCar1.SetActive(false);
                    vsCar3.SetActive(true);
                }
                break;
            case 4:
                
                infoLabel.text = AssetSysTextManager.Inst.GetText("PVE_1V1");
                infoRuleLabel.text = AssetSysTextManager.Inst.GetText("PVE_1V1_RULE");
                vsCar1.SetActive(true);
                vsCar2.SetActive(false);

                if (ai1 != null)
                {
                    detail1.Init(null,ai1.item_name, ai1.attri_desc, ai1.m_Rank, ai1.asset, data.Ai1_star_level, 0, ai1.idx, 0, 0, false);
                }

                if (ai2 != null)
                {
                    detail2.Init(null,ai2.item_name, ai2.attri_desc, ai2.m_Rank, ai2.asset, data.Ai2_star_level, ai2.idx, 0, 0);
                    detail2.gameObject.SetActive(true);

                }
                else
                {
                    detail2.gameObject.SetActive(false);
                }

                if (ai3 != null)
                {
                    detail3.Init(null,ai3.item_name, ai3.attri_desc, ai3.m_Rank, ai3.asset, data.Ai3_star_level, ai3.idx, 0, 0);
                    detail3.gameObject.SetActive(true);

                }
                else
                {
                    detail3.gameObject.SetActive(false);
                }

                if (ai1 == null && ai2 == null && ai3 == null)
                {
                    vsCar1.SetActive(false);
                    vsCar3.SetActive(true);
                }
                break;
            // A match type outside 1 to 5 leaves the labels and cards as the previous checkpoint
            // left them.
            case 5:
                
                infoLabel.text = AssetSysTextManager.Inst.GetText("PVE_RANKING");
                infoRuleLabel.text = AssetSysTextManager.Inst.GetText("PVE_RANKING_RULE");
                vsCar1.SetActive(true);
                vsCar2.SetActive(false);

                if (ai1 != null)
                {
                    detail1.Init(null,ai1.item_name, ai1.attri_desc, ai1.m_Rank, ai1.asset, data.Ai1_star_level, 0, ai1.idx, 0, 0, false);
                }

                if (ai2 != null)
                {
                    detail2.Init(null,ai2.item_name, ai2.attri_desc, ai2.m_Rank, ai2.asset, data.Ai2_star_level, ai2.idx, 0, 0);
                    detail2.gameObject.SetActive(true);

                }
                else
                {
                    detail2.gameObject.SetActive(false);
                }

                if (ai3 != null)
                {
                    detail3.Init(null,ai3.item_name, ai3.attri_desc, ai3.m_Rank, ai3.asset, data.Ai3_star_level, ai3.idx, 0, 0);
                    detail3.gameObject.SetActive(true);

                }
                else
                {
                    detail3.gameObject.SetActive(false);
                }

                if (ai1 == null && ai2 == null && ai3 == null)
                {
                    vsCar1.SetActive(false);
                    vsCar3.SetActive(true);
                }
                break;
        }

        // Starts the track preview animation with the checkpoint's small track picture.
        EventSystem.RaisePlayFangyingAnimation(data.track_small_pic);
    }
    /// <summary>
    /// 发送地图赛开赛协议
    /// </summary>
    private void RefreshPVEItem()
    {
       // Handler for RefreshPVEMatchItem. It resends the race request and discards the result, and
       // unlike confirmItem it does not raise the loading indicator first.
       send_start_game_req();
    }
  

    private void reset()
    {
        // Runs the same preparation as OnEnable without touching event subscriptions. It serves as
        // the cancel callback of the no-oil message boxes, so dismissing one redraws the panel.
        pve_map_data map = pve_map_config.Instance.current_map;
        if (!map.unlocked)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            PveManager.Instance.PartnerId = 0;
            this.messageBox.SetActive(false);
            this.chooseCar.gameObject.SetActive(false);
            this.m_NormalItemObj.SetActive(false);

            if (map != null)
            {
                if (map.current_points.Count > map.current_check_point)
                {
                    check_point data = map.current_points[map.current_check_point];
                    this.refresh(data);
                }
                PveManager.Instance.PartnerId = 0;
            }

            PveManager.Instance.PartnerId = 0;
            // 商店购买了能量，回来要立即打开商城
            if (PveMapSelecter.BUYPOWER)
            {
                PveMapSelecter.BUYPOWER = false;
                RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                Logic_Manager.Instance.showNetLoading(true);
                KartPacketRequest.RushGetShop();
            }
        }
    }
	/// <summary>
	/// 当地图赛选中开赛按钮时候的操作
	/// </summary>
    private bool send_start_game_req()
    {
        // Strictly less oil than the cost blocks the request. Example: a cost of 6 with 5 oil
        // shows the box and returns false, while 6 oil proceeds. OK in the box opens the oil shop
        // and cancel runs reset.
        if (needheartNum > (int)KartOptions.Instance.CurrnetOil)
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0, 
                delegate()
                {
                    RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                    Logic_Manager.Instance.showNetLoading(true);
                    KartPacketRequest.RushGetShop();
                },
                this.reset
                );
            return false;
        }

        // The race type is cleared before a PVE request; start_game clears it again when the reply
        // arrives.
        Pvp.LogicManage.getLogicManage.selectType = Pvp.RaceType.None;

        pve_map_data map = pve_map_config.Instance.current_map;
        check_point data = map.current_points[map.current_check_point];
        // The event label is the track name followed by the localized difficulty in parentheses.
        iOSEvent.StartPve(data.track_name + "(" + GetDiffcult(map.pve_difficulty) + ")");

        KartPacketRequest.RushPveRequest(check_point_data.id);
        return true;
    }

    /// <summary>
    /// Reply to RushPveRequest, delivered through pveStart. The loading indicator is hidden on
    /// every reply. On code 0 the server's oil value replaces the local one, PVE data is reset, and
    /// the track is set up from the checkpoint's ai. The scene changes only if that setup succeeds
    /// and the panel is still active, because Unity cannot start a coroutine on an inactive object.
    /// </summary>
    private void start_game(PveBeginRep packet)
    {
        Pvp.LogicManage.getLogicManage.selectType = Pvp.RaceType.None;

        EventSystem.RaiseNetLoadingHandle(false);
        if (packet.GetCode() == 0)
        {
            KartOptions.Instance.CurrnetOil = (int)packet.GetOil();

            pve_data_manager.Instance.reset();
            if (PveManager.Instance.InitTrackParam(check_point_data.ai))
            {
                EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.NONE);
                if (base.gameObject.transform != null && base.gameObject.activeSelf)
                {
                    StartCoroutine(ChangeScene());
                }
            }
        }
        else
        {
            // A non-zero code shows the same no-power text, but as an OK-only box.
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OK, 3, 
                delegate()
                {
                    RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                    Logic_Manager.Instance.showNetLoading(true);
                    KartPacketRequest.RushGetShop();
                },
                this.reset
                );
        }
    }
    
    void Start()
    {
        // Runs once after the first enable. The start button and chooseCar's ok button share
        // confirmItem, so either one starts the race.
        UIEventListener.Get(start.gameObject).onClick = this.confirmItem;
        UIEventListener.Get(chooseCar.okBtn).onClick = this.confirmItem;
        UIEventListener.Get(close.gameObject).onClick = this.closePanel;

        // Clicking the partner card opens the partner chooser; OnPveSelectPartners receives the
        // choice.
        UIEventListener.Get(teamplayer2.gameObject).onClick = delegate(GameObject go) { 
            choosePartner.gameObject.SetActive(true);
        };

        ShowMatchItems();
        isStarted = true;
        choosePartner.gameObject.SetActive(true);
        choosePartner.gameObject.SetActive(false);	//	For finding relevant objects only.
    }

    /// <summary>
    /// 显示商城道具 比赛道具+临时道具
    /// </summary>
    private void ShowMatchItems()
    {
        // Match items come first, then disposable ones, and a null or empty disposable list is
        // skipped. The MATCH_ITEM lookup is passed to AddRange unchecked, so it must not return
        // null.
        List<ShopItem> items = new List<ShopItem>();
        items.AddRange(ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_ITEM));
        List<ShopItem> disposbleItems = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_DISPOSABLE_ITEM);
        if (disposbleItems != null && disposbleItems.Count > 0)
        {
            items.AddRange(disposbleItems);
        }
        if (items.Count > 0)
        {
            int index = 0;
            foreach (ShopItem shopItem in items)
            {
                index++;
                // Each clone is parented under the grid and named item1, item2 and so on in list
                // order. Its local transform is then reset, because assigning transform.parent
                // keeps the world pose.
                GameObject newInstence = Instantiate(m_NormalItemObj) as GameObject;
                if (null != newInstence)
                {
                    newInstence.name = "item" + index;
                    newInstence.transform.parent = m_MatchItemGrid.transform;
                    newInstence.transform.localPosition = Vector3.zero;
                    newInstence.transform.localRotation = Quaternion.identity;
                    newInstence.transform.localScale = Vector3.one;
                    Item item = ItemManager.Instance.GetItemById(shopItem.itemId);
                    newInstence.SetActive(true);
                    MatchItem script = newInstence.GetComponent<MatchItem>();
                    if (null != script)
                    {
                        // Clones without a MatchItem component are shown, but they are not tracked
                        // or clickable.
                        m_MatchItemList.Add(script);
                        script.Show(shopItem.productId, shopItem.priceType, shopItem.price, item.asset, item.idx);
                        UIEventListener.Get(newInstence).onClick = OnMatchItemClick;
                    }
                }
            }
        }

        // Asks the grid to lay out the new children on its next update.
        m_MatchItemGrid.repositionNow = true;
        m_RandItemObj1.SetActive(false);
        m_RandItemObj2.SetActive(false);
    }

    /// <summary>
    /// 点击道具图片后购买
    /// </summary>
    /// <param name="obj"></param>
    void OnMatchItemClick(GameObject obj)
    {
        // All clicks reuse the panel's single message box. The OK and cancel handlers are replaced
        // on each click, so OK buys the item clicked last. The BUY_MATCH_ITEM template receives
        // the price as {0} and the item name as {1}, and the description follows on a new line.
        MatchItem item = obj.GetComponent<MatchItem>();
        Item itemInfo = ItemManager.Instance.GetItemById(item.itemidx);
        string txt = string.Format(AssetSysTextManager.Inst.GetText("BUY_MATCH_ITEM"), item.item_price, itemInfo.item_name) + "\n" + itemInfo.item_desc;
        message.text = txt;
        messageBox.SetActive(true);
        UIEventListener.Get(messageOkBtn).onClick =
            delegate(GameObject go)
            {
                KartPacketRequest.BuyItemCountRequest(item.itemidx);
                messageBox.SetActive(false);
            };
        UIEventListener.Get(messageCancelBtn).onClick =
                delegate(GameObject go)
                {
                    messageBox.SetActive(false);
                };
    }
   

    private void set_reward_icon(UISprite sprite, long id)
    {
        // A reward id of 0 marks an empty slot, and its icon is hidden.
        if(id == 0)
        {
            sprite.gameObject.SetActive(false);
            return;
        }
        sprite.gameObject.SetActive(true);

        Item reward = ItemManager.Instance.GetItemById((int)id);

        // Assigning onClick replaces the previous handler, so repeated refreshes do not stack
        // handlers. A click shows the name and description near the icon for 2 s.
        UIEventListener.Get(sprite.gameObject).onClick = delegate(GameObject obj)
        {
            showRewardsItemInfo(reward, obj);
        };


        // The atlas is chosen by which one holds the asset, tried in order: kart atlas, then parts
        // atlas, then item atlas. The "Juan" child is shown only for kart icons.
        if (kart_atlas_1.GetSprite(reward.asset) != null)
        {
            sprite.atlas = kart_atlas_1;
            sprite.transform.FindChild("Juan").gameObject.SetActive(true);
        }
        else if (kart_parts_icon_atlas.GetSprite(reward.asset) != null)
        {
            sprite.atlas = kart_parts_icon_atlas;
            sprite.transform.FindChild("Juan").gameObject.SetActive(false);
        }
        else
        {
            sprite.atlas = item_atlas;
            sprite.transform.FindChild("Juan").gameObject.SetActive(false);
        }


        sprite.spriteName = reward.asset;

        sprite.transform.FindChild("items_yellow").gameObject.SetActive(false);
        sprite.transform.FindChild("items_zi").gameObject.SetActive(false);
        sprite.transform.FindChild("items_blue").gameObject.SetActive(false);
        sprite.transform.FindChild("items_green").gameObject.SetActive(false);

        // Ranks 1 to 4 show the green, blue, "zi" or yellow frame; any other rank leaves all four
        // frames hidden.
        switch (reward.m_Rank)
        {
            case 1:
                sprite.transform.FindChild("items_green").gameObject.SetActive(true);
                break;
            case 2:
                sprite.transform.FindChild("items_blue").gameObject.SetActive(true);
                break;
            case 3:
                sprite.transform.FindChild("items_zi").gameObject.SetActive(true);
                break;
            case 4:
                sprite.transform.FindChild("items_yellow").gameObject.SetActive(true);
                break;
        }
    }

    private void showRewardsItemInfo(Item reward, GameObject obj)
    {
        EventSystem.RaiseMessageBoxDynamic(reward.item_name + "\n" + reward.item_desc, 2.0f, obj.transform);
    }

    /// <summary>
    /// Clones the given object in place and leaves the original unchanged. The clone's label gets a
    /// "-" prefix, so "6" becomes "-6". The clone rises 70 units over 0.8 s while fading over 1 s,
    /// and it is destroyed after 0.6 s, before either tween finishes.
    /// </summary>
    private void showStartAnimation(GameObject obj)
    {

        GameObject temp = Instantiate(obj) as GameObject;
	    temp.transform.parent = obj.transform.parent;
        temp.transform.localScale = Vector3.one;
        temp.transform.localPosition = obj.transform.localPosition;
        string str = temp.GetComponentInChildren<UILabel>().text;
        temp.GetComponentInChildren<UILabel>().text = "-" + str;
        TweenPosition tpestar = temp.AddComponent<TweenPosition>();
        tpestar.from = temp.transform.localPosition;
        tpestar.to = new Vector3(temp.transform.localPosition.x, temp.transform.localPosition.y + 70f, temp.transform.localPosition.z);
        tpestar.style = UITweener.Style.Once;
        tpestar.duration = 0.8f;

        TweenAlpha tastar = temp.AddComponent<TweenAlpha>();
        tastar.from = 1;
        tastar.to = 0;
        tastar.style = UITweener.Style.Once;
        tastar.duration = 1f;

        TweenAlpha labelAlpha = temp.GetComponentInChildren<UILabel>().gameObject.AddComponent<TweenAlpha>();

        labelAlpha.from = 1;
        labelAlpha.to = 0;
        labelAlpha.style = UITweener.Style.Once;
        labelAlpha.duration = 1f;

        Destroy(temp, 0.6f);
    }
}
