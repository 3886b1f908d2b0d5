/*
 * Drives one player slot in a PvP room lobby. It fills NGUI widgets (name, kart sprite, rank,
 * attribute, host, ready and VIP markers) either from a MultiUserData or from separate fields,
 * shows timed chat bubbles, and runs the race-start countdown when the slot's user_id equals
 * KartOptions' DefaultUserSN. Awake records the widgets' starting local positions so that
 * refreshKart can restore them. When LogicManage's isRP flag is set, refresh hides player_info,
 * and refreshKart reparents the name, kart, ready icon and chat box to the slot root; ResetPlace
 * and the field-based refresh move them back. Chat arrives through EventSystem while the slot is
 * enabled, and Update counts down the bubble's timer.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Pvp;
using Core;
using System.Collections.Generic;

public class pvp_player_info : MonoBehaviour {
    public UILabel recentGrade;//最近战绩
    public UILabel state_tip;//状态提示
    public UIButton player_btn;//玩家信息按钮
    public UILabel playername;//玩家昵称
    public UISprite glove_icon;//手套图标
    public UILabel property;//属性I S D T
    public UISprite car_icon;//车图标
    public UISprite selfTip;
    public UISprite m_carlevel;//车等级
    public UISprite host_icon;//房主图标
    public UISprite ready_icon;//准备图标
    public UnityEngine.GameObject vipBg1;//VIP框
    public UnityEngine.GameObject vipBg2;//VIP背景
    public UnityEngine.GameObject prepare_icon;//准备背景
    // 1准备 0未准备 
    private int state = 0;
    public UnityEngine.GameObject player_info;//玩家信息（空房间界面时隐藏）
    public UnityEngine.GameObject no_player_info;//无玩家信息（空房间界面时显示）
    public UnityEngine.GameObject RandomKartIcon;
    public UnityEngine.GameObject RandomKartScroll;
    /// <summary>
    /// Looked up once in Awake among RandomKartScroll's children; it stays null when that scroll is
    /// not assigned, and refresh(kart) checks for that.
    /// </summary>
    TweenPosition randomTween;
    public UISprite car_icon_random;
    public UILabel friendInviteHint;
    public UISprite loading;
    public UILabel m_carname;
    public UILabel m_winner_number;
    public UISprite[] stars;
    //chat
    public UnityEngine.GameObject chatBox;
    public UILabel chatMessage;
    /// <summary>
    /// Seconds the chat bubble still has to show; 0 means hidden, and Update counts it down each
    /// frame.
    /// </summary>
    public float timer = 0;
    public string user_id;
	public bool isEmpty = false;

    // car icon pos
    Vector3 pos;
    /// <summary>
    /// pos1, pos2 and pos3 hold the name, ready icon and chat box positions, the same way pos holds
    /// the kart icon's.
    /// </summary>
    Vector3 pos1;
    Vector3 pos2;
    Vector3 pos3;

    /// <summary>
    /// Value that CheckTimer shows and then decrements each second; MatchStart resets it to 5
    /// before starting the timer.
    /// </summary>
    private int GAME_START_COUNT = 5;
    bool firstInit = false;

	// Use this for initialization
    void Awake()
    {
        chatBox.SetActive(false);

        if (RandomKartScroll != null)
        {
            randomTween = RandomKartScroll.GetComponentInChildren<TweenPosition>();
        }

        // These are read before any refreshKart or reparenting runs, so they are the layout that
        // refreshKart snaps the widgets back to.
        pos = car_icon.transform.localPosition;
        pos1 = playername.transform.localPosition;
        pos2 = ready_icon.transform.localPosition;
        pos3 = chatBox.transform.localPosition;
    }

    /// <summary>
    /// 改变准备或未准备状态
    /// </summary>
    void ChangeReadyState(UnityEngine.GameObject obj)
    {
        // State 0 asks the server for ready (1), and any other value asks for 0. The local state
        // is not changed here; it follows usr.Ready on the next refresh.
        if (state == 0)
        {
            KartPacketRequest.RushReadyChangeRequest(1);
        }
        else
        {
            KartPacketRequest.RushReadyChangeRequest(0);
        }
    }

	/// <summary>
	/// Sets only the id, name and kart sprite. It only ever turns the host icon on; hiding it is
	/// left to refresh.
	/// </summary>
	public void initUserInfo(MultiUserData usr)
	{
		user_id = usr.UserID;
		playername.text = usr.Name;
		AtlasManager.Instance.SetSprite(ref car_icon, usr.Kart);
		AtlasManager.Instance.SetSprite(ref car_icon, usr.Kart);
        if (usr.Moderators == 1 && host_icon != null) {
			host_icon.gameObject.SetActive(true);
		}
	}

    void game_btn()
    {
        // Besides the 0/1 that refresh assigns, this uses codes 2 to 4. From 1 it sends a ready
        // request and moves to 2, and from 3 it moves to 2 with no request.
        if (state == 1)//已准备
        {
            state = 2;
            KartPacketRequest.RushReadyChangeRequest(1);
        }
        if (state == 3)//准备中
        {  
            state = 2;
        }
        if (state == 4)//未准备好
        {
            // From state 4, personal item mode starts the game directly. Team item mode opens the
            // matching window and asks for a quick start. Other race types do nothing.
            if (LogicManage.getLogicManage.selectType == RaceType.Person_Item_Model)
            {
                KartPacketRequest.RushGameStartRequest();
                EventSystem.RaiseCancelKickRepeat();
            }
            else if (LogicManage.getLogicManage.selectType == RaceType.Team_Item_Model)
            {
                Req_Quick_Start_Data data = new Req_Quick_Start_Data(true);
                // The window is created before it is made visible, and the countDown flag is set
                // before the quick-start request goes out.
                EventSystem.RaiseWindowCreate(UISTATE.UIMATCHING);
                EventSystem.RaiseWindowVisible(UISTATE.UIMATCHING, true);
                LogicManage.getLogicManage.countDown = true;
                EventSystem.RaiseReqQuickStart(data);
            }
        }
    }
	/// <summary>
	/// 初始化玩家状态
	/// </summary>
    public void refresh(MultiUserData usr, bool isFriendInvite = false)
    {
        if (loading != null)
        {
            // The loading sprite and the friend-invite hint are mutually exclusive: an invite
            // shows the hint, otherwise loading shows.
            loading.gameObject.SetActive(!isFriendInvite);
        }
        if (friendInviteHint != null)
        {
            friendInviteHint.gameObject.SetActive(isFriendInvite);
        }
		// A null user clears the id and name, marks the slot empty and shows the no-player panel.
		user_id = usr == null ? "" : usr.UserID;
		isEmpty = usr == null;
        playername.text = usr == null ? "" : usr.Name;
		bool hostIconVisible = usr == null ? false : usr.Moderators == 1;
        host_icon.gameObject.SetActive(hostIconVisible);
		no_player_info.gameObject.SetActive(usr == null);
        playername.gameObject.SetActive(true);
        if (RandomKartIcon != null)
        {
            // The random-kart icon and the ready icon show only in RP mode for an occupied slot.
            bool bPrepare = LogicManage.getLogicManage.isRP && usr != null;
            RandomKartIcon.gameObject.SetActive(bPrepare);
            ready_icon.gameObject.SetActive(bPrepare);
        }
        if (RandomKartScroll != null)
        {
            RandomKartScroll.gameObject.SetActive(false);
        }
        if (LogicManage.getLogicManage.isRP)
        {
            // From here on, RP mode treats every slot as empty. player_info is hidden and no kart,
            // rank or VIP details are filled, yet user_id, name and isEmpty keep the real user's
            // values.
            usr = null;
        }
        if (usr == null)
        {
            player_info.gameObject.SetActive(false);
            return;
        }
        state = usr.Ready;
        player_info.gameObject.SetActive(true);
        // The host never shows the ready or prepare icon, whatever its Ready value. Others show
        // ready when Ready is 1 and prepare otherwise.
        if (usr.Moderators == 1)
        {
            host_icon.gameObject.SetActive(true);
            ready_icon.gameObject.SetActive(false);
            prepare_icon.gameObject.SetActive(false);

        }
        else
        {
            host_icon.gameObject.SetActive(false);

            if (usr.Ready == 1)
            {
                ready_icon.gameObject.SetActive(true);
                prepare_icon.gameObject.SetActive(false);
            }
            else
            {
                ready_icon.gameObject.SetActive(false);
                prepare_icon.gameObject.SetActive(true);
            }
        }   
		// VIP levels 1–3 show vipBg1 and levels above 3 show vipBg2; 0 or below hides both. For
		// example, VIPLevel 5 shows only vipBg2.
		if (usr.VIPLevel > 0) {
			if (usr.VIPLevel > 3)
            {
                vipBg1.SetActive(false);
				vipBg2.SetActive(true);
			}
			else
            {
                vipBg1.SetActive(true);
				vipBg2.SetActive(false);
			}
		} else {
            vipBg1.SetActive(false);
			vipBg2.SetActive(false);
        }
		
        AtlasManager.Instance.SetSprite(ref car_icon, usr.Kart);
		// The rank sprite, attribute label and kart name all come from the item record for the
		// kart id.
		Item item = ItemManager.Instance.GetItemById(usr.Kart);
        SetRank((KART_RANK)item.m_Rank, ref m_carlevel);
        SetAttributeName((ATTRIBUTE_TYPE)item.attri_desc);
        m_carname.text = ItemManager.Instance.GetItemById(usr.Kart).item_name;
    }

    /// <summary>
    /// 初始化玩家状态
    /// </summary>
    public void refresh(string userID, string userName, bool isHost, bool isReady, int kart, int vipLevel, bool isFriendInvite = false)
    {
        // Unlike the MultiUserData overload, this one always fills an occupied slot. It ignores RP
        // mode and leaves RandomKartIcon untouched.
        user_id = userID;

		isEmpty = false;
		playername.text = userName;
		host_icon.gameObject.SetActive(isHost);
		no_player_info.gameObject.SetActive(false);
		playername.gameObject.SetActive(true);
		if (RandomKartScroll != null)
		{
			RandomKartScroll.gameObject.SetActive(false);
		}

        // Moves the widgets back under player_info, as ResetPlace does, undoing refreshKart's RP
        // reparenting so they show with the panel again.
        chatBox.transform.parent = player_info.transform;
        playername.transform.parent = player_info.transform;
        car_icon.transform.parent = player_info.transform;
        car_icon.gameObject.SetActive(true);
        ready_icon.transform.parent = player_info.transform;

        // Maps the flag onto the 0/1 codes that ChangeReadyState toggles between.
        state = isReady ? 1 : 0;
		player_info.gameObject.SetActive(true);

		if (isHost)
        {
            host_icon.gameObject.SetActive(true);
            ready_icon.gameObject.SetActive(false);
            prepare_icon.gameObject.SetActive(false);
        }
        else
        {
            host_icon.gameObject.SetActive(false);

            if (isReady)
            {
                ready_icon.gameObject.SetActive(true);
                prepare_icon.gameObject.SetActive(false);
            }
            else
            {
                ready_icon.gameObject.SetActive(false);
                prepare_icon.gameObject.SetActive(true);
            }
        }
        if (vipLevel > 0)
        {
            if (vipLevel > 3)
            {
                vipBg1.SetActive(false);
                vipBg2.SetActive(true);
            }
            else
            {
                vipBg1.SetActive(true);
                vipBg2.SetActive(false);
            }
        }
        else
        {
            vipBg1.SetActive(false);
            vipBg2.SetActive(false);
        }
        AtlasManager.Instance.SetSprite(ref car_icon, kart);
        Item item = ItemManager.Instance.GetItemById(kart);
        SetRank((KART_RANK)item.m_Rank, ref m_carlevel);
        SetAttributeName((ATTRIBUTE_TYPE)item.attri_desc);
        m_carname.text = ItemManager.Instance.GetItemById(kart).item_name;

		if (loading != null)
		{
			loading.gameObject.SetActive(!isFriendInvite);
		}
		if (friendInviteHint != null)
		{
			friendInviteHint.gameObject.SetActive(isFriendInvite);
		}
    }

    public void refreshKart()
    {
        // MakePixelPerfect resizes each widget to its native size, and then each widget is put
        // back at the position saved in Awake.
        car_icon.MakePixelPerfect();
        car_icon.transform.localPosition = pos;

        playername.MakePixelPerfect();
        playername.transform.localPosition = pos1;

        ready_icon.MakePixelPerfect();
        ready_icon.transform.localPosition = pos2;

        // Every widget under the chat box is resized the same way before the box itself is
        // repositioned.
        UIWidget[] chatBoxWidget = chatBox.GetComponentsInChildren<UIWidget>();

        for (int i = 0; i < chatBoxWidget.Length; ++i)
        {
            chatBoxWidget[i].MakePixelPerfect();
        }
        chatBox.transform.localPosition = pos3;

        // In RP mode player_info is hidden, so these widgets are moved to the slot root to stay
        // visible. The kart icon is hidden instead, because the random-kart scroll takes its
        // place.
        if (LogicManage.getLogicManage.isRP)
        {
            chatBox.transform.parent = base.gameObject.transform;
            playername.transform.parent = base.gameObject.transform;
            car_icon.transform.parent = base.gameObject.transform;
            car_icon.gameObject.SetActive(false);
            ready_icon.transform.parent = base.gameObject.transform;
        }
    }

    /// <summary>
    /// Inverse of refreshKart's RP branch: the widgets go back under player_info and the kart icon
    /// shows again.
    /// </summary>
    public void ResetPlace()
    {
        chatBox.transform.parent = player_info.transform;
        playername.transform.parent = player_info.transform;
        car_icon.transform.parent = player_info.transform;
        car_icon.gameObject.SetActive(true);
        ready_icon.transform.parent = player_info.transform;
    }

    /// <summary>
    /// 初始化房间选择车辆的动画
    /// </summary>
    public void refresh(RoomInRPKarts.Kart kart)
    {
        // Swaps the placeholder icon for the scroll showing the chosen kart. The tween is reset
        // and then played forward over 3 seconds, so each call restarts the animation from its
        // start.
        if (RandomKartIcon != null)
        {
            RandomKartIcon.gameObject.SetActive(false);
        }
        if (car_icon_random != null)
        {
            AtlasManager.Instance.SetSprite(ref car_icon_random, kart.itemID);
        }
        if (RandomKartScroll != null)
        {
            RandomKartScroll.gameObject.SetActive(true);
        }
        if (randomTween != null)
        {
            randomTween.Reset();
            randomTween.duration = 3;
            randomTween.PlayForward();
        }
    }

    public string GetUserId()
    {
        return user_id;
    }
	
    private void MatchStart()
    {
        // Only the slot whose user_id matches DefaultUserSN acts. It blocks returning, starts
        // CheckTimer every second after a one-second delay, and hides the player button.
        if (user_id == KartOptions.Instance.DefaultUserSN)
        {
            GAME_START_COUNT = 5;
            LogicManage.getLogicManage.canReturn = false;
            InvokeRepeating("CheckTimer", 1f, 1f);
            if (player_btn != null) { player_btn.gameObject.SetActive(false); }
            //技能 节油
            List<Skill> skillList = KartOptions.Instance.FindSkill(SKILL_TYPE.SAVEOIL);
            // Each SAVEOIL skill rolls 0–99 and adds one oil when the roll is below its precent.
            // With precent 30, a roll of 29 adds one and a roll of 30 does not.
            foreach (Skill skill in skillList)
            {
                UnityEngine.Random.seed = (int)Time.time;
                int randNum = UnityEngine.Random.Range(0, 100);
                int chance = skill.precent;
                if (randNum < chance)
                {
                    KartOptions.Instance.Current_Oil += 1;
                }
            }
            KartOptions.Instance.CurrnetOil--;
            //更新
            EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_OIL);
        }
    }
    private void CheckTimer()
    {
        // The label shows the count before it is decremented, so the ticks read 5, 4, 3, 2, 1. The
        // sixth tick finds 0, cancels the timer, resets the sound and changes scene, and still
        // writes 0 to the label in that same tick.
        if (GAME_START_COUNT == 0)
        {
            CancelInvoke("CheckTimer");
            EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.NONE);
            //开始赛车
            Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
        }
        //倒计时显示
        if (state_tip != null) 
        {
            state_tip.fontSize = 40;
            state_tip.text = (GAME_START_COUNT--).ToString();
            
        }
    }
	
    #region chatMessage

    public bool OnChatMessage(string userId, string content, float time = 2f)
    {
        // Accepts a message only for this slot's user, with non-empty text and a display time
        // above 0.5 s. The true result lets RecycleMessage stop at the first match.
        if (user_id.Equals(userId)  && !string.IsNullOrEmpty(content) && time > 0.5f)
        {
            chatMessage.text = content;
            chatBox.SetActive(true);
            timer = time;
	    	return true;
        }
	    return false;
    }

    public void RecycleMessage(List<QuickChatStruct> tempList)
    {
        foreach (QuickChatStruct item in tempList)
        {
            // The first matching message wins. If none match, including when the list is empty,
            // the bubble is closed.
            if (OnChatMessage(item.userId, item.content, item.time)) return;
        }
        CloseChat();
    }

    public void CloseChat()
    {
        timer = 0f;
        chatBox.SetActive(false);
    }

    #endregion

    #region Monobehaviour方法
    void OnEnable()
    {
        // Subscribed only while enabled, paired with OnDisable. Each enable also hides the prepare
        // icon and any leftover chat bubble.
        EventSystem.onReciveChatMassageInRoom += onReciveChatMassageInRoom;
        prepare_icon.gameObject.SetActive(false);
        chatBox.SetActive(false);
        timer = 0f;
    }

    void OnDisable()
    {
        EventSystem.onReciveChatMassageInRoom -= onReciveChatMassageInRoom;
    }

    void OnDestroy()
    {
        // Removes MatchStart from MacthStartEvent so the destroyed slot no longer receives it.
        EventSystem.MacthStartEvent -= MatchStart;
    }

    void onReciveChatMassageInRoom(ReciveMessageInRoomPacket packet)
    {
        // Incoming room chat uses the default two-second display time.
        this.OnChatMessage(packet.useridx, packet.message, 2f);
    }

    void Update()
    {
        // A bubble given 2 seconds hides on the first frame after about 2 seconds of accumulated
        // deltaTime.
        if (timer > 0f)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                timer = 0;
                chatBox.SetActive(false);
            }
        }
    }
    #endregion

    #region Logic
    private void SetAttributeName(ATTRIBUTE_TYPE attr_desc)
    {
        switch (attr_desc)
        {
            case ATTRIBUTE_TYPE.SPEED_ATTRIBUTE: property.text = AssetSysTextManager.Inst.GetText("SPEED_ATTRIBUTE"); break;
            case ATTRIBUTE_TYPE.ATTACK_ATTRIBUTE: property.text = AssetSysTextManager.Inst.GetText("ATTACK_ATTRIBUTE"); break;
            case ATTRIBUTE_TYPE.DEFENCE_ATTRIBUTE: property.text = AssetSysTextManager.Inst.GetText("DEFENCE_ATTRIBUTE"); break;
            case ATTRIBUTE_TYPE.BALANCE_ATTRIBUTE: property.text = AssetSysTextManager.Inst.GetText("BALANCE_ATTRIBUTE"); break;
            // Unknown attribute types leave the label blank rather than keeping the previous
            // kart's text.
            default: property.text = ""; break;
        }
    }

    //设置等级
    private void SetRank(KART_RANK rank, ref UISprite sprite)
    {
        // Ranks other than C, B, A and S leave the sprite's previous name unchanged.
        switch (rank)
        {
            case KART_RANK.C: sprite.spriteName = "Quality_C"; break;
            case KART_RANK.B: sprite.spriteName = "Quality_B"; break;
            case KART_RANK.A: sprite.spriteName = "Quality_A"; break;
            case KART_RANK.S: sprite.spriteName = "Quality_S"; break;
        }
    }
    #endregion

    public void SetSelf(bool state)
    {
        // One flag drives both the slot's collider and the self marker; the overload below sets
        // them separately.
        this.collider.enabled = state;
        selfTip.gameObject.SetActive(state);
    }
    public void SetSelf(bool selfTip,bool collider)
    {
        this.collider.enabled = collider;
        this.selfTip.gameObject.SetActive(selfTip);
    }

    public void teamIdentify()
    {
    }
}
