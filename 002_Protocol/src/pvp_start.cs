/*
 * Runs a multiplayer waiting-room panel. On enable it subscribes to room events, checks the
 * player's CurrnetOil against the cost of the current mode, and fills four player slots from
 * userData.Instance.mUserDataDict. The host gets a start button that turns on only when enough
 * players are present and every entry reports Ready == 1, and an automatic countdown can then
 * start the game. A non-host gets a ready button and a 20-second countdown that leaves the room if
 * it expires. A server match-start event runs the final countdown and the scene change, and all
 * event handlers added in OnEnable are removed in OnDisable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core;
using Pvp;
using Log;

public class pvp_start : MonoBehaviour {

    /// <summary>
    /// Optional: Start wires the close handler only when this is assigned.
    /// </summary>
    public GameObject close_btn;

    public UIImageButton match_start;

    [SerializeField]
    private GameObject m_CountDownObj;
    public UILabel countdown;
    public GameObject player_info;

    /// <summary>
    /// Four slots. refresh_player_info always puts the moderator in index 0 and the other users in
    /// 1..3, and several loops assume all four entries are assigned.
    /// </summary>
    public pvp_player_info[] player_list = new pvp_player_info[4];
    public GameObject m_loadingMap;
    public UILabel m_loadingMapInfo;
    public GameObject bgSingle;
    public GameObject playersInfo_Single;
    public GameObject getReady_btn;
    public MapSelection mapSelection;
    public UISprite startButton;
    public UILabel startLabel;
    public UILabel startCostLabel;
    public GameObject startAnimation;
    public GameObject startAnimation2;
    public ChooseCar chooseCar;
    public GameObject contClickObj;

    public GameObject m_NormalItemObj;
    public GameObject m_RandItemObj1;
    public GameObject m_RandItemObj2;
    public UIGrid m_MatchItemGrid;
    /// <summary>
    /// Filled once by ShowMatchItems; only the host path of OnStart reads each entry's selection
    /// state.
    /// </summary>
    private List<MatchItem> m_MatchItemList = new List<MatchItem>();
    private int m_MaxPlayerCount = 4;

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
    public UILabel roomTitle;
    public UIEffectController Effect_startBtn = null;
    [SerializeField]
    private TweenScale ts;
    /// <summary>
    /// Set true by return_back before it sends the room-out request and reset to false in OnEnable,
    /// so OnRelayClose can tell a chosen exit from a dropped connection.
    /// </summary>
    private bool NormalClose;

    /// <summary>
    /// Recomputed on every refresh_player_info. It gates the host's start request, and a non-host's
    /// ready request is sent only while it is false.
    /// </summary>
    private bool canStart;
    /// <summary>
    /// Next free non-moderator index while user_list is built; reset to 1 on each refresh.
    /// </summary>
    private int player_index;
    private int ready_countdown;
    private TweenPosition tween_position_left;
    private TweenPosition tween_position_right;
    private GameObject m_CurPlayerItem;
    /// <summary>
    /// Keeps InvokeRepeating from scheduling "ReadyCountdown" twice; CancelCountDown clears it.
    /// </summary>
    private bool m_bIsCountingdown;

    /// <summary>
    /// Start runs once per object, unlike OnEnable, so listeners and match-item clones are created
    /// only once even if the panel is reopened. Close and chat use = (replace), while start and
    /// slots use += (add).
    /// </summary>
    void Start() {

        if (close_btn != null) {
            UIEventListener.Get(close_btn.gameObject).onClick = return_back;
        }
        UIEventListener.Get(startButton.gameObject).onClick += this.OnStart;
        ShowMatchItems();
        for (int i = 0; i < m_MaxPlayerCount; i++) {
            UIEventListener.Get(player_list[i].gameObject).onClick += this.OnSlotClick;
        }
        UIEventListener.Get(chatBtn).onClick = delegate { chatDialog.SetActive(!chatDialog.activeSelf); };
    }

    /// <summary>
    /// Collects MATCH_ITEM shop entries and then appends MATCH_DISPOSABLE_ITEM entries. It clones
    /// the m_NormalItemObj template under the grid once per entry and shows product id, price type,
    /// price and the asset and idx of the Item found by itemId.
    /// </summary>
    private void ShowMatchItems(){
        List<ShopItem> listShopItem = new List<ShopItem>();
        listShopItem.AddRange(ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_ITEM));
        List<ShopItem> itemList = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_DISPOSABLE_ITEM);
        // Only the disposable list is null-checked; the first list goes straight into AddRange.
        if (null != itemList && itemList.Count > 0) {
            listShopItem.AddRange(itemList);
        }
        if (listShopItem.Count > 0){
            int iNum = 0;
            foreach (ShopItem item in listShopItem){
                ++iNum;
                GameObject gameObj = GameObject.Instantiate(m_NormalItemObj) as GameObject;
                if (null != gameObj)
                {
                    // iNum is incremented before use, so clones are named "item1", "item2" and so
                    // on.
                    gameObj.name = "item" + iNum;
                    gameObj.transform.parent = m_MatchItemGrid.transform;
                    // Local position, rotation and scale are reset after reparenting so each clone
                    // takes the grid's space rather than keeping leftover values.
                    gameObj.transform.localPosition = Vector3.zero;
                    gameObj.transform.localRotation = Quaternion.identity;
                    gameObj.transform.localScale = Vector3.one;
                    Item i = ItemManager.Instance.GetItemById(item.itemId);
                    // OnEnable runs before Start and deactivates the template, so clones start
                    // inactive and must be switched on here.
                    gameObj.SetActive(true);
                    MatchItem m_PveItem = gameObj.GetComponent<MatchItem>();
                    if (null != m_PveItem)
                    {
                        m_MatchItemList.Add(m_PveItem);
                        m_PveItem.Show(item.productId, item.priceType, item.price, i.asset, i.idx);
                        UIEventListener.Get(gameObj).onClick = new UIEventListener.VoidDelegate(OnMatchItemClick);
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
    /// Builds the confirmation text from the BUY_MATCH_ITEM format with {0} as price and {1} as
    /// name, then appends the description on a new line. OK and Cancel are reassigned with = on
    /// each click, so only the most recently clicked item is bought.
    /// </summary>
    void OnMatchItemClick(GameObject obj)
    {
        MatchItem matchItem = obj.GetComponent<MatchItem>();
        Item item = ItemManager.Instance.GetItemById(matchItem.itemidx);
        string message = string.Format(AssetSysTextManager.Inst.GetText("BUY_MATCH_ITEM"), matchItem.item_price, item.item_name);
        message += ("\n" + item.item_desc);
        this.message.text = message;
        messageBox.SetActive(true);
        UIEventListener.Get(messageOkBtn).onClick = delegate(GameObject go)
        {
            // Sends a buy request for itemidx and closes the box; nothing local changes here.
            KartPacketRequest.BuyItemCountRequest(matchItem.itemidx);
            messageBox.SetActive(false);
        };
        UIEventListener.Get(messageCancelBtn).onClick = delegate(GameObject go)
        {
            messageBox.SetActive(false);
        };
    }
    /// <summary>
    /// Handler for the relay closing. When the close was not requested through return_back, it
    /// shows a connection error, clears the room number and hides the panel and chat.
    /// </summary>
    private void OnRelayClose()
    {
        Logger.Info("ON_REALY_CLOSE:" + NormalClose);
        if (!NormalClose)
        {
            MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("CONNECT_SERVER_ERROR"), POPUP_MSG_TYPE.Tip);
            userData.Instance.mWaitRoomData.RoomNumber = 0;
            gameObject.SetActive(false);
            chatDialog.SetActive(false);
        }
    }
    /// <summary>
    /// Does nothing until RushMainMenu.mainLoaded. After that it resets panel state, subscribes to
    /// events, renders slots, sets mode-specific tips and costs, and plays the opening scale.
    /// </summary>
    void OnEnable() {
        if (!RushMainMenu.mainLoaded)
            return;
        messageBox.SetActive(false);
        // Paired with the removal in OnDisable, so each enable holds exactly one subscription.
        Core.EventSystem.OnRelayClose += OnRelayClose;
        RegisterEvent();
        // Must run before the host check below, because it sets RushServer.Mode from the local
        // user's Moderators flag.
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
        // The key is "ROOM_TITLE" plus the integer gameType; for example, an enum value of 2 gives
        // "ROOM_TITLE2".
        roomTitle.text = AssetSysTextManager.Inst.GetText("ROOM_TITLE" + ((int)LogicManage.getLogicManage.gameType).ToString());
        // Non-hosts start the 20-second AutoCountDown. The host resets TrackIndex to 0 and sends a
        // track change, and OnStart later treats 0 as "pick a random track".
        if (RushNetworkManager.Inst.RushServer.Mode != RushSessionMode.HOST)
        {
            StartCoroutine("AutoCountDown");
            countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_READY_TIP");
        }
        else
        {
            countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP");
            userData.Instance.mWaitRoomData.TrackIndex = 0;
            KartPacketRequest.RushTrackChangeRequest();
        }
        mapSelection.ReInit();
        // The cost is chosen in this order: RP first, then friend, speed and otherwise solo item.
        // The oil is cast to int before comparing; for example, 9.7 becomes 9, which is below a
        // cost of 10.
        bool power_notenough = false;
        if (LogicManage.getLogicManage.isRP)
        {
            power_notenough = (int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.RP_RACE_POWER);
            startCostLabel.text = GameParamManager.Instance.GetParam(CONFIG_PARAM.RP_RACE_POWER).ToString();
        }
        else if (LogicManage.getLogicManage.gameType == PvpGameType.PVP_FRIEND)
        {
            power_notenough = (int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.FRIEND_BATTLE_POWER);
            startCostLabel.text = GameParamManager.Instance.GetParam(CONFIG_PARAM.FRIEND_BATTLE_POWER).ToString();
        }
        else if (LogicManage.getLogicManage.gameType == PvpGameType.PVP_SPEED)
        {
            power_notenough = (int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.SPEED_RACE_POWER);
            startCostLabel.text = GameParamManager.Instance.GetParam(CONFIG_PARAM.SPEED_RACE_POWER).ToString();
        }
        else
        {
            power_notenough = (int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.SOLO_ITEM_RACE_POWER);
            startCostLabel.text = GameParamManager.Instance.GetParam(CONFIG_PARAM.SOLO_ITEM_RACE_POWER).ToString();
        }
        // With too little oil, it offers an OK/Cancel box whose OK opens the oil shop, then it
        // leaves the room, clears the room number and hides the panel.
        if (power_notenough)
        {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0.0f,
            delegate() {
                RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                Logic_Manager.Instance.showNetLoading(true);
                KartPacketRequest.RushGetShop();
            }, null);
            KartPacketRequest.RushRoomOutRequest();
            userData.Instance.mWaitRoomData.RoomNumber = 0;
            gameObject.SetActive(false);
        }
        // In RP rooms the ready request is sent at once and the tip is replaced.
        if (LogicManage.getLogicManage.isRP)
        {
            countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP_RP");
            KartPacketRequest.RushReadyChangeRequest(1);
        }
        // Opening animation scales the panel from 0.5 to 1.
        changeTweenModel(0.5f, 1);
        // Delays the kart refresh by 0.2 s; OnKartRefresh calls refreshKart on every slot.
        Invoke("OnKartRefresh", 0.2f);
        startAnimation.SetActive(true);
        startAnimation2.SetActive(false);
    }
    void OnKartRefresh()
    {
        for (int i = 0; i < player_list.Length; i++)
        {
            player_list[i].refreshKart();
        }
    }
    /// <summary>
    /// 改变尺寸
    /// </summary>
    void changeTweenModel(float froma, float toa)
    {
        // Called with (0.5, 1) on open and with (1, 0.5) by showCloseAni on close.
        ts.Reset();
        ts.PlayForward();
        ts.from.x = froma;
        ts.from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }
    /// <summary>
    /// Acts only in friend mode. Clicking your own slot does nothing, and clicking an empty slot
    /// requests the friend list; the reply arrives through the ShowFriend event in OnShowFriend.
    /// </summary>
    void OnSlotClick(GameObject obj)
    {
        if (LogicManage.getLogicManage.gameType == PvpGameType.PVP_FRIEND)
        {
            pvp_player_info slot = obj.GetComponent<pvp_player_info>();
            if (slot.user_id == KartOptions.Instance.DefaultUserSN)
            {
                return;
            }
            if (slot.isEmpty)
            {
                RushMainMenu.isMainMenu = false;
                Logic_Manager.Instance.showNetLoading(true);
                KartPacketRequest.RushGetFriends();
            }
        }
    }

    /// <summary>
    /// Copies the four slots' user_id values so the invite list knows who is already in the room,
    /// restores isMainMenu, and opens the invite panel in multiple mode.
    /// </summary>
    void OnShowFriend()
    {
        Logic_Manager.Instance.showNetLoading(false);
        inviteFriend.inRoomFriend = new string[] { string.Empty, string.Empty, string.Empty, string.Empty };
        for (int i = 0; i < 4; i++)
        {
            inviteFriend.inRoomFriend[i] = player_list[i].user_id;
        }
        RushMainMenu.isMainMenu = true;
        inviteFriend.multiple = true;
        inviteFriend.gameObject.SetActive(true);
    }

    /// <summary>
    /// Always plays the floating cost animation first, even when the click then does nothing.
    /// AutoCountDown also calls this with null; obj is not read.
    /// </summary>
    void OnStart(GameObject obj) {
        showStartAnimation(startAnimation);
        if (RushNetworkManager.Inst.RushServer.Mode != RushSessionMode.HOST)
        {
            // A non-host sends Ready = 1, greys and disables the button, stops the auto countdown
            // and shows contClickObj.
            if (!canStart)
            {
                KartPacketRequest.RushReadyChangeRequest(1);
                startButton.color = Color.gray;
                startButton.collider.enabled = false;
                Effect_startBtn.setActive(false);
                CancelAutoCountDown();
                contClickObj.SetActive(true);
            }
            return;
        }
        else{
            // The host proceeds only when canStart is true, which means enough players and every
            // one ready.
            if(canStart){
                List<int> temp_drug_list = new List<int>();
                for (int i = 0; i < m_MatchItemList.Count; i++){
                    if (m_MatchItemList[i].IsSelected()){
                        temp_drug_list.Add(m_MatchItemList[i].GetProductId());
                    }
                }
                
                // TrackIndex 0, set in OnEnable, means no map was chosen, so a random track for
                // selectType is picked before the start request.
                if(userData.Instance.mWaitRoomData.TrackIndex == 0){
                    userData.Instance.mWaitRoomData.TrackIndex = TrackDefinitionManager.Instance.RandomTrackByType((MATCH_TYPE)LogicManage.getLogicManage.selectType);      
                }
                
                KartPacketRequest.RushGameStartRequest();
                Logic_Manager.Instance.showNetLoading(true);
                CancelAutoCountDown();
                contClickObj.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Clones obj in place and prefixes its label with "-" (for example, "10" becomes "-10"). It
    /// moves the clone up 70 units over 0.8 s while the root and label fade from 1 to 0 over 1 s,
    /// and destroys it after 0.6 s, before the fades finish.
    /// </summary>
    void showStartAnimation(GameObject obj)
    {
        GameObject m_startAnimation = GameObject.Instantiate(obj) as GameObject;
        m_startAnimation.transform.parent = obj.transform.parent;
        m_startAnimation.transform.localScale = Vector3.one;
        m_startAnimation.transform.localPosition = obj.transform.localPosition;
        string str = m_startAnimation.GetComponentInChildren<UILabel>().text;
        m_startAnimation.GetComponentInChildren<UILabel>().text = "-" + str;
        TweenPosition position = m_startAnimation.AddComponent<TweenPosition>();
        position.from = m_startAnimation.transform.localPosition;
        position.to = new Vector3(m_startAnimation.transform.localPosition.x, m_startAnimation.transform.localPosition.y + 70, m_startAnimation.transform.localPosition.z);
        position.style = UITweener.Style.Once;
        position.duration = 0.8F;

        TweenAlpha alpha = m_startAnimation.AddComponent<TweenAlpha>();
        alpha.from = 1;
        alpha.to = 0;
        alpha.style = UITweener.Style.Once;
        alpha.duration = 1;

        TweenAlpha alpha2 = m_startAnimation.GetComponentInChildren<UILabel>().gameObject.AddComponent<TweenAlpha>();
        alpha2.from = 1;
        alpha2.to = 0;
        alpha2.style = UITweener.Style.Once;
        alpha2.duration = 1;

        GameObject.Destroy(m_startAnimation, 0.6F);
    }
    /// <summary>
    /// Marks the exit as normal, sends room-out, clears the room number and then plays the
    /// shrink-and-hide coroutine. AutoCountDown also calls it with null.
    /// </summary>
    private void return_back(GameObject obj) {
        Logger.Info("return back...");
        NormalClose = true;
        KartPacketRequest.RushRoomOutRequest();
        userData.Instance.mWaitRoomData.RoomNumber = 0;
        StartCoroutine(showCloseAni());
    }
    /// <summary>
    /// Waits the tween's duration so the panel hides only after the shrink completes.
    /// </summary>
    IEnumerator showCloseAni()
    {
        changeTweenModel(1, 0.5f);
        yield return new WaitForSeconds(ts.duration);
        gameObject.SetActive(false);
        chatDialog.SetActive(false);
    }
    /// <summary>
    /// Schedules "ReadyCountdown" by name every second after a 1 s delay, only when it is not
    /// already running.
    /// </summary>
    void RepeatCountDown()
    {
        if (!m_bIsCountingdown)
        {
            m_bIsCountingdown = true;
            InvokeRepeating("ReadyCountdown", 1f, 1f);
        }
    }
    void CancelCountDown()
    {
        if (m_bIsCountingdown)
        {
            m_bIsCountingdown = false;
            CancelInvoke("ReadyCountdown");
        }
    }
    bool isNeedLoading = false;
    /// <summary>
    /// Outside RP, it counts 20 down to 1 once per second and turns the text red at 5 or below. At
    /// zero the host calls OnStart and a non-host leaves the room. In RP there is no countdown, and
    /// a host calls OnStart at once.
    /// </summary>
    IEnumerator AutoCountDown()
    {
        if (!LogicManage.getLogicManage.isRP)
        {
            int total = 20;

            while (total > 0)
            {
                countDown.text = total.ToString();
                if (total <= 5)
                {
                    countDown.color = Color.red;
                }
                else
                {
                    countDown.color = Color.white;
                }
                yield return new WaitForSeconds(1);
                total--;
            }
            if (RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST)
            {
                // OnStart does nothing for the host unless canStart is still true at this moment.
                OnStart(null);
            }
            else
            {
                return_back(null);
            }
        }
        else if (RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST)
        {
            OnStart(null);
        }
        // Stops this coroutine by name and clears the text.
        CancelAutoCountDown();
    }
    /// <summary>
    /// StopCoroutine with a string stops only coroutines started by that name, which is why every
    /// StartCoroutine here uses "AutoCountDown". The CancelKickRepeat event also calls this.
    /// </summary>
    void CancelAutoCountDown()
    {
        StopCoroutine("AutoCountDown");
        countDown.text = string.Empty;
    }

    /// <summary>
    /// Acts only with exactly two users in the dictionary, teamMember false and teamAllReady true.
    /// It builds a quick-start request, sets countDown, creates and shows the matching window, and
    /// raises the quick-start event.
    /// </summary>
    void QuickMatchGameTeam()
    {
        if ((userData.Instance.mUserDataDict.Count == 2
            && !LogicManage.getLogicManage.teamMember
            && LogicManage.getLogicManage.teamAllReady))
        {
            Req_Quick_Start_Data reqPkt = new Req_Quick_Start_Data(true);
            LogicManage.getLogicManage.countDown = true;
            Core.EventSystem.RaiseWindowCreate(UISTATE.UIMATCHING);
            Core.EventSystem.RaiseWindowVisible(UISTATE.UIMATCHING, true);
            Core.EventSystem.RaisePVPMatching(false);
            Core.EventSystem.RaiseReqQuickStart(reqPkt);
        }
    }
    void RefreshQuickStartBtn()
    {
    }
    void RoomOut()
    {
        KartPacketRequest.RushRoomOutRequest();
    }
    void BeFindMatchGameTeam()
    {
        KartPacketRequest.RushQuickMatchGameRequest(1);
    }
    /// <summary>
    /// Handler for MacthStartEvent. It copies TrackIndex into the kart parameters as a byte, so
    /// values above 255 wrap. It sets multi mode and starts CountDown by name so OnDisable can stop
    /// it.
    /// </summary>
    void OnMatchStart()
    {
        KartManager.Instance.parameter_.track_ = (byte)userData.Instance.mWaitRoomData.TrackIndex;
        KartManager.Instance.parameter_.gameType_ = GameType.MULTI;
        iOSEvent.OnBegin("pvp_multi");
        StartCoroutine("CountDown");
    }
    public void Update() {
    }
    /// <summary>
    /// Locks the start button, hides loading and shows the cover. It runs 3 steps, or 8 in RP. In
    /// each step the label starts at scale 5 and alpha 0 and is lerped toward 1 from its current
    /// value with a growing t for about one second of frame time. In RP, steps 8 to 4 show empty
    /// text, so only 3, 2, 1 appear after about five blank seconds.
    /// </summary>
    IEnumerator CountDown()
    {
        startButton.color = Color.gray;
        startButton.collider.enabled = false;
        Effect_startBtn.setActive(false);
        Logic_Manager.Instance.showNetLoading(false);
        finalCountCover.SetActive(true);
        int total_t = 3;
        if (LogicManage.getLogicManage.isRP)
        {
            total_t = 8;
        }
        while (total_t > 0) {
            finalCountDown.transform.localScale = Vector3.one * 5f;
            finalCountDown.alpha = 0f;
            finalCountDown.text = total_t <= 3 ? total_t.ToString() : string.Empty;
            float t1 = 0.0f;
            while (t1 < 1f)
            {
                finalCountDown.transform.localScale = Vector3.one * Mathf.Lerp(finalCountDown.transform.localScale.x, 1f, t1);
                finalCountDown.alpha = Mathf.Lerp(finalCountDown.alpha, 1, t1);
                t1 += Time.deltaTime;
                yield return null;
            }
            total_t--;
        }
        // After the last step, hides the main menu and switches from track_mainmenu to track_game.
        Core.EventSystem.RaiseHideMainMenu();
        Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
    }
    /// <summary>
    /// Performs the same scene switch as the end of CountDown, after a one-second wait.
    /// </summary>
    IEnumerator ChangeScene()
    {
        yield return new WaitForSeconds(1f);
        Core.EventSystem.RaiseHideMainMenu();
        Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
    }
    /// <summary>
    /// The eight handlers added here must match the eight removed in UnRegisterEvent; otherwise
    /// handlers pile up with each enable.
    /// </summary>
    void RegisterEvent()
    {
        EventSystem.SetRoomPlayerInfoLst += refresh_player_info;
        EventSystem.CancelKickRepeat += CancelAutoCountDown;
        EventSystem.RefreshQuickStartBtnEvent += RefreshQuickStartBtn;
        EventSystem.RefreshPlayerEvent += OnRefreshPlayer;
        EventSystem.MacthStartEvent += OnMatchStart;
        EventSystem.RoomInRPKartsResp += EventSystem_RoomInRPKartsResp;
        EventSystem.ChangeKartSuccessEvent += OnConfirmItem;
        EventSystem.ShowFriend += OnShowFriend;
    }

    /// <summary>
    /// For each kart entry it writes Kart and Slot into mUserDataDict[slot], which throws if the
    /// slot key is absent. It keeps the first entry per userID, then refreshes every slot whose
    /// non-empty user id is in that cache.
    /// </summary>
    private void EventSystem_RoomInRPKartsResp(RoomInRPKarts resp)
    {
        Dictionary<string, RoomInRPKarts.Kart> kartCache = new Dictionary<string, RoomInRPKarts.Kart>(resp.Karts.Count);
        foreach(RoomInRPKarts.Kart ge in resp.Karts)
        {
            MultiUserData eg = userData.Instance.mUserDataDict[ge.slot];
            eg.Kart = ge.itemID;
            eg.Slot = ge.slot;
            if (!kartCache.ContainsKey(ge.userID))
            {
                kartCache.Add(ge.userID, ge);
            }
        }
        for (int i = 0; i < player_list.Length; i++)
        {
            string userID = player_list[i].GetUserId();
            if (!string.IsNullOrEmpty(userID) && kartCache.ContainsKey(userID))
            {
                player_list[i].refresh(kartCache[userID]);
            }
        }
    }
    /// <summary>
    /// After a kart change succeeds, hides the chooser and sends a room change-car request with a
    /// new packet.
    /// </summary>
    void OnConfirmItem()
    {
        chooseCar.gameObject.SetActive(false);
        RoomChangeCarRequest _r = new RoomChangeCarRequest();
        _r.Packet = new RushChangeCarPacket();
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, _r);
    }
    /// <summary>
    /// Mirrors OnEnable: it unsubscribes, hides the mask, stops both countdowns and the CountDown
    /// coroutine, hides the chooser and resets slot positions.
    /// </summary>
    void OnDisable() {
        UnRegisterEvent();
        Core.EventSystem.RaiseShowMask(false);
        CancelCountDown();
        CancelAutoCountDown();
        StopCoroutine("CountDown");
        chooseCar.gameObject.SetActive(false);
        Core.EventSystem.OnRelayClose -= OnRelayClose;
        for (int i = 0; i < player_list.Length; i++) {
            player_list[i].ResetPlace();
        }
    }
    /// <summary>
    /// Stores the new kart for p.slot and refreshes only the first slot whose user id equals
    /// p.UsrId.
    /// </summary>
    void OnRefreshPlayer(RushChangeCarPacket p)
    {
        userData.Instance.mUserDataDict[p.slot].Kart = p.kart;
        for (int i = 0; i < player_list.Length; i++)
        {
            if(player_list[i].GetUserId() == p.UsrId)
            {
                player_list[i].refresh(userData.Instance.mUserDataDict[p.slot], false);
                break;
            }
        }
    }
    void UnRegisterEvent()
    {
        EventSystem.SetRoomPlayerInfoLst -= refresh_player_info;
        EventSystem.CancelKickRepeat -= CancelAutoCountDown;
        EventSystem.RefreshQuickStartBtnEvent -= RefreshQuickStartBtn;
        EventSystem.RefreshPlayerEvent -= OnRefreshPlayer;
        EventSystem.MacthStartEvent -= OnMatchStart;
        EventSystem.RoomInRPKartsResp -= EventSystem_RoomInRPKartsResp;
        EventSystem.ChangeKartSuccessEvent -= OnConfirmItem;
        EventSystem.ShowFriend -= OnShowFriend;
    }

    /// <summary>
    /// In single or RECORD_AI mode it only clears the user dictionary and room number. Otherwise it
    /// rebuilds the slots. canStart needs more than one user (more than three in RP) and turns
    /// false if any user, host included, has Ready != 1; for example, three users with one at Ready
    /// 0 give false.
    /// </summary>
    void refresh_player_info() {
        if (KartManager.Instance.parameter_.gameType_ == GameType.SINGLE || KartManager.Instance.parameter_.gameType_ == GameType.RECORD_AI){
            userData.Instance.mUserDataDict.Clear();
            userData.Instance.mWaitRoomData.RoomNumber = 0;
        }
        else {
            player_index = 1;
            canStart = userData.Instance.mUserDataDict.Count > 1;
            if (LogicManage.getLogicManage.isRP)
            {
                canStart = userData.Instance.mUserDataDict.Count > 3;
            }
            MultiUserData[] user_list = new MultiUserData[4];
            foreach (KeyValuePair<int, MultiUserData> ui in userData.Instance.mUserDataDict) {
                if (ui.Value.UserID == KartOptions.Instance.DefaultUserSN)
                {
                    // The local user's Moderators flag decides HOST or CLIENT, and the rest of the
                    // class branches on that.
                    RushNetworkManager.Inst.RushServer.Mode = ui.Value.Moderators == 1 ? RushSessionMode.HOST : RushSessionMode.CLIENT;
                        // The host outside RP gets map selection and a START label, with the
                        // button greyed until the canStart check below enables it. Everyone else,
                        // including an RP host, gets READY, with the button live only while their
                        // Ready is 0.
                        if (ui.Value.Moderators == 1 && !LogicManage.getLogicManage.isRP)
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
                            if (ui.Value.Ready == 0)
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
                // The moderator goes to index 0 and others fill 1, 2, 3 in dictionary order, so at
                // most three non-moderators fit.
                if (ui.Value.Moderators == 1) {
                    user_list[0] = ui.Value;
                }
                else {
                    user_list[player_index] = ui.Value;
                    player_index++;
                }
                if (ui.Value.Ready != 1)
                {
                    canStart = false;
                }
            }
            // Each slot's chat text and timer are saved before the refresh, which may move users
            // between slots; RecycleMessage then receives the whole cached list.
            List<QuickChatStruct> cachedMessages = new List<QuickChatStruct>();
            for (int i = 0; i < 4; i++)
            {
                QuickChatStruct qcs = new QuickChatStruct();
                qcs.userId = player_list[i].user_id;
                qcs.content = player_list[i].chatMessage.text;
                qcs.time = player_list[i].timer;
                cachedMessages.Add(qcs);
            }
            for (int i = 0; i < 4; i++) {
                // Empty slots receive a null user_list entry.
                player_list[i].refresh(user_list[i], LogicManage.getLogicManage.gameType == PvpGameType.PVP_FRIEND);
                player_list[i].SetSelf(user_list[i] != null && user_list[i].UserID == KartOptions.Instance.DefaultUserSN, LogicManage.getLogicManage.gameType == PvpGameType.PVP_FRIEND);
                player_list[i].RecycleMessage(cachedMessages);
            }
            if (RushNetworkManager.Inst.RushServer.Mode == RushSessionMode.HOST)
            {
                if (!LogicManage.getLogicManage.isRP)
                {
                    countDownTip.text = AssetSysTextManager.Inst.GetText("AUTO_START_TIP");
                }
                contClickObj.SetActive(false);
                // When the host can start, the button is enabled and AutoCountDown is cancelled
                // and restarted. Every refresh that still allows a start therefore restarts the
                // countdown from the beginning.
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
}
