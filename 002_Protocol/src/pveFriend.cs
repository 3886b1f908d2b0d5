/*
 * Drives the friend-challenge room panel. When it is enabled after the main menu has loaded, it
 * subscribes to kart-change, friend-list and challenge-start events, sets the countdown tip by
 * session role and scales the panel in. Start wires the close, start, slot and chat buttons and
 * builds the shop list of match items from a hidden template. The start button sends a challenge
 * request with the friend index, initiator flag and mail index that refresh_player_info stored
 * earlier; start_game then either loads the race scene or offers the oil shop. OnDisable removes
 * the event handlers again, so they are live only while the panel is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Protocol;

using Pvp;

public class pveFriend : MonoBehaviour
{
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
    public InviteFriend inviteFriend;

    [SerializeField]
    private TweenScale ts;

    bool canStart = false;

    public pvp_player_info user;
    public pvp_player_info friend;
    int player_index;
    int ready_countdown;

    TweenPosition tween_position_left;
    TweenPosition tween_position_right;

    private GameObject m_CurPlayerItem;
    /// <summary>
    /// True while a repeating ReadyCountdown invoke is scheduled; RepeatCountDown and
    /// CancelCountDown check it, so these two methods never stack a second repeating invoke or
    /// cancel one that is not there.
    /// </summary>
    private bool m_bIsCountingdown;

    public UIEffectController Effect_startBtn;
    public UILabel oilCost;
    /// <summary>
    /// These three are set by refresh_player_info and sent unchanged by OnStart in the challenge
    /// request.
    /// </summary>
    private bool isInitiator = false;
    private int mailIndex = 0;
    private int friendIdx = 0;
    private bool isNeedLoading;
    private List<MatchItem> m_MatchItemList = new List<MatchItem>();
    private int m_MaxPlayerCount = 4;

    private void CancelCountDown()
    {
        if (m_bIsCountingdown)
        {
            m_bIsCountingdown = false;
            CancelInvoke("ReadyCountdown");
        }
    }

    IEnumerator ChangeScene()
    {
        // Game type and the friend flag are written to the shared parameters before the switch
        // from track_mainmenu to track_game, so they are in place when the scene changes.
        KartManager.Instance.parameter_.gameType_ = GameType.PVE;
        KartManager.Instance.parameter_.IsFriendPve = true;
        Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
        yield break;
    }

    private void changeTweenModel(float froma, float toa)
    {
        // Scales the panel uniformly on x and y between froma and toa; OnEnable opens it with 0 to
        // 1 and showCloseAni closes it with 1 to 0.
        ts.Reset();
        ts.PlayForward();
        ts.from.x = froma;
        ts.from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }

    private void OnConfirmItem()
    {
        chooseCar.gameObject.SetActive(false);
        // Runs on ChangeKartSuccessEvent: hides the kart chooser and sends a change-car packet to
        // the relay server in RELIABLE mode.
        RushChangeCarPacket packet = new RushChangeCarPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_RELAY, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    void OnDisable()
    {
        // If OnEnable skipped registration because the main menu was not loaded, removing the
        // handlers has no effect, since removing an absent delegate from a C# event does nothing.
        UnRegisterEvent();
        Core.EventSystem.RaiseShowMask(false);
        chooseCar.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Everything below, event registration included, is skipped until the main menu has
        // loaded.
        if (RushMainMenu.mainLoaded)
        {
            messageBox.SetActive(false);
            RegisterEvent();
            Core.EventSystem.RaiseNetLoadingHandle(false);
            Core.EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, false);
            Pvp.LogicManage.getLogicManage.canReturn = true;
            Pvp.LogicManage.getLogicManage.needUpdateMatchState = false;
            // The match-item template stays hidden; ShowMatchItems activates each clone it makes.
            m_NormalItemObj.SetActive(false);
            finalCountDown.text = "";
            countDown.text = "";
            finalCountCover.SetActive(false);
            Core.EventSystem.RaiseShowMask(true);
            contClickObj.SetActive(false);

			// Only the host resets the track to index 0 and requests a track change; other players
			// get the auto-ready tip instead.
			if(RushNetworkManager.Inst.RushServer.Mode != RushSessionMode.HOST){
				countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_READY_TIP");
			}else{
				countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP");
				userData.Instance.mWaitRoomData.TrackIndex = 0;
				KartPacketRequest.RushTrackChangeRequest();
			}
         
            mapSelection.ReInit();

            oilCost.text = GameParamManager.Instance.GetParam(CONFIG_PARAM.FRIEND_RACE_POWER).ToString();

            // In the isRP case the tip set above is replaced and a ready state of 1 is requested
            // straight away.
            if (Pvp.LogicManage.getLogicManage.isRP)
            {
                countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP_RP");
                KartPacketRequest.RushReadyChangeRequest(1);
            }
                
            changeTweenModel(0f, 1f);

            // The kart models of both slots are refreshed 0.2 seconds later rather than in this
            // call.
            Invoke("OnKartRefresh", 0.2f);
        }
    }

    void OnKartRefresh()
    {
        user.refreshKart();
        friend.refreshKart();
    }

    private void OnMatchItemClick(GameObject obj)
    {
        MatchItem matchItem = obj.GetComponent<MatchItem>();

        Item item = ItemManager.Instance.GetItemById(matchItem.itemidx);

        // BUY_MATCH_ITEM receives the price and then the item name as its format arguments, and
        // the item description follows on a new line.
        string point = string.Format(AssetSysTextManager.Inst.GetText("BUY_MATCH_ITEM"), matchItem.item_price, item.item_name) + "\n" + item.item_desc;

		message.text = point;
		messageBox.SetActive(true);
		// Handlers are assigned with =, replacing those from any earlier click, so OK buys only
		// the item most recently clicked.
		UIEventListener.Get(messageOkBtn).onClick = delegate(GameObject go) {
			KartPacketRequest.BuyItemCountRequest(matchItem.itemidx);
			messageBox.SetActive(false);
		};
		
		UIEventListener.Get(messageCancelBtn).onClick = delegate(GameObject go) {
			messageBox.SetActive(false);
		};
    }

    void OnShowFriend()
    {
        Logic_Manager.Instance.showNetLoading(false);
        // All four in-room friend entries are cleared before the invite list is shown.
        inviteFriend.inRoomFriend = new string[] { "", "", "", ""};
        RushMainMenu.isMainMenu = true;
        inviteFriend.multiple = true;
        inviteFriend.gameObject.SetActive(true);
    }

    void OnSlotClick(GameObject obj)
    {
    }

    void OnStart(GameObject obj)
    {
        // The loading indicator shown here is hidden again by start_game, which handles
        // FriendChallengeStartEvent.
        Core.EventSystem.RaiseNetLoadingHandle(true);
        LogicManage.getLogicManage.selectType = Pvp.RaceType.None;
        KartPacketRequest.FriendChallengeReq(friendIdx, isInitiator, mailIndex);
    }

    public void refresh_player_info(Protocol.FriendInfo friendInfo, bool isInitiator, int mailIndex)
    {
        // A null friendInfo leaves the stored friend index, flags and both player slots unchanged.
        if (null != friendInfo)
        {
            this.isInitiator = isInitiator;
            this.mailIndex = mailIndex;
            friendIdx = friendInfo.GetKey();
            user.refresh(KartOptions.Instance.DefaultUserSN,
                              KartOptions.Instance.DefaultUserName, true, true, KartOptions.Instance.KartBodyItemId, KartOptions.Instance.VipLevel, false);
            friend.refresh(friendInfo.GetUid(),
                            friendInfo.GetName(), false, true, friendInfo.GetKartItemIdx(), friendInfo.GetVip(), false);
            // The same values are copied to the shared KartManager parameters, along with the
            // friend's kart level.
            KartManager.Instance.parameter_.IsInitiator = isInitiator;
            KartManager.Instance.parameter_.friendIdx = friendIdx;
            KartManager.Instance.parameter_.friendKartLevel = friendInfo.GetKartLevel();
        }
    }

    void RegisterEvent()
    {
        Core.EventSystem.ChangeKartSuccessEvent += OnConfirmItem;
        Core.EventSystem.ShowFriend += OnShowFriend;
        Core.EventSystem.FriendChallengeStartEvent += start_game;
    }

    void RepeatCountDown()
    {
        if (!m_bIsCountingdown)
        {
            m_bIsCountingdown = true;
            InvokeRepeating("ReadyCountdown", 1f, 1f);
        }
    }

    void return_back(GameObject obj)
    {
        StartCoroutine(showCloseAni());
    }

    IEnumerator showCloseAni()
    {
        changeTweenModel(1f, 0f);
        // Waits half the tween duration before hiding the panel and the chat dialog, so the
        // closing scale plays for that long first.
        yield return new WaitForSeconds(ts.duration * 0.5f);
        gameObject.SetActive(false);
        chatDialog.SetActive(false);
    }

    void ShowMatchItems()
    {
        // Regular match items come first, then disposable ones if that lookup returned any; this
        // order decides the clone names item1, item2 and so on.
        List<ShopItem> contShopItemList = new List<ShopItem>();

        contShopItemList.AddRange(ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_ITEM));
        List<ShopItem> disposeItem = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_DISPOSABLE_ITEM);
        if (null != disposeItem && disposeItem.Count > 0)
        {
            contShopItemList.AddRange(disposeItem);
        }

        // //创建商品条目需要的data
        if (contShopItemList.Count > 0)
        {
            int i = 0;
            foreach (ShopItem shopInfo in contShopItemList)
            {
                i++;
                // Each clone is placed under the grid with zero local position, no rotation and
                // unit scale, leaving the layout to the grid.
                GameObject matchItemObj = Instantiate(m_NormalItemObj) as GameObject;
                if (null != matchItemObj)
                {
                    matchItemObj.name = "item" + i;
                    matchItemObj.transform.parent = m_MatchItemGrid.transform;
                    matchItemObj.transform.localPosition = Vector3.zero;
                    matchItemObj.transform.localRotation = Quaternion.identity;
                    matchItemObj.transform.localScale = Vector3.one;

                    Item itemInfo = ItemManager.Instance.GetItemById(shopInfo.itemId);
 
                    // The template was hidden in OnEnable, which runs before Start, so each clone
                    // must be activated.
                    matchItemObj.SetActive(true);
                    MatchItem matchItem = matchItemObj.GetComponent<MatchItem>();
                    // Only clones with a MatchItem component are tracked and get a click handler
                    // that opens the purchase prompt.
                    if (null != matchItem)
                    {
                        m_MatchItemList.Add(matchItem);
                        matchItem.Show(shopInfo.productId, shopInfo.priceType, shopInfo.price, itemInfo.asset, itemInfo.idx);
                        UIEventListener.Get(matchItemObj).onClick = OnMatchItemClick;
                    }
                    
                }
            }
        }
        // Asks the grid to lay out all the new children; the two random-item slots are hidden.
        m_MatchItemGrid.repositionNow = true;
        m_RandItemObj1.SetActive(false);
        m_RandItemObj2.SetActive(false);
    }

    void showStartAnimation(GameObject obj)
    {
        // Spawns a copy of obj beside it whose label gets a minus sign, e.g. 50 becomes -50, and
        // which rises 70 units over 0.8 s while fading over 1 s.
        GameObject temp = GameObject.Instantiate(obj) as GameObject;
        temp.transform.parent = obj.transform.parent;
        temp.transform.localScale = Vector3.one;
        temp.transform.localPosition = obj.transform.localPosition;
        string num = temp.GetComponentInChildren<UILabel>().text;
        temp.GetComponentInChildren<UILabel>().text = "-" + num;
        TweenPosition tp = temp.AddComponent<TweenPosition>();
        tp.from = temp.transform.localPosition;
        tp.to = new Vector3(temp.transform.localPosition.x, temp.transform.localPosition.y + 70, temp.transform.localPosition.z);
        tp.style = UITweener.Style.Once;
        tp.duration = 0.8f;

        TweenAlpha ta = temp.AddComponent<TweenAlpha>();
        ta.from = 1f;
        ta.to = 0f;
        ta.style = UITweener.Style.Once;
        ta.duration = 1f;

        TweenAlpha ta1 = temp.GetComponentInChildren<UILabel>().gameObject.AddComponent<TweenAlpha>();
        ta1.from = 1f;
        ta1.to = 0f;
        ta1.style = UITweener.Style.Once;
        ta1.duration = 1f;

        // The copy is destroyed after 0.6 s, before either tween reaches its end.
        GameObject.Destroy(temp, 0.6f);
    }

    void Start()
    {
        // close_btn is optional here; the start button and both player slots are used without a
        // null check.
        if (close_btn != null)
        {
            UIEventListener.Get(close_btn.gameObject).onClick = return_back;
        }
        UIEventListener.Get(startButton.gameObject).onClick += OnStart;

        ShowMatchItems();
        UIEventListener.Get(user.gameObject).onClick += OnSlotClick;
        UIEventListener.Get(friend.gameObject).onClick += OnSlotClick;

        // The chat button toggles the chat dialog; showCloseAni also hides it when the panel
        // closes.
        UIEventListener.Get(chatBtn).onClick = delegate(GameObject obj) {
            chatDialog.SetActive(!chatDialog.activeSelf);
        };
    }

    void start_game(ChallengeRep packet)
    {
        Pvp.LogicManage.getLogicManage.selectType = Pvp.RaceType.None;
        Core.EventSystem.RaiseNetLoadingHandle(false);

        // Code 0 is the success path: the oil balance from the reply is stored and the top bar
        // refreshed before the race data is reset.
        if (packet.GetCode() == 0)
        {
            KartOptions.Instance.CurrnetOil = packet.GetOil();
            Core.EventSystem.RaiseRefreshTop();
            pve_data_manager.Instance.reset();
            // The race uses a random SOLO track with the reply's challenge data; the scene changes
            // only if that setup succeeds and this panel is still active.
            if (PveManager.Instance.InitTrackParam(TrackDefinitionManager.Instance.RandomTrackByType(MATCH_TYPE.SOLO),packet.GetChallengeData (), LevelType.OneVsOne))
            {
                Core.EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.NONE);
                if (gameObject.transform != null && gameObject.activeSelf)
                {
                    StartCoroutine(ChangeScene());
                }
            }
        }
        else
        {
            // Any other code shows NO_POWER_FOR_MATCH; its callback marks the oil shop type, shows
            // loading and requests the shop.
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OK, 3f, delegate { RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL; Logic_Manager.Instance.showNetLoading(true); KartPacketRequest.RushGetShop(); }, null);
        }
    }


    void UnRegisterEvent()
    {
        Core.EventSystem.ChangeKartSuccessEvent -= OnConfirmItem;
        Core.EventSystem.ShowFriend -= OnShowFriend;
        Core.EventSystem.FriendChallengeStartEvent -= start_game;
    }

    public void Update()
    {
    }
}
