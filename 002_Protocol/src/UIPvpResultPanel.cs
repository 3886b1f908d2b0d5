/*
 * Shows the end-of-race PvP result screen and then returns to the main menu. The panel subscribes
 * in Awake to a result event and to two force-quit events. The SetResult overload that takes a
 * data object computes gains against the stored KartOptions values, writes the new values back and
 * forwards to the long overload. The long overload reorders players by team, picks the win or lose
 * banner, fills rewards, multipliers and exp labels, and starts WaitingReturn. That coroutine
 * waits up to ten seconds or until Cover is clicked, then back_to_pvp changes scene one second
 * later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core;
using Protocol;

public class PvpResultUIData
{
    public int starCount;
    public int expAdd;
    public int goldAdd;
    public int expBefore;
    public int expAfter;
    public int gemAdd;
    public int remainTimes;
    public UserItem useritem;
    public List<EndItem> items = new List<EndItem>();
	public List<PVPUser> users = new List<PVPUser>();
    public int addItemExp;
    public int lucci;
    public int addlucci;
    public int rushPoint;
    public int silver;
    public int oil;
    public int winTime;
    public int addPvpPoint;
    public int addmoreExp;
    public int addquan;
    public bool levelUpflg;
}

public class PvpResultPanel : MonoBehaviour
{
    [SerializeField]
    GameObject m_ItemGroupObj;
    [SerializeField]
    UILabel m_LabelNoItem;
    [SerializeField]
    UISprite m_SpriteItem1;
    [SerializeField]
    UISprite m_SpriteItem2;
    [SerializeField]
    UISprite m_SpriteItem3;
    [SerializeField]
    UILabel m_LblExpAdd;
    [SerializeField]
    UILabel m_LblExpmorAdd;
    [SerializeField]
    UILabel m_LblGoldAdd;
    [SerializeField]
    UILabel m_LblGoldmoreAdd;

    [SerializeField]
    UIProgressBar m_ExpProgress;
    /// <summary>
    /// Total seconds for ShowExpAddAnim. A level-up splits it into two halves of 1.5 seconds each.
    /// </summary>
    float m_ExpAnimTime = 3;

    [SerializeField]
    UISprite m_SpriteSelectBtn;
    [SerializeField]
    UISprite m_SpriteNextBtn;
    [SerializeField]
    UISprite m_SpriteRestartBtn;
    [SerializeField]
    private pve_result_player[] players;
    [SerializeField]
    private GameObject m_wintitle;
    [SerializeField]
    private UILabel m_carExpLable;
    [SerializeField]
    private UISprite m_rank;

	[SerializeField]
	private GameObject winner_win;
	[SerializeField]
	private GameObject winner_first;
	[SerializeField]
	private GameObject winner_finish;
	[SerializeField]
	private GameObject loser_lose;
	[SerializeField]
	private GameObject loser_unfinish;
	[SerializeField]
	private GameObject m_close;

	[SerializeField]
	private GameObject m_score;
	[SerializeField]
	private GameObject m_quan;
	[SerializeField]
	private UILabel m_lbquan;
	[SerializeField]
	private GameObject m_comprehension;

    [SerializeField]
    private UILabel m_LabelMyWin;
    [SerializeField]
    private UISprite m_SpriteHand;

    [SerializeField]
    private UIEffectController effect_levelup;

    [SerializeField]
    private GameObject weixinbtn;

    [SerializeField]
    private GameObject Cover; 

    /// <summary>
    /// Set by a Cover click and polled by WaitingReturn to leave before the ten-second limit.
    /// </summary>
    private bool needToClose = false;

    private bool backIsClick = false;

    /// <summary>
    /// Subscriptions made here stay until OnDestroy rather than following enable and disable, and
    /// SetResult activates the panel itself.
    /// </summary>
    void Awake()
    {
        RegisterEvents();
        InitControls();
    }

    void Start()
    {
        UIEventListener.Get(weixinbtn).onClick = delegate(GameObject go)
        {
            iOSEvent.onShareToWieXin();
        };
        // A click only raises the flag; the scene change happens on WaitingReturn's next check.
        UIEventListener.Get(Cover).onClick = delegate(GameObject go)
        {
            needToClose = true;
        };
    }

    void OnDestroy()
    {
        UnRegisterEvents();
    }

    void InitControls()
    {
        if (null != m_LabelNoItem)
        {
            m_LabelNoItem.gameObject.SetActive(false);
        }
    }
    float m_ExpAnimElapseTime = 0.0f;

    public void SetResult(PvpResultUIData data)
    {
        // Hides the in-game panel before this one is shown.
        EventSystem.RaiseWindowVisible(UISTATE.INGAME_PANEL, false);
        // The gains must be computed before KartOptions is overwritten below. Example: stored
        // RushPoint 100 and data.rushPoint 130 give expBefore 100, expAfter 130, expAdd 30; silver
        // and lucci gains are taken the same way.
        data.expBefore = KartOptions.Instance.RushPoint;
        data.expAfter = data.rushPoint;
        data.expAdd = data.expAfter - data.expBefore;
        data.gemAdd = data.silver - KartOptions.Instance.Silver;
        data.goldAdd = data.lucci - KartOptions.Instance.Lucci;
        KartOptions.Instance.Silver = data.silver;
        KartOptions.Instance.RushPoint = data.rushPoint;
        KartOptions.Instance.Lucci = data.lucci;
        KartOptions.Instance.CurrnetOil = data.oil;
        this.gameObject.SetActive(true);
        SetResult(data.items, data.users, data.useritem, data.addItemExp, data.expAdd, data.goldAdd, data.expBefore, data.expAfter, data.gemAdd, data.addPvpPoint, data.winTime, data.addlucci, data.addmoreExp, data.levelUpflg, data.addquan);
    }

	/// <summary>
	/// All five banners are hidden first so that only the one chosen further down is visible.
	/// addquan defaults to 0.
	/// </summary>
	public void SetResult(List<EndItem> items, List<PVPUser> users, UserItem useritem, int addItemExp, int expAdd, int goldAdd, int expBefore, int expAfter, int gemAdd, int pvpPointAdd, int wintime, int addlucci, int addmoreExp, bool levelupflg, int addquan = 0)
    {
        winner_win.SetActive(false);
        winner_first.SetActive(false);
        loser_lose.SetActive(false);
        loser_unfinish.SetActive(false);
        winner_finish.SetActive(false);

        m_quan.SetActive(false);

        // Only switched on here; this method has no branch that turns it off.
        if (levelupflg)
        {
            effect_levelup.setActive(true); 
        }
        


        // RP mode hides score and comprehension and shows quan as "+addquan". A friend game then
        // hides score and quan and moves comprehension to quan's position. Because the friend
        // check runs second, it decides m_quan when both apply.
        if (Pvp.LogicManage.getLogicManage.isRP)
        {
            m_score.SetActive(false);
            m_comprehension.SetActive(false);
            m_quan.SetActive(true);
            m_lbquan.text = "+" + addquan;
        }
		if (Pvp.LogicManage.getLogicManage.gameType == PvpGameType.PVP_FRIEND)
		{
			m_score.SetActive(false);
			m_quan.SetActive(false);
			m_comprehension.transform.localPosition = m_quan.transform.localPosition;
		}
        // Drops rewards whose index ItemManager does not know, editing the caller's list in place.
        // The i-- makes the loop recheck the slot RemoveAt shifted the next item into. Example:
        // indices [5, 99, 7] with 99 unknown still get 7 checked.
        for (int i = 0; i < items.Count; i++)
        {
            EndItem item_val = items[i];
            if (ItemManager.Instance.GetItemById(item_val.index) == null)
            {
                items.RemoveAt(i);
                i--;
            }
        }
		// The first user's team drives the layout; an empty list or team 0 means the race has no
		// teams.
		int teamid = 0;
		if (users.Count > 0)
		{
			teamid = users[0].team;
		}
		
		// Rebuilds the order as the first user, then the others on that team, then everyone else,
		// each in original order. Example: teams [2,1,2,1] become [2,2,1,1]. The list is cleared
		// and refilled so the same object reaches the player slots below.
		if (teamid > 0)
		{
			List<PVPUser> us = new List<PVPUser>();
			us.Add(users[0]);
			for(int i = 1; i < users.Count; i++)
			{
				if (teamid == users[i].team)
				{
					us.Add(users[i]);
				}
			}
			for(int i = 1; i < users.Count; i++)
			{
				if (teamid != users[i].team)
				{
					us.Add(users[i]);
				}
			}
			users.Clear();
			users.AddRange(us);
		}


        // Multipliers show only above 1, so 0 or 1 leaves the label empty and 2 shows "x2".
        if (addlucci <= 1)
        {
            m_LblGoldmoreAdd.text = string.Empty;
        }
        else
        {
            m_LblGoldmoreAdd.text = "x" + addlucci;
        }

        if (addmoreExp <= 1)
        {
            m_LblExpmorAdd.text = string.Empty;
        }
        else
        {
            m_LblExpmorAdd.text = "x" + addmoreExp;
        }


        if (wintime > 0)
        {
            // The localized CONSECUTIVE_VICTORY text with {0} replaced by the streak count.
            m_LabelMyWin.text = AssetSysTextManager.Inst.GetText("CONSECUTIVE_VICTORY").Replace("{0}", wintime.ToString());
        }
        else
        {
            m_LabelMyWin.text = string.Empty;
        }

        // Only the entry matching the local CharID picks a banner and changes weekly points. Every
        // entry fills the player slot with the same index.
        for (int i = 0; i < users.Count; i++)
        {
            if (users[i].userIdx == KartOptions.Instance.CharID)
            {
				if (teamid > 0)
				{
					// Team mode: a win needs the first user's team and a positive userRecord. A
					// positive record on another team is a loss, and zero or less counts as a
					// time-out.
					if (users[i].team == teamid && users[i].userRecord > 0)
					{
						winner_win.SetActive(true); 
						iOSEvent.OnCompleted("pvp_multi_team");
					}
					else if (users[i].userRecord > 0)
					{
						loser_lose.SetActive(true);
						iOSEvent.OnFailed("pvp_multi_team", "fault");
					}
					else
					{
						loser_unfinish.SetActive(true);
						iOSEvent.OnFailed("pvp_multi_team", "time_out");
					}
					
					// Zero counts as negative, so 0 shows "-0", -5 shows "-5" and 5 shows "+5".
					m_score.transform.FindChild("NumScore").GetComponent<UILabel>().text = (pvpPointAdd <= 0 ? "-" : "+") + Mathf.Abs(pvpPointAdd);

					KartOptions.Instance.current_weekly_challengepoint += pvpPointAdd;
					// The weekly total is floored at zero. Example: 3 plus -5 gives 0.
					KartOptions.Instance.current_weekly_challengepoint = Mathf.Max(KartOptions.Instance.current_weekly_challengepoint, 0);

				}	
				else
				{
					// Without teams, index 0 is first place; otherwise a positive record means
					// finished, and anything else means incomplete.
					if (i == 0)
					{
						winner_first.SetActive(true);
						iOSEvent.OnCompleted("pvp_multi");
					}
					else if (users[i].userRecord > 0)
					{
						winner_finish.SetActive(true);
						iOSEvent.OnCompleted("pvp_multi");
					}
					else
					{
						loser_unfinish.SetActive(true);
						iOSEvent.OnFailed("pvp_multi", "incomplete");
					}
					
					m_score.transform.FindChild("NumScore").GetComponent<UILabel>().text = (pvpPointAdd <= 0 ? "-" : "+") + Mathf.Abs(pvpPointAdd);

					KartOptions.Instance.current_weekly_challengepoint += pvpPointAdd;
					KartOptions.Instance.current_weekly_challengepoint = Mathf.Max(KartOptions.Instance.current_weekly_challengepoint, 0);
				}
            }
            players[i].init(users[i]);
        }

        // Hides the player slots that no user fills.
        for (int i = users.Count; i < players.Length; i++)
        {
            players[i].gameObject.SetActive(false);
        }

        if (items.Count > 0)
        {
            ShowItems(items);
        }
        else
        {
            ShowNoItems();
        }
        
        m_LblExpAdd.text = "+" + expAdd;
        m_LblGoldAdd.text = "+" + goldAdd;

        // The car's star level selects the level-limit parameter; a star value matching none of
        // the cases keeps the one-star default.
        RushItemInfo objMine = GarageManager.Instance.GetRushItemByUid(useritem.GetKey());

        CONFIG_PARAM max_level_param = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
        switch (objMine.iItemStarLevel)
        {
            case (int)StarLevel.One:
                max_level_param = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
                break;
            case (int)StarLevel.Two:
                max_level_param = CONFIG_PARAM.TWO_STAR_LEVEL_LIMIT;
                break;
            case (int)StarLevel.Three:
                max_level_param = CONFIG_PARAM.THREE_STAR_LEVEL_LIMIT;
                break;
        }
        int itemStarMaxLevel = GameParamManager.Instance.GetParam(max_level_param);

        // Shows "MAX" at or above the limit, otherwise current exp over the maximum exp for the
        // current level.
        m_carExpLable.text =  useritem.GetItemLevel() >= itemStarMaxLevel ? "MAX" : (useritem.GetItemExp() + "/" + (ItemManager.Instance.GetKartMaxExpByLevel(useritem.GetItemLevel())));

        // The glove sprite reflects the weekly points after this race's change.
        UserLevelManager.Instance.SetGloveImg(ref m_SpriteHand, KartOptions.Instance.current_weekly_challengepoint);
                
        StartCoroutine(WaitingReturn());
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Ranks 1 to 4 each enable one colored child frame; any other rank only sets the sprite name.
    /// </summary>
    void set_reward_icon(UISprite sprite, int id)
    {
        Item item = ItemManager.Instance.GetItemById(id);
        sprite.spriteName = item.asset;
        switch (item.m_Rank)
        {
            case 1:
                sprite.transform.FindChild("green").gameObject.SetActive(true);
                break;
            case 2:
                sprite.transform.FindChild("blue").gameObject.SetActive(true);
                break;
            case 3:
                sprite.transform.FindChild("zi").gameObject.SetActive(true);
                break;
            case 4:
                sprite.transform.FindChild("yellow").gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Progress is exp divided by the maximum exp for that level. On a level-up the bar fills from
    /// the old fraction to 1 in the first half of m_ExpAnimTime, then from 0 to the new fraction in
    /// the second half. Example: 50/100, then level up to 20/200, gives 0.5 to 1 and then 0 to 0.1.
    /// Any level gain, even several, uses the same two halves.
    /// </summary>
    public IEnumerator ShowExpAddAnim(RushItemInfo mycar, Protocol.UserItem item, int expadd)
    {
        m_ExpAnimElapseTime = 0f;
        int levelBefore = mycar.iItemLvl;
        int levelAfter = item.GetItemLevel();

        float have = (float)mycar.iItemExp;
        float need = ItemManager.Instance.GetKartMaxExpByLevel(mycar.iItemLvl);
        float progressFrom = (have / need);

        have = (float)item.GetItemExp();
        need = ItemManager.Instance.GetKartMaxExpByLevel(item.GetItemLevel());
        float progressTo = (have / need);

        if (levelAfter > levelBefore)
        {
            m_ExpAnimElapseTime += Time.deltaTime;
            while (m_ExpAnimElapseTime <= m_ExpAnimTime / 2.0f)
            {
                m_ExpProgress.value = Mathf.Lerp(progressFrom, 1.0f, m_ExpAnimElapseTime / (m_ExpAnimTime / 2.0f));
                yield return null;
                m_ExpAnimElapseTime += Time.deltaTime;
            }
            m_ExpAnimElapseTime = 0.0f;
            m_ExpAnimElapseTime += Time.deltaTime;
            while (m_ExpAnimElapseTime <= m_ExpAnimTime / 2.0f)
            {
                m_ExpProgress.value = Mathf.Lerp(0f, progressTo, m_ExpAnimElapseTime / (m_ExpAnimTime / 2.0f));
                yield return null;
                m_ExpAnimElapseTime += Time.deltaTime;
            }

        }
        else
        {
            m_ExpAnimElapseTime += Time.deltaTime;
            while (m_ExpAnimElapseTime <= m_ExpAnimTime)
            {
                m_ExpProgress.value = Mathf.Lerp(progressFrom, progressTo, m_ExpAnimElapseTime / m_ExpAnimTime);
                yield return null;
                m_ExpAnimElapseTime += Time.deltaTime;
            }
        }
    }

    IEnumerator WaitingReturn()
    {
        float t = 0;
        while (t < 10)
        {
            // Since t starts at 0, at least one frame passes even if Cover was already clicked.
            if (t > 0 && needToClose)
            {
                break;
            }
            t += Time.deltaTime;
            yield return null;
        }
        back_to_pvp(null);
    }

    /// <summary>
    /// Sets the game type to MULTI and starts the delayed scene change; in RP mode it also closes
    /// the relay.
    /// </summary>
    private void back_to_pvp(GameObject obj)
    {
        KartManager.Instance.parameter_.gameType_ = GameType.MULTI;
        StartCoroutine(ChangeScene());
		
		if (Pvp.LogicManage.getLogicManage.isRP)
		{
			RushServer.Inst.RelayClose();
		}
    }

    IEnumerator ChangeScene()
    {
        // Waits one second before raising the main menu and switching from track_game to
        // track_mainmenu.
        yield return new WaitForSeconds(1.0f);
        EventSystem.RaiseShowMainMenu();
        Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
    }

    /// <summary>
    /// NORMAL maps to "1", DIFFICULTY to "2" and every other value to "3".
    /// </summary>
    string GetDiffcult(PVE_DIFFICULTY diff)
    {
        if (diff == PVE_DIFFICULTY.NORMAL)
        {
            return "1";
        }
        else if (diff == PVE_DIFFICULTY.DIFFICULTY)
        {
            return "2";
        }
        else
        {
            return "3";
        }
    }
    /// <summary>
    /// Uses the current map's current check point: the track name and difficulty go to iOSEvent,
    /// and the check point id goes to the PVE request.
    /// </summary>
    private void restart(GameObject obj)
    {
        pve_map_data map_data = pve_map_config.Instance.current_map;
        check_point cur_cp = map_data.current_points[map_data.current_check_point];
        
        iOSEvent.StartPve(cur_cp.track_name + "(" + GetDiffcult(map_data.pve_difficulty) + ")");
        KartPacketRequest.RushPveRequest(cur_cp.id);
    }


    /// <summary>
    /// Force Quit : for LostConnect or Requested by other user
    /// </summary>
    void ForceQuit(bool param)
    {
        // The bool argument is not read. The handler leaves the room, resets the stored room
        // number and returns to the main menu.
        Log.Logger.Info("{0}", "ForceQuit");
        KartPacketRequest.RushRoomOutRequest();
        userData.Instance.mWaitRoomData.RoomNumber = 0;

        EventSystem.RaiseShowMainMenu();
        Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
    }

    void PhpForceQuit()
    {
        Log.Logger.Info("{0}", "PhpForceQuit");

        // Same exit as ForceQuit, but skipped entirely while the game type is PVE.
        if (KartManager.Instance.parameter_.gameType_ != GameType.PVE)
        {
            KartPacketRequest.RushRoomOutRequest();
            userData.Instance.mWaitRoomData.RoomNumber = 0;

            EventSystem.RaiseShowMainMenu();
            Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
        }
    }

    private void RegisterEvents()
    {
        EventSystem.RefreshPvpResult += SetResult;
        EventSystem.ForcePvpQuit += ForceQuit;
        EventSystem.PhpConnectFailure += PhpForceQuit;
    }

    /// <summary>
    /// Removes the same three handlers RegisterEvents added.
    /// </summary>
    private void UnRegisterEvents()
    {
        EventSystem.RefreshPvpResult -= SetResult;
        EventSystem.ForcePvpQuit -= ForceQuit;
        EventSystem.PhpConnectFailure -= PhpForceQuit;
    }

    /// <summary>
    /// There are three fixed slots; items after the third are not shown. Type 7 icons are resized
    /// to their native pixel size.
    /// </summary>
    void ShowItems(List<EndItem> items)
    {
        m_SpriteItem1.enabled = false;
        m_SpriteItem2.enabled = false;
        m_SpriteItem3.enabled = false;

        if (items.Count > 0)
        {
            EndItem _item = items[0];
            m_SpriteItem1.enabled = true;
            set_reward_icon(m_SpriteItem1, _item.index);
            if(_item.type == 7)
                m_SpriteItem1.MakePixelPerfect();
        }

        if (items.Count > 1)
        {
            EndItem _item = items[1];
            m_SpriteItem2.enabled = true;
            set_reward_icon(m_SpriteItem2, _item.index);
            if (_item.type == 7)
                m_SpriteItem2.MakePixelPerfect();

        
        }

        if (items.Count > 2)
        {
            EndItem _item = items[2];
            m_SpriteItem3.enabled = true;
            set_reward_icon(m_SpriteItem3, _item.index);
            if (_item.type == 7)
                m_SpriteItem3.MakePixelPerfect();
        }

    }

    void ShowNoItems()
    {
        // Both the group hide and the label show depend on the group object being assigned.
        if (null != m_ItemGroupObj)
        {
            m_ItemGroupObj.SetActive(false);
            m_LabelNoItem.gameObject.SetActive(true);
        }
    }
}
