/*
 * Runs a four-slot team waiting room for a multiplayer kart match. Each time it is enabled after
 * the main menu has loaded, it subscribes to Core.EventSystem events, rebuilds the player slots
 * from userData, checks the player's oil and starts countdowns. A non-host presses start to become
 * ready, and the host starts a quick-start match request once everyone is ready. Update watches
 * the LogicManage flags matchStart and needUpdateMatchState, which are written here and elsewhere,
 * and switches the start button to match them. A quick-start result rewrites the room data, picks
 * a random track and requests a game start; the match-start event then runs a three-second
 * countdown and changes the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Pvp;

public class PVPTeamUp : MonoBehaviour
{
	public GameObject   start ;	
	public GameObject   close ;

	/// <summary>
	/// Set true only by OnClose, so that OnRelayClose can tell a user-requested exit from a dropped
	/// relay connection. OnEnable clears it again.
	/// </summary>
	private bool NormalClose = false;

	public UILabel startLabel;
	public UILabel startCostLabel;
	public UISprite startButton;
	public GameObject startAnimation;

	public UILabel countDownTip;
	public UILabel countDown;

	public UILabel finalCountDown;
	public GameObject finalCountCover;

	public ChooseCar chooseCar;
	[SerializeField] TweenScale ts;

	
	public GameObject m_NormalItemObj;
	public GameObject m_RandItemObj1;
	public GameObject m_RandItemObj2;
	public UIGrid m_MatchItemGrid;


	public MapSelection mapSelection;

	
	/// <summary>
	/// Slot 0 holds the moderator in refresh_player_info. Start hooks click handlers onto slots 0
	/// and 1 only.
	/// </summary>
	public pvp_player_info[] player_list = new pvp_player_info[4];

	public InviteFriend inviteFriend;

	public GameObject chatBtn;
	public GameObject chatDialog;

	public GameObject contClickObj;
	
	public GameObject messageBox;
	public GameObject messageOkBtn;
	public GameObject messageCancelBtn;
	public UILabel message;

	public UIEffectController Effect_startBtn;

	float countDownTime;
	/// <summary>
	/// True only when the room holds more than one user and every user has Ready == 1. Recomputed
	/// on each refresh_player_info.
	/// </summary>
	bool canStart = false;
	/// <summary>
	/// Next free non-moderator slot while the data array is being filled.
	/// </summary>
	int player_index;
	/// <summary>
	/// Set by RefreshFinalInfo once a match is found. While it is set, OnStart ignores presses.
	/// </summary>
	bool isCounting = false;
	bool isMatching = false;

    private List<MatchItem> m_MatchItemList = new List<MatchItem>();

	
	/// <summary>
	/// Runs once, not on every enable. The chat handler is assigned with = rather than +=, so it
	/// replaces any other click handler on that button.
	/// </summary>
	void Start()
	{
		for(int i = 0; i < 2; i++)
		{
			UIEventListener.Get (player_list[i].gameObject).onClick += OnSlotClick;
		}

		ShowMatchItems();

		UIEventListener.Get(close).onClick += OnClose;
		UIEventListener.Get(start).onClick += OnStart;
		  

		UIEventListener.Get(chatBtn).onClick = delegate(GameObject obj)
        {
			chatDialog.SetActive(true);
		};
	}

	
	/// <summary>
	/// Repeated on every activation. Nothing is set up or registered unless RushMainMenu.mainLoaded
	/// is true. The shared LogicManage flags are reset first so that Update does not act on a
	/// previous session's match state.
	/// </summary>
	void OnEnable()
	{
		if(RushMainMenu.mainLoaded)
		{
			messageBox.SetActive(false);
			contClickObj.SetActive(false);

			RegisterEvent();
			refresh_player_info();
			Core.EventSystem.RaiseNetLoadingHandle(false);
			Core.EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, false);
			LogicManage.getLogicManage.canReturn = true;
			LogicManage.getLogicManage.needUpdateMatchState = false;
			LogicManage.getLogicManage.matchStart = false;
			
			canStart = false;
			isCounting = false;
			NormalClose = false;
			
			mapSelection.SetSelectionActive(false);
			// The item template is hidden; ShowMatchItems shows only its clones.
			m_NormalItemObj.SetActive(false);
			
			countDown.text = string.Empty;
			finalCountDown.text = string.Empty;
			finalCountCover.SetActive(false);
			Core.EventSystem.RaiseShowMask(true);

			// A non-host gets the 20-second timer at once and leaves when it runs out. The host's
			// timer starts only when refresh_player_info finds all players ready.
			if (RushNetworkManager.Inst.RushServer.Mode != RushSessionMode.HOST)
			{
				StartCoroutine("AutoCountDown");
				countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_READY_TIP");

			}
			else
			{
				countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP");
			}

			userData.Instance.mWaitRoomData.TrackIndex=0;
			Core.EventSystem.MacthTracChange();
			startCostLabel.text = GameParamManager.Instance.GetParam(CONFIG_PARAM.TEAM_ITEM_RACE_POWER).ToString();
			
			// The oil value is truncated before the comparison, so 4.7 oil against a cost of 5
			// fails. The OK button opens the oil shop. The room is left and the object
			// deactivated, which runs OnDisable and removes the events registered above.
			if((int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.TEAM_ITEM_RACE_POWER))
			{
				MessageCallBack okCallback = ()=>{

					RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                    Logic_Manager.Instance.showNetLoading(true);
                    KartPacketRequest.RushGetShop();
                };
				Core.EventSystem.RaiseMessageBox( AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0f, okCallback , null);
				
				KartPacketRequest.RushRoomOutRequest();
				userData.Instance.mWaitRoomData.RoomNumber = 0;
				this.gameObject.SetActive (false);
			}
			
			changeTweenModel(0f, 1f);
			// Refreshes the kart models 0.2 s later rather than in this frame.
			Invoke("OnKartRefresh",0.2f);
		}
	}
	
	/// <summary>
	/// The string forms of StopCoroutine match the string forms of StartCoroutine used throughout.
	/// CancelCountDown also stops AutoCountDown.
	/// </summary>
	void OnDisable()
	{
		UnRegisterEvent();
		CancelCountDown();
		StopCoroutine("CountDown");
		StopCoroutine("MatchingCountDown");
		chooseCar.gameObject.SetActive(false);
		Core.EventSystem.RaiseShowMask(false);
		Pvp.LogicManage.getLogicManage.inviting = -1;
	}

	/// <summary>
	/// Clears needUpdateMatchState before acting, so each flagged change is handled once. The
	/// branches are: match in progress; match failed for a team member; match failed for the host,
	/// where start is re-enabled and the auto countdown restarts.
	/// </summary>
	void Update()
	{
		if (Pvp.LogicManage.getLogicManage.needUpdateMatchState)
		{
			Pvp.LogicManage.getLogicManage.needUpdateMatchState = false;
			if (LogicManage.getLogicManage.matchStart)
            {
				startLabel.text = AssetSysTextManager.Inst.GetText("MATCH_ING");
				StartCoroutine("MatchingCountDown");

				startButton.color = Color.gray;
				startButton.collider.enabled = false;
				Effect_startBtn.setActive(false);
				Logic_Manager.Instance.showNetLoading(true);
			}
			else if (LogicManage.getLogicManage.teamMember)
			{
				startLabel.text = AssetSysTextManager.Inst.GetText("MATCH_READY");
				startButton.color = Color.gray;
				startButton.collider.enabled = false;

				Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("MATCH_FAIL_M"), POPUP_MSG_TYPE.Tip, 0f, null, null) ;
				Logic_Manager.Instance.showNetLoading(false);
			}
			else
			{
				contClickObj.SetActive(false);
				
				startLabel.text = AssetSysTextManager.Inst.GetText("MATCH_START");
				startButton.color = Color.white;
				startButton.collider.enabled = true;
				Effect_startBtn.setActive(true);
				
				Core.EventSystem.RaiseMessageBox( AssetSysTextManager.Inst.GetText("MATCH_FAIL_C"), POPUP_MSG_TYPE.Tip, 0f, null, null) ;
				StartCoroutine("AutoCountDown");
				Logic_Manager.Instance.showNetLoading(false);
			}
		}
	}

	/// <summary>
	/// Every += here is paired with a -= in UnRegisterEvent. Registering twice without a disable in
	/// between would run each handler twice.
	/// </summary>
	void RegisterEvent()
	{
		Core.EventSystem.SetRoomPlayerInfoLst += refresh_player_info;

		Core.EventSystem.CancelKickRepeat += CancelCountDown;

		Core.EventSystem.RefreshPlayerEvent += OnRefreshPlayer;

		Core.EventSystem.resQuickStartEvent += OnMatchingComplete;
		
		Core.EventSystem.ShowFriend += OnShowFriend;
		
		Core.EventSystem.MacthStartEvent += OnMatchStart;
		
		Core.EventSystem.OnRelayClose += OnRelayClose;
		Core.EventSystem.ChangeKartSuccessEvent+=OnConfirmItem;
	}
	
	void UnRegisterEvent()
	{
		Core.EventSystem.SetRoomPlayerInfoLst -= refresh_player_info;
		Core.EventSystem.CancelKickRepeat -= CancelCountDown;
		Core.EventSystem.RefreshPlayerEvent -= OnRefreshPlayer;
		Core.EventSystem.resQuickStartEvent -= OnMatchingComplete;
		Core.EventSystem.ShowFriend -= OnShowFriend;
		Core.EventSystem.MacthStartEvent -= OnMatchStart;
		Core.EventSystem.OnRelayClose -= OnRelayClose;
		Core.EventSystem.ChangeKartSuccessEvent-=OnConfirmItem;
	}

	/// <summary>
	/// For SINGLE or RECORD_AI games it only clears the room data. Otherwise the moderator goes to
	/// slot 0 and the other users fill slots 1 and up in dictionary order. For example, moderator A
	/// (ready), B (ready) and C (not ready) give [A, B, C, null] with canStart false. The local
	/// user's own entry sets the button: a moderator becomes HOST with the button disabled, an
	/// unready user gets an enabled Ready button, and a ready user gets a disabled one.
	/// </summary>
	void refresh_player_info()
	{
		if (KartManager.Instance.parameter_.gameType_ == GameType.SINGLE
			|| KartManager.Instance.parameter_.gameType_ == GameType.RECORD_AI)
		{
			userData.Instance.mUserDataDict.Clear();
			userData.Instance.mWaitRoomData.RoomNumber = 0;
			return;
		}
		
		player_index = 1;
		canStart = userData.Instance.mUserDataDict.Count > 1;
		
		MultiUserData[] data = new MultiUserData[4];
		foreach (KeyValuePair<int,MultiUserData> pair in userData.Instance.mUserDataDict)
		{
			if (pair.Value.UserID == KartOptions.Instance.DefaultUserSN)
			{
				if (pair.Value.Moderators == 1)
				{
					RushNetworkManager.Inst.RushServer.Mode = RushSessionMode.HOST;
					
					startLabel.text = AssetSysTextManager.Inst.GetText("MATCH_START");
					startButton.color = Color.gray;
					startButton.collider.enabled = false;
					Effect_startBtn.setActive(false);
				}
				else if (pair.Value.Ready == 0)
				{
					contClickObj.SetActive(false);
					
					startButton.color = Color.white;
					startButton.collider.enabled = true;
					Effect_startBtn.setActive(true);
					startLabel.text = AssetSysTextManager.Inst.GetText("MATCH_READY");
				}
				else
				{
					startButton.color = Color.gray;
					Effect_startBtn.setActive(false);
					startLabel.text = AssetSysTextManager.Inst.GetText("MATCH_READY");
					startButton.collider.enabled = false;
				}
			}
			
			if (pair.Value.Moderators == 1)
			{
				data[0] = pair.Value;
			}
			else
			{
				data[player_index] = pair.Value;
				player_index ++;
			}
			
			if (pair.Value.Ready != 1)
			{
				canStart = false;
			}
		}
		
		// Saves each slot's chat bubble (user id, text, timer) before refresh may move users
		// between slots, then hands the saved list to every slot's RecycleMessage.
		List<QuickChatStruct> chatList = new List<QuickChatStruct>();
		for(int i = 0; i < 4; i++)
		{
			QuickChatStruct qc = new QuickChatStruct();
			qc.userId = player_list[i].user_id;
			qc.content = player_list[i].chatMessage.text;
			qc.time = player_list[i].timer;
			chatList.Add(qc);
		}
		
		for(int i = 0; i < 4; i++)
		{
			player_list[i].refresh(data[i], false);
			// The second SetSelf flag is true for every slot when the local user is host;
			// otherwise it is true only for the local user's own slot.
			player_list[i].SetSelf(data[i] != null && data[i].UserID == KartOptions.Instance.DefaultUserSN, RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST || (data[i] != null && data[i].UserID == KartOptions.Instance.DefaultUserSN));
			player_list[i].RecycleMessage(chatList);
		}
		
		// When everyone is ready, the host's 20-second countdown restarts from full and calls
		// OnStart when it ends. Any other change cancels it.
		if (RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST)
		{
			countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP");
			
			if (canStart)
			{
				contClickObj.SetActive(false);
				startButton.color = Color.white;
				startButton.collider.enabled = true;
				Effect_startBtn.setActive(true);
				
				CancelCountDown();
				StartCoroutine("AutoCountDown");
			}
			else
			{
				CancelCountDown();
			}
		}
	}

	/// <summary>
	/// Fills the slots in plain dictionary order from 0, with no moderator placement. It reads the
	/// dictionary that updateUserData rebuilt with keys 0 to UserCount-1. It sets isCounting so
	/// that later start presses are ignored.
	/// </summary>
	void RefreshFinalInfo()
    {
		player_index = 0;
		canStart = userData.Instance.mUserDataDict.Count > 1;
		
		MultiUserData[] data = new MultiUserData[4];
		foreach (KeyValuePair<int,MultiUserData> pair in userData.Instance.mUserDataDict)
		{
			data[player_index] = pair.Value;
			player_index ++;
		}
		
		for(int i = 0; i < 4; i++)
		{
			player_list[i].refresh(data[i], false);
			player_list[i].SetSelf(data[i] != null && data[i].UserID == KartOptions.Instance.DefaultUserSN);
		}
		
		isCounting = true;
    }

	/// <summary>
	/// Acts only on empty slots, whose user id is null or empty. The friend-list reply arrives
	/// through ShowFriend to OnShowFriend, which restores isMainMenu.
	/// </summary>
	void OnSlotClick(GameObject obj)
	{
		pvp_player_info info = obj.GetComponent<pvp_player_info>();
		if(info != null && info.GetUserId() != KartOptions.Instance.DefaultUserSN && string.IsNullOrEmpty(info.GetUserId())  )
		{
			RushMainMenu.isMainMenu = false;
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.RushGetFriends();
		}
	}

	/// <summary>
	/// NormalClose is set even when canReturn blocks the exit. AutoCountDown calls this with a null
	/// object.
	/// </summary>
	void OnClose(GameObject go)
	{ 
		NormalClose = true;
		if(LogicManage.getLogicManage.canReturn)
		{
			KartPacketRequest.RushRoomOutRequest();
			
			userData.Instance.mWaitRoomData.RoomNumber = 0;
			StartCoroutine(showCloseAni());
		}
	}

	/// <summary>
	/// The cost animation plays on every accepted press. A non-host who is not yet ready sends
	/// ready = 1 and locks the button. The host may only request a match when all players are ready
	/// and no match is running. It then sets both LogicManage flags so that Update shows the
	/// matching state, and it starts the 30-second matching timer.
	/// </summary>
	void OnStart(GameObject obj)
	{
		if(isCounting)
		{
			return;
		}
		
		showStartAnimation(startAnimation);
		
		if (RushNetworkManager.Inst.RushServer.Mode != RushSessionMode.HOST)
		{
			if (!canStart)
			{
				KartPacketRequest.RushReadyChangeRequest(1);
				startLabel.text = AssetSysTextManager.Inst.GetText("MATCH_READY");

				startButton.color = Color.gray;
				Effect_startBtn.setActive(false);
				startButton.collider.enabled = false;

				CancelCountDown();
				contClickObj.SetActive(true);
			}
		}
		else
		{
			if (canStart && !LogicManage.getLogicManage.matchStart)
			{
				Req_Quick_Start_Data data = new Req_Quick_Start_Data(true);
				Core.EventSystem.RaiseReqQuickStart(data);
				LogicManage.getLogicManage.matchStart = true;
				LogicManage.getLogicManage.needUpdateMatchState = true;
				StartCoroutine("MatchingCountDown");
				
				CancelCountDown();
				contClickObj.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Also bound to the CancelKickRepeat event.
	/// </summary>
	void CancelCountDown()
	{
		StopCoroutine("AutoCountDown");
		countDown.text = string.Empty;
	}
	
	/// <summary>
	/// Counts 20 one-second ticks and turns red from 5 down (6 is white, 5 is red). When it ends,
	/// the host starts the match and a non-host leaves the room.
	/// </summary>
	IEnumerator AutoCountDown()
	{
		for( int i = 20 ; i >0 ; i-- )
		{
			countDown.text = i.ToString();
			
			if( i <= 5 )
			{
				countDown.color = Color.red;
			}
			else
			{
				countDown.color = Color.white;
			}
			yield return new WaitForSeconds(1f);
		}
		if (RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST)
		{
			OnStart(null);
		}
		else
		{
			OnClose(null);
		}
	}
	
	/// <summary>
	/// Shows the digits 3, 2 and 1, each for about one second. In the first half-second each digit
	/// shrinks from scale 5 to 1 and fades in; then it holds. For example, t1 = 0.25 gives t2 =
	/// 0.5, scale 3 and alpha 0.5.
	/// </summary>
	IEnumerator CountDown()
	{
		Logic_Manager.Instance.showNetLoading(false);
		finalCountCover.SetActive(true);
		for(int i = 3; i > 0; --i)
		{
			finalCountDown.text = i.ToString();
			
			float t1 = 0f;
			while (t1 < 1f)
			{
				float t2 = Mathf.Clamp01(t1 * 2f);
				finalCountDown.transform.localScale = Vector3.one * Mathf.Lerp(5, 1, t2);
				finalCountDown.alpha = Mathf.Lerp(0, 1, t2);
				t1 += Time.deltaTime;
				yield return null;
			}
		}
		
		Core.EventSystem.RaiseHideMainMenu();
		Logic_Manager.Instance.ChangScene("track_mainmenu","track_game");
	}
	
	/// <summary>
	/// Waits up to 30 s of frame time. It ends quietly if something else clears matchStart. On
	/// timeout it flags Update to show the failed-match state, and the host also sends a
	/// quick-start request with false.
	/// </summary>
	IEnumerator MatchingCountDown()
	{
		float count = 30f;
		while (count > 0f)
		{
			yield return null;
			count -= Time.deltaTime;
			if (!Pvp.LogicManage.getLogicManage.matchStart)
            {
				yield break;
            }
		}
		
		Pvp.LogicManage.getLogicManage.matchStart = false;
		Pvp.LogicManage.getLogicManage.needUpdateMatchState = true;
		if (RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST)
		{
			Req_Quick_Start_Data data = new Req_Quick_Start_Data(false);
			Core.EventSystem.RaiseReqQuickStart(data);
		}
	}

	/// <summary>
	/// p.slot is used as the dictionary key. Only the first slot whose user id matches is redrawn.
	/// </summary>
	void OnRefreshPlayer(RushChangeCarPacket p)
	{
		userData.Instance.mUserDataDict[p.slot].Kart = p.kart;
		for (int i = 0; i < player_list.Length; i ++)
		{
			if (player_list[i].GetUserId() == p.UsrId)
			{
				player_list[i].refresh(userData.Instance.mUserDataDict[p.slot], false);
				break;
			}
		}
	}
	
	/// <summary>
	/// Ignored after a user-requested close. Otherwise it reports the connection error and closes
	/// the room.
	/// </summary>
	void OnRelayClose()
	{
		if (!NormalClose)
		{
			MessageBoxManager.Instance.ShowMessage( AssetSysTextManager.Inst.GetText("CONNECT_SERVER_ERROR"), POPUP_MSG_TYPE.Tip, 0f, null, null) ;
			
			userData.Instance.mWaitRoomData.RoomNumber = 0 ;
			this.gameObject.SetActive(false);
			chatDialog.SetActive(false);
		}
	}
	
	/// <summary>
	/// A null result is ignored. updateUserData must run before RefreshFinalInfo, which reads the
	/// rebuilt dictionary. The track must be chosen before the game-start request.
	/// </summary>
	void OnMatchingComplete(Pvp.Res_Quick_Start_Data data)
	{
		if (data != null)
		{
			updateUserData(data);
			
			RefreshFinalInfo();
			userData.Instance.mWaitRoomData.TrackIndex=TrackDefinitionManager.Instance.RandomTrackByType(MATCH_TYPE.MULTI);
			KartPacketRequest.RushGameStartRequest();

			StopCoroutine("MatchingCountDown");
		}
	}
	
	void OnMatchStart()
	{
		// The track index is cast to byte when copied into the game parameters.
		KartManager.Instance.parameter_.track_ =  (byte)(userData.Instance.mWaitRoomData.TrackIndex);
		KartManager.Instance.parameter_.gameType_ = GameType.MULTI;

		iOSEvent.OnBegin("pvp_multi_team");

		StartCoroutine("CountDown");
	}

	void OnShowFriend()
	{
        Logic_Manager.Instance.showNetLoading(false);
        RushMainMenu.isMainMenu = true;
        inviteFriend.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The loop body runs only once because it ends in yield break. The object is deactivated after
	/// half the tween duration.
	/// </summary>
	IEnumerator showCloseAni()
	{
		while(true)
		{
			changeTweenModel(1f, 0f);
			yield return new WaitForSeconds(ts.duration * 0.5f);
			chatDialog.SetActive(false);
			this.gameObject.SetActive(false);
			yield break;
		}
	}

	/// <summary>
	/// Restarts the scale tween and then overwrites only x and y of from and to. (0, 1) scales the
	/// window in; (1, 0) scales it out.
	/// </summary>
	void changeTweenModel(float froma, float toa)
	{
		ts.Reset();
		ts.PlayForward();
		ts.from.x = froma;
		ts.from.y = froma;
		ts.to.x = toa;
		ts.to.y = toa;
	}

	/// <summary>
	/// Combines the permanent and disposable match items. It clones the template under the grid,
	/// naming the clones item1, item2 and so on, and fills each clone from the shop entry and the
	/// item config. Then it flags the grid to reposition and hides both random-item objects.
	/// </summary>
	void ShowMatchItems()
	{
        List<ShopItem> itemList = new List<ShopItem>();
        itemList.AddRange(ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_ITEM));

        List<ShopItem> itemTimeList = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_DISPOSABLE_ITEM);
        
		if (itemTimeList != null && itemTimeList.Count > 0)
        {
			itemList.AddRange(itemTimeList);
        }

		if (itemList.Count > 0)
        {
			int index = 0;
            foreach (ShopItem itemInfo in itemList)
            {
				index++;
                GameObject newItem = GameObject.Instantiate(m_NormalItemObj) as GameObject;
                if (null != newItem)
                {
                    newItem.name = "item" + index;
                    newItem.transform.parent = m_MatchItemGrid.transform;
	      			newItem.transform.localPosition = Vector3.zero;
					newItem.transform.localRotation = Quaternion.identity;
					newItem.transform.localScale = Vector3.one;
					Item configInfo = ItemManager.Instance.GetItemById(itemInfo.itemId);
					newItem.SetActive(true);

                    MatchItem newItemObj = newItem.GetComponent<MatchItem>();
                    if (null != newItemObj)
                    {
						 m_MatchItemList.Add(newItemObj);
						 newItemObj.Show(itemInfo.productId, itemInfo.priceType, itemInfo.price, configInfo.asset, configInfo.idx);
						UIEventListener.Get(newItem).onClick = OnMatchItemClick;
                    }
                }
            }
        }
		
		
		m_MatchItemGrid.repositionNow = true;
		
		m_RandItemObj1.SetActive(false);
		m_RandItemObj2.SetActive(false);

	}

	/// <summary>
	/// Builds the purchase prompt from the item's price, name and description. Both button handlers
	/// are reassigned with =, so only the most recently clicked item can be bought.
	/// </summary>
	void OnMatchItemClick(GameObject obj)
	{
		MatchItem matchItem = obj.GetComponent<MatchItem>();
		Item itemInfo = ItemManager.Instance.GetItemById(matchItem.itemidx);

		string msg = string.Format(AssetSysTextManager.Inst.GetText("BUY_MATCH_ITEM"), matchItem.item_price, itemInfo.item_name);

		msg += "\n" + itemInfo.item_desc;

		message.text = msg;
		messageBox.SetActive(true);

		UIEventListener.Get(messageOkBtn).onClick = delegate(GameObject go) 
		{
			KartPacketRequest.BuyItemCountRequest(matchItem.itemidx);
			messageBox.SetActive(false);
		};
		UIEventListener.Get(messageCancelBtn).onClick = delegate(GameObject go) 
		{
			messageBox.SetActive(false) ;
		};
	}
	
	/// <summary>
	/// Clones the object in place and prefixes its label with a minus sign. The clone rises 70
	/// units over 0.8 s while the clone and its label fade over 1 s. It is destroyed after 0.6 s,
	/// before either tween ends.
	/// </summary>
	private void showStartAnimation(GameObject obj)
	{
		GameObject go = (GameObject)GameObject.Instantiate(obj);
		
		go.transform.parent = obj.transform.parent;
		
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = obj.transform.localPosition;
		
		string labelText = go.GetComponentInChildren<UILabel>().text;
		
		go.GetComponentInChildren<UILabel>().text = "-" + labelText;
		
		TweenPosition tp = go.AddComponent<TweenPosition>();
		tp.from = go.transform.localPosition;
		tp.to = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y+70, go.transform.localPosition.z);
		tp.style = UITweener.Style.Once;
		tp.duration = 0.8f;
		
		
		TweenAlpha ta = go.AddComponent<TweenAlpha>();
		ta.from = 1f;
		ta.to = 0f;
		ta.style = UITweener.Style.Once;
		ta.duration = 1;
		
		TweenAlpha ta1 = go.GetComponentInChildren<UILabel>().gameObject.AddComponent<TweenAlpha>();
		ta1.from = 1f;
		ta1.to = 0f;
		ta1.style = UITweener.Style.Once;
		ta1.duration = 1;
		
		GameObject.Destroy(go, 0.6f);
	}

	/// <summary>
	/// User ids 0 and 1 go to the blue team, and ids 2 and 3 go to red only when more than two ids
	/// exist. Each user is stored under its index, and the local user's index becomes MyLocation.
	/// All four status values are 255, so their swapped argument order changes nothing.
	/// </summary>
	private void updateUserData(Pvp.Res_Quick_Start_Data p)
    {
        userData.Instance.mUserDataDict.Clear();
		KartManager.Instance.parameter_.gameType_ = GameType.MULTI;
		KartOptions.Instance.m_bNoMatching = false;

		userData.Instance.teamBlue.Clear();
		userData.Instance.teamRed.Clear();
		userData.Instance.teamBlue.Add(p.userID[0]);
		userData.Instance.teamBlue.Add(p.userID[1]);
		if (p.userID.Count > 2)
		{
			userData.Instance.teamRed.Add(p.userID[2]);
			userData.Instance.teamRed.Add(p.userID[3]);
		}

		for (int i = 0; i < p.UserCount; i++)
		{
			if (KartOptions.Instance.DefaultUserSN.Equals(p.userID[i]))
			{
				userData.Instance.mWaitRoomData.MyLocation = i;
			}
				
			int mStatus2 = 255,mStatus1 = 255,mStatus3 = 255,mStatus4 = 255;
			userData.Instance.mUserDataDict.Add(i,new MultiUserData(false,p.userID[i],p.Name[i],p.Character[i],p.Kart[i],p.Kart_engine[i],p.Kart_tire[i],mStatus1,mStatus2,mStatus4,mStatus3,p.Ready[i],
            p.RushPoint[i], p.Slot[i], 0, p.Lucci[i], p.StreakCount[i], 0));
		}

        RushNetworkManager.Inst.RushServer.Id = KartOptions.Instance.DefaultUserSN;
    }

	/// <summary>
	/// Redraws the kart in each of the four slots.
	/// </summary>
	void OnKartRefresh()
	{
		for(int i=0;i<player_list.Length;i++)
		{
			player_list[i].refreshKart();
		}
	}
	
	/// <summary>
	/// After a kart change succeeds, closes the car chooser and reliably sends a default
	/// RushChangeCarPacket over the relay.
	/// </summary>
	void OnConfirmItem()
	{
		chooseCar.gameObject.SetActive(false);
		RushChangeCarPacket p = new RushChangeCarPacket();
		RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_RELAY, p, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
	}

	/// <summary>
	/// Leaves the room and resets the invite state, like the OnDisable path.
	/// </summary>
	void RoomOut()
	{
		KartPacketRequest.RushRoomOutRequest();
		Pvp.LogicManage.getLogicManage.inviting = -1;
	}
}
