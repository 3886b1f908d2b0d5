/*
 * Drives a multiplayer waiting room. On enable it hooks room events, fills the four player slots
 * from the shared user dictionary, and uses the local user's Moderators flag to decide whether
 * this device is host or client. The host starts the game by pressing start or when the auto timer
 * runs out; a client sends a ready request instead. When the match-start event arrives, a visual
 * countdown runs and then the menu scene is swapped for the game scene. Leaving sends a room-out
 * request and clears the stored room number; an unexpected relay close shows an error and hides
 * the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pvp;
using UnityEngine;

public class pvpFriend : MonoBehaviour
{
	/// <summary>
	/// Match items built once by ShowMatchItems; OnStart reads which of them are selected.
	/// </summary>
	private List<MatchItem> m_MatchItemList = new List<MatchItem>();

	/// <summary>
	/// Four fixed UI slots. refresh_player_info puts the moderator in slot 0 and fills the other
	/// users from slot 1 upward.
	/// </summary>
	public pvp_player_info[] player_list = new pvp_player_info[4];

	/// <summary>
	/// Upper bound for the click-listener loop in Start, so it must not exceed the length of
	/// player_list.
	/// </summary>
	private int m_MaxPlayerCount = 4;

	public GameObject close_btn;

	public MapSelection mapSelection;

	public UISprite startButton;

	public UILabel startLabel;

	public GameObject startAnimation;

	public ChooseCar chooseCar;

	public GameObject contClickObj;

	public GameObject m_NormalItemObj;

	public GameObject m_RandItemObj1;

	public GameObject m_RandItemObj2;

	public UIGrid m_MatchItemGrid;

	public UILabel countDownTip;

	public UILabel countDown;

	public UILabel finalCountDown;

	public GameObject finalCountCover;

	public GameObject chatBtn;

	public GameObject chatDialog;

	public GameObject messageBox;

	public GameObject messageOkBtn;

	public GameObject messageCancelBtn;

	public UILabel message;

	public UIEffectController Effect_startBtn;

	/// <summary>
	/// Scale tween on the panel. changeTweenModel drives it from 0 to 1 when the panel opens and
	/// from 1 to 0 before it closes.
	/// </summary>
	[SerializeField]
	private TweenScale ts;

	/// <summary>
	/// Set by return_back before the room-out request, so OnRelayClose treats the close that
	/// follows as expected and shows no error.
	/// </summary>
	private bool NormalClose;

	/// <summary>
	/// Recomputed by refresh_player_info. It is true only when enough users are present and every
	/// one of them has Ready == 1.
	/// </summary>
	private bool canStart;

	/// <summary>
	/// Next free non-moderator slot while users are placed; reset to 1 on each refresh.
	/// </summary>
	private int player_index;

	private int ready_countdown;

	private TweenPosition tween_position_left;

	private TweenPosition tween_position_right;

	private GameObject m_CurPlayerItem;

	/// <summary>
	/// Guard so RepeatCountDown never schedules ReadyCountdown twice; CancelCountDown clears it.
	/// </summary>
	private bool m_bIsCountingdown;

	private bool isNeedLoading;

	/// <summary>
	/// Shows a 20-second timer that ticks once per second and turns red at 5 or below. It is always
	/// started by name, so CancelAutoCountDown can stop it with the string overload of
	/// StopCoroutine.
	/// </summary>
	private IEnumerator AutoCountDown()
	{
		if (!Pvp.LogicManage.getLogicManage.isRP)
		{
			int t = 20;
			while (t > 0)
			{
				countDown.text = t.ToString();
				if (t <= 5)
				{
					countDown.color = Color.red;
				}
				else
				{
					countDown.color = Color.white;
				}
				yield return new WaitForSeconds(1f);
				t--;
			}
			// Timeout outcome: the host forces the start, while a non-host leaves the room through
			// return_back.
			if (RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST)
			{
				OnStart(null);
			}
			else
			{
				return_back(null);
			}
		}
		// In RP rooms there is no wait, so the host starts here at once.
		else if (RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST)
		{
			OnStart(null);
		}
		// Clears the timer label once the wait is over.
		CancelAutoCountDown();
	}

	private void BeFindMatchGameTeam()
	{
		KartPacketRequest.RushQuickMatchGameRequest(1);
	}

	private void CancelAutoCountDown()
	{
		// This only stops instances started with the string overload, which every shown caller
		// uses.
		StopCoroutine("AutoCountDown");
		countDown.text = string.Empty;
	}

	private void CancelCountDown()
	{
		if (m_bIsCountingdown)
		{
			m_bIsCountingdown = false;
			// Stops the repeating invoke set up by RepeatCountDown.
			CancelInvoke("ReadyCountdown");
		}
	}

	/// <summary>
	/// Waits one second, hides the main menu and loads the game scene in place of the menu scene.
	/// </summary>
	private IEnumerator ChangeScene()
	{
		yield return new WaitForSeconds(1f);
		Core.EventSystem.RaiseHideMainMenu();
		Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
	}

	/// <summary>
	/// Restarts the panel scale tween and sets its start and end scale on both x and y.
	/// </summary>
	private void changeTweenModel(float froma, float toa)
	{
		ts.Reset();
		ts.PlayForward();
		ts.from.x = froma;
		ts.from.y = froma;
		ts.to.x = toa;
		ts.to.y = toa;
	}

	/// <summary>
	/// Runs the pre-game countdown. It locks the start button and shows a cover, then for each
	/// second scales the number down from 5x to 1x while fading it in. Afterwards it loads the game
	/// scene. RP rooms count 8 seconds instead of 3.
	/// </summary>
	private IEnumerator CountDown()
	{
		startButton.color = Color.gray;
		startButton.collider.enabled = false;
		Effect_startBtn.setActive(false);
		Logic_Manager.Instance.showNetLoading(false);
		finalCountCover.SetActive(true);
		int t = 3;
		if (Pvp.LogicManage.getLogicManage.isRP)
		{
			t = 8;
		}
		while (t > 0)
		{
			finalCountDown.transform.localScale = Vector3.one * 5f;
			finalCountDown.alpha = 0f;
			// Example with t = 8: ticks 8 to 4 show an empty label, then 3, 2 and 1 appear.
			finalCountDown.text = ((t > 3) ? string.Empty : t.ToString());
			float ts = 0f;
			while (ts < 1f)
			{
				// Each frame lerps from the current value with a growing factor, so the number
				// eases toward scale 1 and full alpha within about one second of frames.
				finalCountDown.transform.localScale = Vector3.one * Mathf.Lerp(finalCountDown.transform.localScale.x, 1f, ts);
				finalCountDown.alpha = Mathf.Lerp(finalCountDown.alpha, 1f, ts);
				ts += Time.deltaTime;
				yield return null;
			}
			t--;
		}
		Core.EventSystem.RaiseHideMainMenu();
		Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
	}

	/// <summary>
	/// Handler for the kart-change success event. It hides the car picker and sends a reliable
	/// relay packet telling the other room members about the change.
	/// </summary>
	private void OnConfirmItem()
	{
		chooseCar.gameObject.SetActive(false);
		RushChangeCarPacket p = new RushChangeCarPacket();
		RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_RELAY, p, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
	}

	/// <summary>
	/// Mirrors OnEnable. It unhooks every event and stops both timers and the pre-game coroutine,
	/// so nothing keeps ticking on a hidden panel.
	/// </summary>
	private void OnDisable()
	{
		UnRegisterEvent();
		Core.EventSystem.RaiseShowMask(false);
		CancelCountDown();
		CancelAutoCountDown();
		StopCoroutine("CountDown");
		chooseCar.gameObject.SetActive(false);
		Core.EventSystem.OnRelayClose -= OnRelayClose;
	}

	/// <summary>
	/// Resets the room UI each time the panel is shown. Non-hosts start the 20-second auto-ready
	/// timer; the host resets the track and sends a track-change request.
	/// </summary>
	private void OnEnable()
	{
		messageBox.SetActive(false);
		Core.EventSystem.OnRelayClose += OnRelayClose;
		RegisterEvent();
		refresh_player_info();
		Core.EventSystem.RaiseNetLoadingHandle(false);
		Core.EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, false);
		LogicManage.getLogicManage.canReturn = true;
		LogicManage.getLogicManage.needUpdateMatchState = false;
		canStart = false;
		NormalClose = false;
		m_NormalItemObj.SetActive(false);
		finalCountDown.text = string.Empty;
		countDown.text = string.Empty;
		finalCountCover.SetActive(false);
		Core.EventSystem.RaiseShowMask(true);
		contClickObj.SetActive(false);
		if (RushNetworkManager.Inst.RushServer.Mode != RushSessionMode.HOST)
		{
			StartCoroutine("AutoCountDown");
			countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_READY_TIP");
		}
		else
		{
			countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP");
			// Track index 0 means no track has been chosen; OnStart replaces it with a random solo
			// track.
			userData.Instance.mWaitRoomData.TrackIndex = 0;
			KartPacketRequest.RushTrackChangeRequest();
		}
		mapSelection.ReInit();
		// With less than 10 oil the room can't be used. A message box offers the oil shop, the
		// player leaves the room, and deactivating this object runs OnDisable.
		if (KartOptions.Instance.CurrnetOil < 10)
		{
			Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0f, delegate
			{
				RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
				Logic_Manager.Instance.showNetLoading(true);
				KartPacketRequest.RushGetShop();
			}, null);
			KartPacketRequest.RushRoomOutRequest();
			userData.Instance.mWaitRoomData.RoomNumber = 0L;
			base.gameObject.SetActive(false);
		}
		// RP rooms mark this player ready at once and show their own tip text.
		if (LogicManage.getLogicManage.isRP)
		{
			countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP_RP");
			KartPacketRequest.RushReadyChangeRequest(1);
		}
		// Plays the opening scale animation from 0 to 1.
		changeTweenModel(0f, 1f);
	}

	/// <summary>
	/// Shows a purchase confirmation filled with the clicked item's price, name and description.
	/// The OK and Cancel handlers are reassigned with '=' on every click, so OK buys the item
	/// clicked last.
	/// </summary>
	private void OnMatchItemClick(GameObject obj)
	{
		MatchItem matchItem = obj.GetComponent<MatchItem>();
		Item itemById = ItemManager.Instance.GetItemById(matchItem.itemidx);
		string text = string.Format(AssetSysTextManager.Inst.GetText("BUY_MATCH_ITEM"), matchItem.item_price, itemById.item_name) + "\n" + itemById.item_desc;
		message.text = text;
		messageBox.SetActive(true);
		UIEventListener.Get(messageOkBtn).onClick = delegate
		{
			KartPacketRequest.BuyItemCountRequest(matchItem.itemidx);
			messageBox.SetActive(false);
		};
		UIEventListener.Get(messageCancelBtn).onClick = delegate
		{
			messageBox.SetActive(false);
		};
	}

	private void OnMatchStart()
	{
		// Stores the chosen track and the multiplayer mode in the kart parameters before the
		// countdown loads the game scene.
		KartManager.Instance.parameter_.track_ = (byte)userData.Instance.mWaitRoomData.TrackIndex;
		KartManager.Instance.parameter_.gameType_ = GameType.MULTI;
		iOSEvent.OnBegin("pvp_multi");
		StartCoroutine("CountDown");
	}

	/// <summary>
	/// Applies a car change: writes the kart into the dictionary entry for the packet's slot, then
	/// refreshes the first UI slot whose user id matches.
	/// </summary>
	private void OnRefreshPlayer(RushChangeCarPacket p)
	{
		userData.Instance.mUserDataDict[(int)p.slot].Kart = p.kart;
		for (int i = 0; i < player_list.Length; i++)
		{
			if (player_list[i].GetUserId() == p.UsrId)
			{
				player_list[i].refresh(userData.Instance.mUserDataDict[(int)p.slot], false);
				break;
			}
		}
	}

	/// <summary>
	/// Reached when the relay closes while NormalClose is still false.
	/// </summary>
	private void OnRelayClose()
	{
		if (!NormalClose)
		{
			MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("CONNECT_SERVER_ERROR"), POPUP_MSG_TYPE.Tip, 0f, null, null);
			userData.Instance.mWaitRoomData.RoomNumber = 0L;
			base.gameObject.SetActive(false);
			chatDialog.SetActive(false);
		}
	}

	private void OnShowChooseCar(GameObject obj)
	{
		chooseCar.gameObject.SetActive(true);
	}

	/// <summary>
	/// Start-button handler, also called by AutoCountDown with null. A client that can't start yet
	/// sends ready and locks its button. The host, once canStart is true, picks a random solo track
	/// if none was chosen, requests the game start and shows the net-loading indicator. Both paths
	/// raise the click blocker contClickObj.
	/// </summary>
	private void OnStart(GameObject obj)
	{
		// The floating label plays on every call, even when no request is sent.
		showStartAnimation(startAnimation);
		if (RushNetworkManager.Inst.RushServer.Mode != RushSessionMode.HOST)
		{
			if (!canStart)
			{
				KartPacketRequest.RushReadyChangeRequest(1);
				startButton.color = Color.gray;
				startButton.collider.enabled = false;
				Effect_startBtn.setActive(false);
				CancelAutoCountDown();
				contClickObj.SetActive(true);
			}
		}
		else if (canStart)
		{
			List<int> list = new List<int>();
			for (int i = 0; i < m_MatchItemList.Count; i++)
			{
				if (m_MatchItemList[i].IsSelected())
				{
					list.Add(m_MatchItemList[i].GetProductId());
				}
			}
			if (userData.Instance.mWaitRoomData.TrackIndex == 0)
			{
				userData.Instance.mWaitRoomData.TrackIndex = TrackDefinitionManager.Instance.RandomTrackByType(MATCH_TYPE.SOLO);
			}
			KartPacketRequest.RushGameStartRequest();
			Logic_Manager.Instance.showNetLoading(true);
			CancelAutoCountDown();
			contClickObj.SetActive(true);
		}
	}

	private void QuickMatchGameTeam()
	{
		// Acts only for a two-entry room where this user isn't a team member and the team is all
		// ready. It opens the matching window and raises a quick-start request.
		if (userData.Instance.mUserDataDict.Count == 2 && !LogicManage.getLogicManage.teamMember && LogicManage.getLogicManage.teamAllReady)
		{
			Req_Quick_Start_Data data = new Req_Quick_Start_Data(true);
			LogicManage.getLogicManage.countDown = true;
			Core.EventSystem.RaiseWindowCreate(UISTATE.UIMATCHING);
			Core.EventSystem.RaiseWindowVisible(UISTATE.UIMATCHING, true);
			Core.EventSystem.RaisePVPMatching(false);
			Core.EventSystem.RaiseReqQuickStart(data);
		}
	}

	/// <summary>
	/// Runs on enable and on the room player list event. Single and AI-record modes only clear the
	/// room data. Otherwise it sets host or client mode, places users into slots, re-applies chat
	/// bubbles, and on the host restarts the auto-start timer when everyone is ready.
	/// </summary>
	private void refresh_player_info()
	{
		if (KartManager.Instance.parameter_.gameType_ == GameType.SINGLE || KartManager.Instance.parameter_.gameType_ == GameType.RECORD_AI)
		{
			userData.Instance.mUserDataDict.Clear();
			userData.Instance.mWaitRoomData.RoomNumber = 0L;
		}
		else
		{
			player_index = 1;
			// Example: three users who are all ready give canStart true in a normal room, but an
			// RP room needs at least four.
			canStart = userData.Instance.mUserDataDict.Count > 1;
			if (LogicManage.getLogicManage.isRP)
			{
				canStart = userData.Instance.mUserDataDict.Count > 3;
			}
			MultiUserData[] array = new MultiUserData[4];
			foreach (KeyValuePair<int, MultiUserData> mUserData in userData.Instance.mUserDataDict)
			{
				if (mUserData.Value.UserID == KartOptions.Instance.DefaultUserSN)
				{
					// Moderators == 1 makes this device the host; any other value makes it a
					// client.
					RushNetworkManager.Inst.RushServer.Mode = ((mUserData.Value.Moderators != 1) ? RushSessionMode.CLIENT : RushSessionMode.HOST);
					if (mUserData.Value.Moderators == 1 && !LogicManage.getLogicManage.isRP)
					{
						mapSelection.SetSelectionActive(true);
						startLabel.text = AssetSysTextManager.Inst.GetText("MATCH_START");
						startButton.color = Color.gray;
						startButton.collider.enabled = false;
						Effect_startBtn.setActive(false);
					}
					else
					{
						mapSelection.SetSelectionActive(false);
						startLabel.text = AssetSysTextManager.Inst.GetText("MATCH_READY");
						if (mUserData.Value.Ready == 0)
						{
							startButton.color = Color.white;
							startButton.collider.enabled = true;
							Effect_startBtn.setActive(true);
						}
						else
						{
							startButton.color = Color.gray;
							startButton.collider.enabled = false;
							Effect_startBtn.setActive(false);
						}
					}
				}
				// The moderator always takes slot 0; the other users go to slot 1 and upward in
				// dictionary order.
				if (mUserData.Value.Moderators == 1)
				{
					array[0] = mUserData.Value;
				}
				else
				{
					array[player_index] = mUserData.Value;
					player_index++;
				}
				// A single user who isn't ready blocks the start.
				if (mUserData.Value.Ready != 1)
				{
					canStart = false;
				}
			}
			// Chat bubbles are read from all four slots before any slot is refreshed, so each
			// slot's RecycleMessage gets the messages as they were before the refresh.
			List<QuickChatStruct> list = new List<QuickChatStruct>();
			for (int i = 0; i < 4; i++)
			{
				QuickChatStruct item = new QuickChatStruct
				{
					userId = player_list[i].user_id,
					content = player_list[i].chatMessage.text,
					time = player_list[i].timer
				};
				list.Add(item);
			}
			for (int j = 0; j < 4; j++)
			{
				player_list[j].refresh(array[j], false);
				player_list[j].SetSelf(array[j] != null && array[j].UserID == KartOptions.Instance.DefaultUserSN);
				player_list[j].RecycleMessage(list);
			}
			if (RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST)
			{
				countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP");
				contClickObj.SetActive(false);
				// Host with everyone ready: the start button is enabled and the 20-second timer
				// restarts, and at zero the timer starts the game itself.
				if (canStart)
				{
					startButton.color = Color.white;
					startButton.collider.enabled = true;
					Effect_startBtn.setActive(true);
					CancelAutoCountDown();
					StartCoroutine("AutoCountDown");
				}
				else
				{
					CancelAutoCountDown();
				}
			}
		}
	}

	private void RefreshQuickStartBtn()
	{
	}

	/// <summary>
	/// Paired with UnRegisterEvent through OnEnable and OnDisable, which keeps the subscriptions
	/// balanced so no handler is added twice.
	/// </summary>
	private void RegisterEvent()
	{
		Core.EventSystem.SetRoomPlayerInfoLst += refresh_player_info;
		Core.EventSystem.CancelKickRepeat += CancelAutoCountDown;
		Core.EventSystem.RefreshQuickStartBtnEvent += RefreshQuickStartBtn;
		Core.EventSystem.RefreshPlayerEvent += OnRefreshPlayer;
		Core.EventSystem.MacthStartEvent += OnMatchStart;
		Core.EventSystem.ChangeKartSuccessEvent += OnConfirmItem;
	}

	/// <summary>
	/// Calls ReadyCountdown after one second and then every second; m_bIsCountingdown keeps it from
	/// being scheduled twice.
	/// </summary>
	private void RepeatCountDown()
	{
		if (!m_bIsCountingdown)
		{
			m_bIsCountingdown = true;
			InvokeRepeating("ReadyCountdown", 1f, 1f);
		}
	}

	/// <summary>
	/// Handler for the close button and the client's timeout path. It marks the close as normal,
	/// leaves the room and clears the room number, then plays the closing animation before the
	/// panel is deactivated.
	/// </summary>
	private void return_back(GameObject obj)
	{
		NormalClose = true;
		KartPacketRequest.RushRoomOutRequest();
		userData.Instance.mWaitRoomData.RoomNumber = 0L;
		StartCoroutine(showCloseAni());
	}

	private void RoomOut()
	{
		KartPacketRequest.RushRoomOutRequest();
	}

	/// <summary>
	/// Shrinks the panel and deactivates it, together with the chat dialog, halfway through the
	/// tween's duration.
	/// </summary>
	private IEnumerator showCloseAni()
	{
		changeTweenModel(1f, 0f);
		yield return new WaitForSeconds(ts.duration * 0.5f);
		base.gameObject.SetActive(false);
		chatDialog.SetActive(false);
	}

	/// <summary>
	/// Creates one clone of m_NormalItemObj under the grid for each match item and disposable match
	/// item, named item1, item2 and so on, and routes its click to OnMatchItemClick. Start calls it
	/// only once, so re-enabling the panel doesn't rebuild the items.
	/// </summary>
	private void ShowMatchItems()
	{
		List<ShopItem> list = new List<ShopItem>();
		list.AddRange(ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_ITEM));
		List<ShopItem> shopItemsByType = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_DISPOSABLE_ITEM);
		if (shopItemsByType != null && shopItemsByType.Count > 0)
		{
			list.AddRange(shopItemsByType);
		}
		if (list.Count > 0)
		{
			int num = 0;
			foreach (ShopItem item2 in list)
			{
				num++;
				GameObject gameObject = UnityEngine.Object.Instantiate(m_NormalItemObj) as GameObject;
				if (null != gameObject)
				{
					gameObject.name = "item" + num;
					gameObject.transform.parent = m_MatchItemGrid.transform;
					gameObject.transform.localPosition = Vector3.zero;
					gameObject.transform.localRotation = Quaternion.identity;
					gameObject.transform.localScale = Vector3.one;
					Item itemById = ItemManager.Instance.GetItemById(item2.itemId);
					gameObject.SetActive(true);
					MatchItem component = gameObject.GetComponent<MatchItem>();
					if (null != component)
					{
						m_MatchItemList.Add(component);
						component.Show(item2.productId, item2.priceType, item2.price, itemById.asset, itemById.idx);
						UIEventListener.Get(gameObject).onClick = OnMatchItemClick;
					}
				}
			}
		}
		// The grid repositions its children on its next update, and both random-item templates
		// stay hidden.
		m_MatchItemGrid.repositionNow = true;
		m_RandItemObj1.SetActive(false);
		m_RandItemObj2.SetActive(false);
	}

	/// <summary>
	/// Clones the given object in the same place and prefixes its label with a minus sign. The
	/// clone floats 70 units up over 0.8 s while fading and is destroyed after 0.6 s, before the
	/// fades finish.
	/// </summary>
	private void showStartAnimation(GameObject obj)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(obj) as GameObject;
		gameObject.transform.parent = obj.transform.parent;
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = obj.transform.localPosition;
		string text = gameObject.GetComponentInChildren<UILabel>().text;
		gameObject.GetComponentInChildren<UILabel>().text = "-" + text;
		TweenPosition tweenPosition = gameObject.AddComponent<TweenPosition>();
		tweenPosition.from = gameObject.transform.localPosition;
		tweenPosition.to = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + 70f, gameObject.transform.localPosition.z);
		tweenPosition.style = UITweener.Style.Once;
		tweenPosition.duration = 0.8f;
		TweenAlpha tweenAlpha = gameObject.AddComponent<TweenAlpha>();
		tweenAlpha.from = 1f;
		tweenAlpha.to = 0f;
		tweenAlpha.style = UITweener.Style.Once;
		tweenAlpha.duration = 1f;
		TweenAlpha tweenAlpha2 = gameObject.GetComponentInChildren<UILabel>().gameObject.AddComponent<TweenAlpha>();
		tweenAlpha2.from = 1f;
		tweenAlpha2.to = 0f;
		tweenAlpha2.style = UITweener.Style.Once;
		tweenAlpha2.duration = 1f;
		UnityEngine.Object.Destroy(gameObject, 0.6f);
	}

	/// <summary>
	/// Wires the buttons once. The start button and player slots use Delegate.Combine, so OnStart
	/// and OnShowChooseCar are added next to any existing click handlers; clicking any player slot
	/// opens the car picker.
	/// </summary>
	private void Start()
	{
		if (close_btn != null)
		{
			UIEventListener.Get(close_btn.gameObject).onClick = return_back;
		}
		UIEventListener uIEventListener = UIEventListener.Get(startButton.gameObject);
		uIEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnStart));
		ShowMatchItems();
		for (int i = 0; i < m_MaxPlayerCount; i++)
		{
			UIEventListener uIEventListener2 = UIEventListener.Get(player_list[i].gameObject);
			uIEventListener2.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener2.onClick, new UIEventListener.VoidDelegate(OnShowChooseCar));
		}
		UIEventListener.Get(chatBtn).onClick = delegate
		{
			chatDialog.SetActive(!chatDialog.activeSelf);
		};
	}

	private void UnRegisterEvent()
	{
		Core.EventSystem.SetRoomPlayerInfoLst -= refresh_player_info;
		Core.EventSystem.CancelKickRepeat -= CancelAutoCountDown;
		Core.EventSystem.RefreshQuickStartBtnEvent -= RefreshQuickStartBtn;
		Core.EventSystem.RefreshPlayerEvent -= OnRefreshPlayer;
		Core.EventSystem.MacthStartEvent -= OnMatchStart;
		Core.EventSystem.ChangeKartSuccessEvent -= OnConfirmItem;
	}

	public void Update()
	{
	}
}
