/*
 * Shows the end-of-race screen for a PVE checkpoint race and sends the player onward. When
 * showPVEResult fires, GetResult reports stars, rank, gold and lap time to the server.
 * RefreshPveResult then hands a PveResultUIData to SetResult, which stores it and, five seconds
 * later, SetResultDelay fills in the stars, rewards, kart experience, racer rows and whether a
 * replay is still allowed. Buttons either request a replay, whose pveStart reply reaches
 * start_game and changes scene, or return to the main menu, moving the current map's checkpoint,
 * difficulty or map forward first on a win. State is shared through the pve_map_config and
 * pve_data_manager singletons and the static pve_map flags, and backIsClick lets only one exit go
 * through.
 */
using System.Collections.Generic;
using Core;
using Protocol;
using UnityEngine;

public class PveResultPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject m_ItemGroupObj;

    [SerializeField]
    private UILabel m_LabelNoItem;

    [SerializeField]
    private UISprite m_SpriteStar1;
    [SerializeField]
    private UISprite m_SpriteStar2;
    [SerializeField]
    private UISprite m_SpriteStar3;

    [SerializeField]
    private UILabel m_LblGoldmoreAdd;
    [SerializeField]
    private UISprite m_SpriteItem1;
    [SerializeField]
    private UISprite m_SpriteItem2;
    [SerializeField]
    private UISprite m_SpriteItem3;
    [SerializeField]
    private UILabel m_LblExpAdd;
    [SerializeField]
    private UILabel m_LblExpmorAdd;
    [SerializeField]
    private UILabel m_LblGoldAdd;
    [SerializeField]
    private UILabel m_LblGemAdd;
    [SerializeField]
    private UILabel m_LblGemmoreAdd;
    [SerializeField]
    private GameObject m_ObjGemAdd;

    [SerializeField]
    private UISprite m_SpriteSelectBtn;
    [SerializeField]
    private UISprite m_SpriteNextBtn;
    [SerializeField]
    private UISprite m_SpriteRestartBtn;
    [SerializeField]
    private GameObject m_closebtn;

    [SerializeField]
    private UILabel m_carExpLable;
    [SerializeField]
    private UILabel m_carLevelLable;
    [SerializeField]
    private UISprite m_carLevelUp;

    /// <summary>
    /// Up to four racer rows. Team races fill them two per team, and rows past the number of race
    /// results are hidden.
    /// </summary>
    [SerializeField]
    private pve_result_player[] players;
    [SerializeField]
    private GameObject root;

    /// <summary>
    /// Atlases tried in this order by set_reward_icon when it looks for a reward item's sprite.
    /// </summary>
    public UIAtlas kart_atlas_1;
    public UIAtlas kart_parts_icon_atlas;
    public UIAtlas item_atlas;

    public GameObject failObject;
    public UILabel failLabel;
    public GameObject failRestart;
    public GameObject failPass;
    public GameObject failClose;

    public GameObject failcarport;

    public GameObject personalBest;

    /// <summary>
    /// Checkpoint cached in Awake from the current map. GetResult sends its id, so it stays null if
    /// no map was current when the panel woke.
    /// </summary>
    private check_point check_point;

    [SerializeField]
    private UIEffectController effect_levelUp;

    /// <summary>
    /// Result held between SetResult(PveResultUIData) and the delayed SetResultDelay that reads it.
    /// </summary>
    private PveResultUIData myData;

    /// <summary>
    /// Set by the first exit button pressed and never cleared, so a panel instance asks for a scene
    /// change only once.
    /// </summary>
    private bool backIsClick = false;

    /// <summary>
    /// Grays out the button and disables its collider so it can't be clicked, or restores white and
    /// clicking. The two helpers below work the same way.
    /// </summary>
    private void ActiveNextBtn(bool active)
    {
        if (active)
        {
            m_SpriteNextBtn.color = Color.white;
            m_SpriteNextBtn.collider.enabled = true;
        }
        else
        {
            m_SpriteNextBtn.color = Color.gray;
            m_SpriteNextBtn.collider.enabled = false;
        }
    }

    private void ActiveRestartBtn(bool active)
    {
        if (active)
        {
            m_SpriteRestartBtn.color = Color.white;
            m_SpriteRestartBtn.collider.enabled = true;
        }
        else
        {
            m_SpriteRestartBtn.color = Color.gray;
            m_SpriteRestartBtn.collider.enabled = false;
        }
    }

    private void ActiveSelectBtn(bool active)
    {
        if (active)
        {
            m_SpriteSelectBtn.color = Color.white;
            m_SpriteSelectBtn.collider.enabled = true;
        }
        else
        {
            m_SpriteSelectBtn.color = Color.gray;
            m_SpriteSelectBtn.collider.enabled = false;
        }
    }

    /// <summary>
    /// Wires the success and failure buttons to the same handlers: restart, back_to_pve,
    /// back_to_map and, on failure only, backtocarport. The result events are subscribed here and
    /// removed in OnDestroy, so they live as long as the object. pveStart is handled separately in
    /// OnEnable and OnDisable.
    /// </summary>
    private void Awake()
    {
        pve_map_data cur_map = pve_map_config.Instance.current_map;
        if (cur_map != null)
        {
            check_point = cur_map.current_points[cur_map.current_check_point];
        }

        UIEventListener.Get(m_SpriteRestartBtn.gameObject).onClick = restart;
        UIEventListener.Get(m_SpriteSelectBtn.gameObject).onClick = back_to_pve;

        UIEventListener.Get(m_closebtn).onClick = back_to_map;

        UIEventListener.Get(failRestart).onClick = restart;
        UIEventListener.Get(failPass).onClick = back_to_pve;
        UIEventListener.Get(failClose).onClick = back_to_map;

        UIEventListener.Get(failcarport).onClick = backtocarport;

        InitControls();
        RegisterEvents();
    }

    /// <summary>
    /// Returns to the main menu with both back-from-game flags set and leaves the checkpoint
    /// unchanged.
    /// </summary>
    private void back_to_map(GameObject obj)
    {
        if (!backIsClick)
        {
            backIsClick = true;

            pve_map.isBackformGame = true;
            pve_map.isBackforGameClose = true;
            Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
        }
    }

    /// <summary>
    /// Returns to the main menu. Called with null or from the select button after a win, it first
    /// moves progress forward; the failure screen's pass button leaves progress as it is. With 5
    /// points at index 3, the index becomes 4. At index 4 it moves normal to DIFFICULTY, or
    /// DIFFICULTY to LIMIT, at index 0. On LIMIT it moves to the next map in the list at NORMAL,
    /// index 0. On the last map's LIMIT set nothing changes.
    /// </summary>
    private void back_to_pve(GameObject obj)
    {
        if (!backIsClick)
        {
            backIsClick = true;
            pve_map.isBackformGame = true;
            pve_map_data cur_map = pve_map_config.Instance.current_map;
            pve_game_data cur_game = pve_data_manager.Instance.data;
            
            if (obj == null || obj == m_SpriteSelectBtn.gameObject)
            {
                if (cur_game.stars > 0 && cur_map.current_check_point + 1 < cur_map.current_points.Count)
                {
                    cur_map.current_check_point++;
                }
                else if (cur_game.stars > 0 && cur_map.current_check_point + 1 >= cur_map.current_points.Count)
                {
                    // Which set is active is found by comparing list references, not contents.
                    if (cur_map.current_points == cur_map.normal_points)
                    {
                        cur_map.set_difficulty(PVE_DIFFICULTY.DIFFICULTY);
                        cur_map.current_check_point = 0;
                    }
                    else if (cur_map.current_points == cur_map.difficulty_points)
                    {
                        cur_map.set_difficulty(PVE_DIFFICULTY.LIMIT);
                        cur_map.current_check_point = 0;
                    }
                    else if (cur_map.current_points == cur_map.limit_points)
                    {
                        List<pve_map_data> map_list = pve_map_config.Instance.get_map_list();
                        int maplevel = map_list.IndexOf(cur_map);
                        if (maplevel < map_list.Count - 1)
                        {
                            maplevel++;
                            cur_map = map_list[maplevel];
                            pve_map_config.Instance.current_map = cur_map;
                            cur_map.set_difficulty(PVE_DIFFICULTY.NORMAL);
                            cur_map.current_check_point = 0;
                        }
                    }
                }
            }
            Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
        }
    }

    /// <summary>
    /// Sends the player to the carport instead of the PVE map screen by clearing isBackformGame and
    /// setting isgoToCarPort.
    /// </summary>
    private void backtocarport(GameObject obj)
    {
        if (!backIsClick)
        {
            backIsClick = true;
            pve_map.isBackformGame = false;
            pve_map.isgoToCarPort = true;
            Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
        }
    }

    /// <summary>
    /// Runs after a successful replay request. It waits one second, marks the next race as PVE,
    /// loads the game scene and turns off the net-loading indicator that restart turned on.
    /// </summary>
    System.Collections.IEnumerator ChangeScene()
    {
        yield return new WaitForSeconds(1.0f);
        KartManager.Instance.parameter_.gameType_ = GameType.PVE;
        Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
        Core.EventSystem.RaiseNetLoadingHandle(false);
    }

    /// <summary>
    /// Started by name so that restart and ShowTutor can stop it with
    /// StopCoroutine("WaitingReturn").
    /// </summary>
    private void CountDown()
    {
        StartCoroutine("WaitingReturn");
    }

    /// <summary>
    /// On a server connection failure, leaves to the main menu only when the current game type is
    /// PVE.
    /// </summary>
    private void ForceQuit()
    {
        if (KartManager.Instance.parameter_.gameType_ == GameType.PVE)
        {
            Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
        }
    }

    /// <summary>
    /// Maps a difficulty to the tag used in analytics names: NORMAL gives "1", DIFFICULTY gives
    /// "2", and any other value gives "3", so a track becomes "name(2)".
    /// </summary>
    private string GetDiffcult(PVE_DIFFICULTY diff)
    {
        if (diff == PVE_DIFFICULTY.NORMAL)
            return "1";
        if (diff == PVE_DIFFICULTY.DIFFICULTY)
            return "2";
        else
            return "3";
    }

    /// <summary>
    /// Sends the race outcome to the server. One, two or three stars set the first, second and
    /// third flags. Gold is the stored obtain_gold_count plus the kart controller's gold. The lap
    /// time goes from seconds to rounded milliseconds, so 83.4567 s becomes 83457. The analytics
    /// name is taken from the normal point set, while the id comes from the checkpoint cached in
    /// Awake.
    /// </summary>
    public void GetResult()
    {
        pve_game_data data = pve_data_manager.Instance.data;
        bool bStar = (data.stars > 0);
        bool cStar = data.stars > 1;
        bool sStar = data.stars > 2;
        byte rank = (byte)data.complete_game_rank;
        int lucci = pve_data_manager.Instance.data.obtain_gold_count;

        pve_map_data cur_map = pve_map_config.Instance.current_map;
        check_point mcheckpoint = cur_map.normal_points[cur_map.current_check_point];

        if (data.stars > 0)
        {
            iOSEvent.PveCompleted(mcheckpoint.track_name + "("+GetDiffcult(cur_map.pve_difficulty)+")");
        }
        else
        {
            iOSEvent.PveFailed(mcheckpoint.track_name + "(" + GetDiffcult(cur_map.pve_difficulty) + ")", "no star");
        }
        RigidbodyFPSWalker controller = KartManager.Instance.goPlayKart_.controller_ as RigidbodyFPSWalker;
        KartPacketRequest.RushPveEnd(
            this.check_point.id,
            bStar,
            cStar,
            sStar,
            rank,
            lucci + controller.GetGold(),
            Mathf.RoundToInt(KartManager.Instance.goCourse_.GetKartFinalLapTime(KartManager.PLAYER_KART_IDX) * 1000.0f));
    }

    /// <summary>
    /// The "no item" label starts hidden; ShowNoItems shows it when there are no rewards.
    /// </summary>
    private void InitControls()
    {
        if (null != m_LabelNoItem)
        {
            m_LabelNoItem.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves to the next checkpoint and replays it only if one exists in the current set. The
    /// restart button is grayed out in both cases.
    /// </summary>
    private void next()
    {
        pve_map_data cur_map = pve_map_config.Instance.current_map;
        if (cur_map.current_check_point + 1 < cur_map.current_points.Count)
        {
            cur_map.current_check_point++;
            restart(null);
        }
        ActiveRestartBtn(false);
    }

    private void OnDestroy()
    {
        UnRegisterEvents();
    }

    /// <summary>
    /// pveStart is only listened to while the panel is enabled, so replay replies that arrive while
    /// it is disabled are ignored.
    /// </summary>
    private void OnDisable()
    {
        EventSystem.pveStart -= start_game;
    }

    private void OnEnable()
    {
        EventSystem.pveStart += start_game;
    }

    private void RegisterEvents()
    {
        // Each handler is added with a new delegate; UnRegisterEvents can still remove it because
        // delegate equality compares target and method.
        Core.EventSystem.showPVEResult += new EventSystem.ShowPVEResult(GetResult);
        Core.EventSystem.RefreshPveResult += new EventSystem.EventWithOneParam<PveResultUIData>(SetResult);
        Core.EventSystem.PhpConnectFailure += new EventSystem.DelegateNoParam(ForceQuit);
        Core.EventSystem.StartResultCountDownEvent += new EventSystem.StartResultCountDownHandle(CountDown);
    }

    /// <summary>
    /// Stops the return countdown, logs the replay start and asks the server to start the current
    /// checkpoint again. The reply comes back through pveStart to start_game. The loading indicator
    /// stays on until ChangeScene clears it, and the button is grayed out so the request is not
    /// sent twice.
    /// </summary>
    private void restart(GameObject obj)
    {
        StopCoroutine("WaitingReturn");
        pve_map_data cur_map = pve_map_config.Instance.current_map;
        check_point mcheckpoint = cur_map.current_points[cur_map.current_check_point];

        iOSEvent.StartPve(mcheckpoint.track_name + "("+GetDiffcult(cur_map.pve_difficulty)+")");

        KartPacketRequest.RushPveRequest(mcheckpoint.id);
        Core.EventSystem.RaiseNetLoadingHandle(true);
        ActiveRestartBtn(false);
    }

    /// <summary>
    /// Picks the first atlas that has the item's asset sprite. The "IsJuan" child is shown only for
    /// kart_atlas_1 icons. Ranks 1 to 4 turn on a matching frame child; other ranks turn on none.
    /// </summary>
    private void set_reward_icon(UISprite sprite, int id)
    {
        Item item = ItemManager.Instance.GetItemById(id);

        if (kart_atlas_1.GetSprite(item.asset) != null)
        {
            sprite.atlas = kart_atlas_1;
            sprite.transform.FindChild("IsJuan").gameObject.SetActive(true);
        }
        else if (kart_parts_icon_atlas.GetSprite(item.asset) != null)
        {
            sprite.atlas = kart_parts_icon_atlas;
            sprite.transform.FindChild("IsJuan").gameObject.SetActive(false);
        }
        else
        {
            sprite.atlas = item_atlas;
            sprite.transform.FindChild("IsJuan").gameObject.SetActive(false);
        }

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

    private void SetMyModelView()
    {
        foreach (GoKart kart in KartManager.Instance.goKart_)
        {
            if (kart != null && kart.controller_.kartIndex_ == KartManager.PLAYER_KART_IDX)
            {
                GameObject ui_mybodymesh = (GameObject)GameObject.Instantiate(kart.controller_.bodyObject);
            }
        }
    }

    /// <summary>
    /// First stage of showing a result: keep the data, enable the panel but hide both the success
    /// root and the failure view, then call SetResultDelay after 5 seconds.
    /// </summary>
    public void SetResult(PveResultUIData data)
    {
        myData = data;
        this.gameObject.SetActive(true);
        root.SetActive(false);
        failObject.SetActive(false);
        Invoke("SetResultDelay", 5.0f);
    }
    /// <summary>
    /// Fills the success or failure view. The result argument is replaced by one derived from the
    /// stored star count: 0 gives LOSE, 3 gives PERFECT, and anything else gives WIN.
    /// </summary>
    public void SetResult(PVE_RESULT_TYPE result, PveResultUIData resultData, List<EndItem> items, int expAdd, int goldAdd, int expBefore,
        int expAfter, int gemAdd, int addlucci, int addmoreExp, bool levelup, int record)
    {
        pve_game_data data = pve_data_manager.Instance.data;

        pve_map_data cur_map = pve_map_config.Instance.current_map;
        check_point mcheckpoint = cur_map.current_points[cur_map.current_check_point];
        if (levelup)
        {
            effect_levelUp.setActive(true);
        }
        if (data.stars == 0)
        {
            result = PVE_RESULT_TYPE.LOSE;
            iOSEvent.OnFailed("" + mcheckpoint.id, "faild");
        }
        else if (data.stars == 3)
        {
            result = PVE_RESULT_TYPE.PERFECT;
            iOSEvent.OnCompleted("" + mcheckpoint.id);
        }
        else
        {
            result = PVE_RESULT_TYPE.WIN;
            iOSEvent.OnCompleted("" + mcheckpoint.id);
        }

        // Removes rewards whose id ItemManager does not know. Stepping i back after RemoveAt
        // rechecks the entry that moved into slot i, so two unknown ids in a row are both removed.
        for (int i = 0; i < items.Count; i++)
        {
            EndItem item = items[i];
            if (ItemManager.Instance.GetItemById(item.index) == null)
            {
                items.RemoveAt(i);
                i--;
            }
        }

        if (items.Count > 0)
        {
            ShowItems(items);
        }
        else
        {
            ShowNoItems();
        }

        ShowResultTitle(result);
        ShowStar(data.stars);
        //result data
        m_LblExpAdd.text = "+" + expAdd;
        m_LblGoldAdd.text = "+" + goldAdd.ToString();
        // Multipliers of 1 or less are hidden, so 1 shows nothing and 3 shows "x3".
        if (addlucci <= 1)
            m_LblGoldmoreAdd.text = string.Empty;
        else
            m_LblGoldmoreAdd.text = "x" + addlucci.ToString();

        if (addmoreExp <= 1)
            m_LblExpmorAdd.text = string.Empty;
        else
            m_LblExpmorAdd.text = "x" + addmoreExp.ToString();

        // The gem row is always visible and shows "+0" when no gems were won.
        if (gemAdd > 0)
        {
            m_ObjGemAdd.SetActive(true);
            m_LblGemmoreAdd.text = string.Empty;
            m_LblGemAdd.text = "+" + gemAdd.ToString();
        }
        else
        {
            m_ObjGemAdd.SetActive(true);
            m_LblGemmoreAdd.text = string.Empty;
            m_LblGemAdd.text = "+0";
        }
        personalBest.SetActive(false);

        // Record 1 shows the personal-best badge and 2 the world-best badge, replaying its tween
        // from the start. Any other value hides it.
        switch(record)
        {
            case 1:
                personalBest.SetActive(true);
                personalBest.GetComponent<UISprite>().spriteName = "his_best";
                personalBest.GetComponent<UITweener>().Reset();
                personalBest.GetComponent<UITweener>().PlayForward();
                break;
            case 2:
                personalBest.SetActive(true);
                personalBest.GetComponent<UISprite>().spriteName = "world_best";
                personalBest.GetComponent<UITweener>().Reset();
                personalBest.GetComponent<UITweener>().PlayForward();
                break;
            default:
                personalBest.SetActive(false);
                break;

        }

        // Compares the cached garage entry with the kart returned by the server before overwriting
        // it. The level-up mark only works because this check runs before the copy below.
        RushItemInfo item1 = GarageManager.Instance.GetRushItemByUid(resultData.useritem.GetKey());
        UserItem b = resultData.useritem;

        if (item1.iItemLvl < b.GetItemLevel())
        {
            m_carLevelUp.enabled = true;
            m_carLevelLable.enabled = true;
            m_carLevelLable.text = "LV." + b.GetItemLevel();
        }
        else
        {
            m_carLevelUp.enabled = false;
            m_carLevelLable.enabled = false;
        }

        item1.iItemLvl = b.GetItemLevel();
        item1.iItemExp = b.GetItemExp();
        item1.iAttackPoint = b.GetAttackPoint();
        item1.iDefencePoint = b.GetDefensePoint();
        item1.iSpeedPoint = b.GetSpeedPoint();
        item1.maxSpeed = b.GetMaxSpeed();
        item1.acceleration = b.GetAcceleration();
        item1.boostChangeForce = b.GetBoostChangeForce();
        item1.defense = b.GetDefense();
        item1.flexibility = b.GetFlexibility();

        int kartMaxExp = ItemManager.Instance.GetKartMaxExpByLevel(b.GetItemLevel());

        // The level cap depends on the kart's star level. Star levels outside 1 to 3 fall back to
        // the one-star limit. At or above the cap the label reads "MAX"; otherwise it reads exp
        // over the level's maximum, such as "120/300".
        CONFIG_PARAM itemLevelLimit = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
        switch (item1.iItemStarLevel)
        {
            case 1:
                itemLevelLimit = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
                break;
            case 2:
                itemLevelLimit = CONFIG_PARAM.TWO_STAR_LEVEL_LIMIT;
                break;
            case 3:
                itemLevelLimit = CONFIG_PARAM.THREE_STAR_LEVEL_LIMIT;
                break;
        }

        int itemMaxLevel = GameParamManager.Instance.GetParam(itemLevelLimit);
        m_carExpLable.text = ((b.GetItemLevel() >= itemMaxLevel) ? "MAX" : b.GetItemExp().ToString() + "/" + ItemManager.Instance.GetKartMaxExpByLevel(b.GetItemLevel()).ToString());

        // Keeps the best star count ever earned on this checkpoint. If it had 2 and the race got
        // 1, it stays 2.
        mcheckpoint.haved_stars = mcheckpoint.haved_stars >= data.stars ? mcheckpoint.haved_stars : data.stars;
        int idx = pve_map_config.Instance.current_map.current_check_point;
        DataLevel m = PveManager.Instance.getPveDataLevel(pve_map_config.Instance.current_map.current_points[idx].ai);
        // Opponent rows are matched to the stage's bots by display name. Results with no matching
        // name get a null bot.
        if (mcheckpoint.match_type == (int)PVE_MATCH_TYPE.TEAM)
        {
            RaceResultElem[] redArray = new RaceResultElem[2];
            RaceResultElem[] blueArray = new RaceResultElem[2];
            DataBot[] redRobotArray = new DataBot[2];
            DataBot[] blueRobotArray = new DataBot[2];
            int redNum = 0;
            int blueNum = 0;
            bool isPlayerTeamRed = false;
            // Team number 0 goes to blueArray and others to redArray, two entries each. When the
            // first result entry is on team 0, that team fills rows 0 and 1; otherwise the other
            // team does. The last argument of init is 0 for the team-0 side and 1 for the other.
            for (int i = 0; i < data.elems_.Length; i++)
            {
                DataBot tempBot = null;
                for (int j = 0; j < m.bots.Length; j++)
                {
                    if (data.elems_[i].name_.Equals(m.bots[j].DisplayName))
                    {
                        tempBot = m.bots[j];
                        break;
                    }
                }

                int teamNo = KartManager.Instance.goCourse_.GetTeamNo(data.elems_[i].kartIndex_);
                if (teamNo == 0)
                {
                    blueArray[blueNum] = data.elems_[i];
                    blueRobotArray[blueNum] = tempBot;
                    blueNum++;
                }
                else
                {
                    redArray[redNum] = data.elems_[i];
                    redRobotArray[redNum] = tempBot;
                    redNum++;
                }

                if ((teamNo == 0) && (i == 0))
                {
                    isPlayerTeamRed = true;
                }
            }

            for (int i = 0; i < players.Length; i++)
                players[i].transform.FindChild("1").gameObject.SetActive(false);

            if (isPlayerTeamRed)
            {
                players[0].init(blueArray[0], blueRobotArray[0], 0);
                players[1].init(blueArray[1], blueRobotArray[1], 0);

                players[2].init(redArray[0], redRobotArray[0], 1);
                players[3].init(redArray[1], redRobotArray[1], 1);
            }
            else
            {
                players[0].init(redArray[0], redRobotArray[0], 1);
                players[1].init(redArray[1], redRobotArray[1], 1);

                players[2].init(blueArray[0], blueRobotArray[0], 0);
                players[3].init(blueArray[1], blueRobotArray[1], 0);
            }

            // The partner id is cleared after a team race result is shown.
            PveManager.Instance.PartnerId = 0;
        }
        else
        {
            // Outside team races, results fill the rows in their given order.
            for (int i = 0; i < data.elems_.Length; i++)
            {
                DataBot tempBot = null;
                for (int j = 0; j < m.bots.Length; j++)
                {
                    if (data.elems_[i].name_.Equals(m.bots[j].DisplayName))
                    {
                        tempBot = m.bots[j];
                        break;
                    }
                }

                players[i].init(data.elems_[i], tempBot);
            }
        }

        for (int i = data.elems_.Length; i < 4; i++)
        {
            players[i].gameObject.SetActive(false);
        }

        // Checkpoints the server reports as newly unlocked are unlocked in the shared table of all
        // points.
        for (int i = 0; i < resultData.unlocks.Count; i++)
        {
            pve_map_data.all_check_points[resultData.unlocks[i]].islock = false;
        }


        // VIP levels above 0 add extra plays to the checkpoint's limit.
        int addPveCnt = 0;
        if (KartOptions.Instance.VipLevel > 0)
        {
            addPveCnt = KartVipConfig.Instance.GetLevelDetail(KartOptions.Instance.VipLevel).GetPve_sweep_count_add_count();
        }


        //挑战次数用完
        if (mcheckpoint.max_played_times != 0 && mcheckpoint.used_played_times >= mcheckpoint.max_played_times + addPveCnt)
        {
            ActiveRestartBtn(false);
            m_SpriteRestartBtn.color = Color.gray;
            m_SpriteRestartBtn.collider.enabled = false;
        }
    }

    /// <summary>
    /// Second stage, called by Invoke from SetResult. It hides the in-game and pause windows and
    /// stores the server's gold so a later GetResult sends that value. It then shows the failure
    /// view, whose tip text is chosen by the checkpoint's match type, when no star was earned, or
    /// the success root otherwise. Finally it fills both through the long SetResult.
    /// </summary>
    public void SetResultDelay()
    {
        PveResultUIData data = myData;

        Core.EventSystem.RaiseWindowVisible(UISTATE.INGAME_PANEL, false);
        Core.EventSystem.RaiseWindowVisible(UISTATE.PVE_PAUSE, false);

        pve_data_manager.Instance.data.obtain_gold_count = data.goldAdd;
        if (pve_data_manager.Instance.data.stars == 0)
        {
            failObject.SetActive(true);
            pve_map_data cur_map = pve_map_config.Instance.current_map;
            check_point mcheckpoint = cur_map.current_points[cur_map.current_check_point];
            failLabel.text = AssetSysTextManager.Inst.GetText("GAME_FAIL_TIP" + mcheckpoint.match_type);
            ShowTutor(failClose, true);
        }
        else
        {
            root.SetActive(true);
            ShowTutor(m_closebtn, false);
        }
        SetResult(data.result, data, data.items, data.expAdd, data.goldAdd, data.expBefore,
        data.expAfter, data.gemAdd, data.addlucci, data.addmoreExp, data.levelUpflg, data.record);

        StartCoroutine("WaitingReturn");
    }

    /// <summary>
    /// Shows at most three rewards, one per slot. Any further items are not shown. Type 7 icons are
    /// resized to their sprite's native size.
    /// </summary>
    private void ShowItems(List<EndItem> items)
    {
        m_SpriteItem1.enabled = false;
        m_SpriteItem2.enabled = false;
        m_SpriteItem3.enabled = false;

        if (items.Count > 0)
        {
            EndItem item = items[0];
            m_SpriteItem1.enabled = true;
            set_reward_icon(m_SpriteItem1, item.index);
            if (item.type == 7)
            {
                m_SpriteItem1.MakePixelPerfect();
            }
        }

        if (items.Count > 1)
        {
            EndItem item = items[1];
            m_SpriteItem2.enabled = true;
            set_reward_icon(m_SpriteItem2, item.index);
            if (item.type == 7)
            {
                m_SpriteItem2.MakePixelPerfect();
            }
        }

        if (items.Count > 2)
        {
            EndItem item = items[2];
            m_SpriteItem3.enabled = true;
            set_reward_icon(m_SpriteItem3, item.index);
            if (item.type == 7)
            {
                m_SpriteItem3.MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// Does nothing if the item group is not assigned, and in that case the "no item" label stays
    /// hidden too.
    /// </summary>
    private void ShowNoItems()
    {
        if (null != m_ItemGroupObj)
        {
            m_ItemGroupObj.SetActive(false);
            m_LabelNoItem.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only a loss changes the screen: it hides the reward group even when rewards were found.
    /// </summary>
    private void ShowResultTitle(PVE_RESULT_TYPE type)
    {
        switch (type)
        {
            case PVE_RESULT_TYPE.WIN:
                break;
            case PVE_RESULT_TYPE.PERFECT:
                break;
            case PVE_RESULT_TYPE.LOSE:
                if (null != m_ItemGroupObj)
                {
                    m_ItemGroupObj.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Lights stars from Star3 downward: 2 stars lights Star3 and Star2 and leaves Star1 as
    /// background.
    /// </summary>
    private void ShowStar(int starCount)
    {
        if (starCount > 0)
            m_SpriteStar3.spriteName = "Star";
        else
            m_SpriteStar3.spriteName = "StarBg";

        if (starCount > 1)
            m_SpriteStar2.spriteName = "Star";
        else
            m_SpriteStar2.spriteName = "StarBg";

        if (starCount > 2)
            m_SpriteStar1.spriteName = "Star";
        else
            m_SpriteStar1.spriteName = "StarBg";
    }

    /// <summary>
    /// Always stops the return countdown. On success it raises the in-game tutorial steps attached
    /// to the close button; on failure it raises none.
    /// </summary>
    private void ShowTutor(GameObject closeBtn, bool isFail)
    {
        StopCoroutine("WaitingReturn");
        if (isFail == false)
        {
            Core.EventSystem.RaiseShowNewerTutorInGame("2005", closeBtn);
            Core.EventSystem.RaiseShowNewerTutorInGame("2019", closeBtn);
            Core.EventSystem.RaiseShowNewerTutorInGame("2024", closeBtn);
            Core.EventSystem.RaiseShowNewerTutorInGame("2022", closeBtn);
            Core.EventSystem.RaiseShowNewerTutorInGame("2023", closeBtn);
            Core.EventSystem.RaiseShowNewerTutorInGame("2018", closeBtn);
        }
    }

    /// <summary>
    /// Handles the server's reply to a replay request. A non-zero code shows a power warning: one
    /// callback sets PveMapSelecter.BUYPOWER and the other restarts the countdown. On success with
    /// a known point id it resets the race data, loads the stage's track settings and silences
    /// sound. The scene is changed only if this panel is active; an unknown point id does nothing.
    /// </summary>
    private void start_game(PveBeginRep packet)
    {
        if (packet.GetCode() != 0)
        {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OK, 3.0f,
                new MessageCallBack(() =>
                {
                    PveMapSelecter.BUYPOWER = true;
                    return;
                }), new MessageCallBack(() =>
                {
                    StartCoroutine("WaitingReturn");
                }));
            return;
        }

        pve_map_data cur_map = pve_map_config.Instance.current_map;
        int pointId = packet.GetPvePointIdx();
        if (pve_map_data.all_check_points.ContainsKey(pointId))
        {
            check_point mcheckpoint = pve_map_data.all_check_points[packet.GetPvePointIdx()];
            iOSEvent.StartPve(mcheckpoint.track_name + "("+GetDiffcult(cur_map.pve_difficulty)+")");
            pve_data_manager.Instance.reset();
            PveManager.Instance.InitTrackParam(mcheckpoint.ai);

            EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.NONE);
            if (this.gameObject.activeSelf)
            {
                StartCoroutine(ChangeScene());
            }
        }
    }

    private void UnRegisterEvents()
    {
        Core.EventSystem.showPVEResult -= new EventSystem.ShowPVEResult(GetResult);
        Core.EventSystem.RefreshPveResult -= new EventSystem.EventWithOneParam<PveResultUIData>(SetResult);
        Core.EventSystem.PhpConnectFailure -= new EventSystem.DelegateNoParam(ForceQuit);
        Core.EventSystem.StartResultCountDownEvent -= new EventSystem.StartResultCountDownHandle(CountDown);
    }

    /// <summary>
    /// Waits ten seconds and then ends.
    /// </summary>
    private System.Collections.IEnumerator WaitingReturn()
    {
        yield return new WaitForSeconds(10.0f);
    }
}
