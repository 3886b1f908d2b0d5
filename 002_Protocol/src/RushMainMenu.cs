/*
 * Drives the main menu screen as a Unity component. Start subscribes handlers to static
 * EventSystem events and to NGUI UIEventListener click and press delegates, requests initial badge
 * data, and starts LoadUIAsync to create windows over several frames; OnDestroy removes those
 * subscriptions. Most buttons work in two steps: the click handler passes the cantClick throttle,
 * shows the network loading indicator and sends a KartPacketRequest, and a later EventSystem event
 * (show_mails, OnOpenGarage, openShop and the like) hides the indicator and opens the window. PVP
 * modes add a relay step: DoRelayServerRequest records the chosen mode and time,
 * DoneRelayServerRequest sends the mode-specific request, and Update fails the step after 20
 * seconds. Update also counts down the click throttle and the post-enable tutorial window and
 * refreshes the treasure and assign highlights each frame.
 */
using Core;
using Protocol;
using Pvp;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start, OnEnable and Update dereference the inspector fields (buttons, banners, labels) without
/// null checks, so every reference used there must be assigned on the menu object.
/// </summary>
public class RushMainMenu : MonoBehaviour
{
    /// <summary>
    /// Factor applied to a button's stored scale while it is held; a stored scale of (1,1,1) makes
    /// the press tween target (1.2,1.2,1.2).
    /// </summary>
    private Vector3 hover = new Vector3(1.2f, 1.2f, 1.2f);
    private bool hasExpend;
    [SerializeField]
    private GameObject haveNewCar;
    [SerializeField]
    private GameObject willhaveNewCar;
    [SerializeField]
    private GameObject haveNewChar;
    /// <summary>
    /// Static, so shared by every instance; show_achievement, show_mission, show_friends and
    /// OnOpenGarage open their windows only while it is true.
    /// </summary>
    public static bool isMainMenu = true;
    /// <summary>
    /// Read once in Start: when true, the CREATE_USER window opens together with the menu.
    /// </summary>
    public static bool isRegister = false;
    /// <summary>
    /// Cleared at the start of LoadUIAsync and set only after its window loop ends, before the
    /// loaded events are raised.
    /// </summary>
    public static bool mainLoaded = false;
    /// <summary>
    /// Captured in Start from the PVE button's local scale; press1 uses it both as the rest scale
    /// and as the base of the pressed scale.
    /// </summary>
    private Vector3 mPveBtnScale;
    private Vector3 mPvpBtnScale;
    /// <summary>
    /// Garage button rest scale, captured in Start and used by press3.
    /// </summary>
    private Vector3 mKartBtnScale;
    /// <summary>
    /// Length in seconds of the window after each OnEnable during which cantClick also applies its
    /// tutorial lock tests.
    /// </summary>
    private float NewCantClickCutTime = 5f;
    public GameObject pvebtn;
    public GameObject pvpbtn;
    public GameObject garagebtn;
    public GameObject mailbtn;
    public GameObject eventMatch;
    public UIButton treasureBtn;
    public GameObject treasureTip;
    public UIButton assignBtn;
    public GameObject assignBtnSprite;
    public GameObject activityBtn;
    public UIButton shopBtn;
    public UIButton missionBtn;
    public GameObject missionNew;
    public UILabel missionNewCount;
    public GameObject achievementNew;
    public UILabel achievementNewCount;
    public GameObject personDetail;
    public GameObject taskNew;
    public GameObject menu_list_btn;
    public GameObject menu_car_bg;
    public GameObject menu_friend_bg;
    public GameObject menu_rank_bg;
    public GameObject menu_reward_bg;
    public GameObject menu_set_bg;
    public GameObject menu_car_icon;
    public GameObject menu_friend_icon;
    public GameObject menu_rank_icon;
    public GameObject menu_reward_icon;
    public GameObject menu_set_icon;
    public UILabel mail_count;
    public UISprite mail_count_sprite;
    public UILabel new_friend;
    public GameObject isNewGarage;
    public GameObject oilBtn;
    public GameObject goldBtn;
    public GameObject gemBtn;
    public GameObject beibaoBtn;
    public GameObject talkBtn;
    public GameObject talkTip;
    public GameObject vipBtn;
    public GameObject monthBtn;
    private Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    /// <summary>
    /// Tween length in seconds used by press1, press2 and press3.
    /// </summary>
    private float duration = 0.2f;
    /// <summary>
    /// States LoadUIAsync creates, one per frame.
    /// </summary>
    private UISTATE[] UIToLoad = new UISTATE[0x0];
    /// <summary>
    /// Countdown of the tutorial window: reset to NewCantClickCutTime in OnEnable, lowered by
    /// Time.deltaTime in Update, and treated as open while above zero.
    /// </summary>
    private float useNewCantClickCutTime;
    /// <summary>
    /// Click throttle countdown: cantClick refuses while it is above zero and restarts it at
    /// saveButtonClickTime on each check that gets past it; Start sets it to zero so the first tap
    /// is not blocked.
    /// </summary>
    private float useSaveButtonClickTime;
    private Dictionary<TW_MENU, TWP> twmenus = new Dictionary<TW_MENU, TWP>();

    /// <summary>
    /// Minimum gap in seconds between two clicks that get past the throttle.
    /// </summary>
    private float saveButtonClickTime = 1f;
    /// <summary>
    /// Static shop tab chosen before a shop request; openShop passes it on once MenuOpenShop fires,
    /// so whichever handler set it last decides the tab that opens.
    /// </summary>
    public static MONEY_SHOP_TYPE curShowShopType;
    /// <summary>
    /// Set by the oil, gold and gem buttons before their request and cleared in openShop.
    /// </summary>
    private bool repshopOnClick = false;
    /// <summary>
    /// Set by OnGarage before the garage request; OnOpenGarage consumes it, so the car port window
    /// opens only for a request started from this menu.
    /// </summary>
    private bool GarageOnClick = false;
    /// <summary>
    /// Mode of the relay request in flight, NONE when there is none. DoRelayServerRequest sets it;
    /// DoneRelayServerRequest and OnRelayServerError reset it.
    /// </summary>
    private PvpGameType pvpTypeClicked = PvpGameType.NONE;
    /// <summary>
    /// realtimeSinceStartup when the pending relay request was sent; DoingRelayServerRequest
    /// compares it against a 20 second limit.
    /// </summary>
    private float pvpTypeClickedTime;

    /// <summary>
    /// Returns true when a click must be ignored. Any check within a second of the last one that
    /// passed is refused. Otherwise the throttle restarts, and while the tutorial window is open
    /// typeNum picks a lock test: 0 refuses until tutorial step 1031 is done, 1 refuses while the
    /// second normal point of the first map is locked, 2 while the third is locked; other values
    /// such as -1 pass. Example: OnGarage three seconds after OnEnable with the second point locked
    /// returns true.
    /// </summary>
    private bool cantClick(int typeNum)
    {
        if (this.useSaveButtonClickTime > 0f)
            return true;
        // The throttle restarts before the tutorial tests, so a click those tests refuse still
        // blocks any other click for the next second.
        this.useSaveButtonClickTime = this.saveButtonClickTime;
        if (this.useNewCantClickCutTime > 0f)
        {
            // The map list must be non-empty here, since index 0 is read before any typeNum test;
            // the points array is indexed only for typeNum 1 or 2 thanks to short-circuiting.
            pve_map_data data = pve_map_config.Instance.get_map_list()[0x0];
            return ((((typeNum == 0) && !NewerTurorMonitor.getStateDone("1031")) || ((typeNum == 1) && data.normal_points[1].islock)) || ((typeNum == 2) && data.normal_points[2].islock));
        }
        return false;
    }

    /// <summary>
    /// Called every frame from Update. The tip turns on when either free draw has waited its full
    /// interval: with a coin interval of 600 and the last coin draw at 1000 s, at
    /// realtimeSinceStartup 1650 the elapsed 650 is at least 600, so the tip shows even if the
    /// diamond draw is still waiting.
    /// </summary>
    private void chickTreasureShow()
    {
        float num = Time.realtimeSinceStartup - UITools.GetTreasureLesTime_Coin;
        float num2 = Time.realtimeSinceStartup - UITools.GetTreasureLesTime_Diamond;
        if ((num >= UITools.TreasureLesTime_Coin) || (num2 >= UITools.TreasureLesTime_Diamond))
        {
            this.treasureTip.SetActive(true);
        }
        else
        {
            this.treasureTip.SetActive(false);
        }

        // The assign button highlight follows KartIsFirstDay on every frame.
        if (KartOptions.Instance.KartIsFirstDay)
        {
            assignBtnSprite.SetActive(true);
        }
        else
        {
            assignBtnSprite.SetActive(false);
        }
    }

    /// <summary>
    /// Handler for OpenPvpFriendEvent. This and the four handlers below only start the relay step;
    /// the mode-specific request is sent later from DoneRelayServerRequest.
    /// </summary>
    private void click_pvp_friend_match()
    {
        DoRelayServerRequest(PvpGameType.PVP_FRIEND);
    }

    private void click_pvp_item_match()
    {
        DoRelayServerRequest(PvpGameType.PVP_ITEM);
    }

    /// <summary>
    /// RP mode shares the item request path; DoneRelayServerRequest calls request_pvp_item_match_x
    /// with true for it.
    /// </summary>
    private void click_pvp_item_match_rp()
    {
        DoRelayServerRequest(PvpGameType.PVP_RP);
    }
    private void click_pvp_speed_match()
    {
        DoRelayServerRequest(PvpGameType.PVP_SPEED);
    }

    private void click_pvp_team_match()
    {
        DoRelayServerRequest(PvpGameType.PVP_TEAM);
    }

    /// <summary>
    /// Called by name through Invoke in showHaveNewCar 2.5 seconds after the banner appears, so
    /// renaming it breaks the Invoke without a compile error.
    /// </summary>
    private void closeHaveNewCar()
    {
        this.haveNewCar.SetActive(false);
    }

    /// <summary>
    /// Called by name through Invoke from showHaveNewChar.
    /// </summary>
    private void closeHaveNewChar()
    {
        this.haveNewChar.SetActive(false);
    }

    /// <summary>
    /// Called by name through Invoke from showWillHaveNewCar.
    /// </summary>
    private void closeWillHaveNewCar()
    {
        this.willhaveNewCar.SetActive(false);
    }

    /// <summary>
    /// Builds a curve from (0,0) to (1,1) that rises past the end value to 1.109 at time 0.836
    /// before settling at 1, an overshoot near the end. Tan of about pi/4 is about 1, so both end
    /// keys have slope 1 on each side.
    /// </summary>
    public static AnimationCurve CreateMyExpendAnimationCurve()
    {
        float tangent = Mathf.Tan(0.7853982f);
        AnimationCurve curve = new AnimationCurve();
        curve.AddKey(new Keyframe(0f, 0f, tangent, tangent));
        curve.AddKey(new Keyframe(0.836f, 1.109f));
        curve.AddKey(new Keyframe(1f, 1f, tangent, tangent));
        return curve;
    }

    /// <summary>
    /// Counterpart of the expand curve: it dips to -0.126 at time 0.112 before climbing to 1, an
    /// undershoot at the start, with end tangents again of slope about 1.
    /// </summary>
    public static AnimationCurve CreateMyInpendAnimationCurve()
    {
        float tangent = Mathf.Tan(0.7853982f);
        AnimationCurve curve = new AnimationCurve();
        curve.AddKey(new Keyframe(0f, 0f, tangent, tangent));
        curve.AddKey(new Keyframe(0.112f, -0.126f));
        curve.AddKey(new Keyframe(1f, 1f, tangent, tangent));
        return curve;
    }

    /// <summary>
    /// Polled from Update. With a relay request pending for more than 20 seconds it reports the
    /// error, and because OnRelayServerError clears pvpTypeClicked the timeout fires only once.
    /// Example: sent at 100 s, it trips on the first frame after 120 s.
    /// </summary>
    private void DoingRelayServerRequest()
    {
        // Uses realtimeSinceStartup, so the 20 second limit is independent of Time.timeScale.
        if ((this.pvpTypeClicked != PvpGameType.NONE) && (this.pvpTypeClickedTime + 20f) < Time.realtimeSinceStartup)
        {
            this.OnRelayServerError();
        }
    }

    /// <summary>
    /// Handler for RelayServerUpdatedEvent. On error, OnRelayServerError resets pvpTypeClicked to
    /// NONE before the switch runs, so no match request follows. Otherwise the recorded mode
    /// chooses the request; friend and team pass null, which skips their cantClick check. With no
    /// pending mode nothing is sent.
    /// </summary>
    private void DoneRelayServerRequest(bool hasErr)
    {
        if (hasErr)
        {
            this.OnRelayServerError();
        }
        switch (this.pvpTypeClicked)
        {
            case PvpGameType.PVP_ITEM:
                this.request_pvp_item_match_x(false);
                break;

            case PvpGameType.PVP_TEAM:
                this.request_pvp_team_match(null);
                break;

            case PvpGameType.PVP_RP:
                this.request_pvp_item_match_x(true);
                break;

            case PvpGameType.PVP_FRIEND:
                this.request_pvp_friend_match(null);
                break;

            case PvpGameType.PVP_SPEED:
                this.request_pvp_speed_match();
                break;
        }
        // Clearing the mode keeps the Update timeout from firing for a request that already
        // finished.
        this.pvpTypeClicked = PvpGameType.NONE;
    }

    /// <summary>
    /// Common first step for every PVP mode: stores the mode here and on the PVP LogicManage,
    /// stamps the time for the timeout, shows the loading indicator and asks for a relay server.
    /// isCreate is reset to false; the team invite handler sets it back after this call.
    /// </summary>
    private void DoRelayServerRequest(PvpGameType type)
    {
        Pvp.LogicManage.getLogicManage.isCreate = false;
        this.pvpTypeClicked = Pvp.LogicManage.getLogicManage.gameType = type;
        this.pvpTypeClickedTime = Time.realtimeSinceStartup;
        Logic_Manager.Instance.showNetLoading(true);
        KartPacketRequest.RelayServerRequest();
    }

    /// <summary>
    /// Order matters: DoRelayServerRequest clears isCreate, so setting it true has to come after.
    /// request_pvp_team_match leaves isCreate alone, so the value holds until the team login is
    /// sent.
    /// </summary>
    private void EventSystem_InviteFriendToJoinTeamEvent()
    {
        this.DoRelayServerRequest(PvpGameType.PVP_TEAM);
        Pvp.LogicManage.getLogicManage.isCreate = true;
    }

    /// <summary>
    /// Handler for HideMainMenu.
    /// </summary>
    private void hide_main_menu()
    {
        if (base.gameObject != null)
        {
            base.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Handler for LoadMainMenuFromPve. Nothing happens while the second normal point of the first
    /// map is locked. A return from a game reopens the PVE map first; only otherwise is the car
    /// port flag checked, and that flag is cleared after OnGarage while isBackformGame is not
    /// cleared here. Both targets go through cantClick, so a call within a second of another click
    /// is refused.
    /// </summary>
    private void load_from_pve()
    {
        pve_map_data data = pve_map_config.Instance.get_map_list()[0x0];
        if (!data.normal_points[1].islock)
        {
            if (pve_map.isBackformGame)
            {
                this.OnPve(null);
            }
            else if (pve_map.isgoToCarPort)
            {
                this.OnGarage(null);
                pve_map.isgoToCarPort = false;
            }
        }
    }

    /// <summary>
    /// Requests the "Sport" asset bundle, then yields one frame and ends; it waits on nothing the
    /// request returns.
    /// </summary>
    private IEnumerator LoadUIAssetBundle()
    {
        ResourceLoader.Instance.RequestAssetBundle("Sport", false);
        yield return 0;
    }

    /// <summary>
    /// Started by name in Start. Clears mainLoaded, raises a window-create event for each state in
    /// UIToLoad with one frame between them, then marks the menu loaded, hides the loading
    /// override, may open the activity window, and raises the main-menu-loaded and show-from-PVE
    /// events in that order.
    /// </summary>
    private IEnumerator LoadUIAsync()
    {
        mainLoaded = false;
        List<UISTATE> UISTATES = new List<UISTATE>(UIToLoad);
        if (KartManager.Instance != null)
        {
            if (KartManager.Instance.parameter_.gameType_ != GameType.PVE)
            {
                UISTATES.Add(UISTATE.PVP_START);
                UISTATES.Add(UISTATE.PVP_TEAM);
            }
            else
            {
                UISTATES.Add(UISTATE.PVE_MAP);
            }
        }
        foreach (UISTATE state in UIToLoad)
        {
            Core.EventSystem.RaiseWindowCreate(state);
            // Yielding null waits one frame per window, which spreads creation cost across frames.
            yield return null;
        }
        // Everything after the loop runs only once all windows were requested, so listeners of
        // LoadMainMenuUI already see mainLoaded as true.
        mainLoaded = true;
        Core.EventSystem.RaiseLoadingOverrideVisible(false);
        this.showActivity();
        Core.EventSystem.RaiseLoadMainMenuUI();
        Core.EventSystem.RaiseShowMainMenuFromPve();
    }

    /// <summary>
    /// Handler for NewerTutorToShow; type picks the tutorial action. Cases read the first three
    /// normal points of the first map as progress markers: point 0 unlocked with point 1 locked
    /// means the player is on the first stage. Types without a case do nothing.
    /// </summary>
    private void newerTutorToShow(int type)
    {
        pve_map_data data = pve_map_config.Instance.get_map_list()[0x0];
        switch (type)
        {
            case 1:
                {
                    if (!data.normal_points[0x0].islock && data.normal_points[1].islock)
                    {
                        // The double negation reduces to: the default user name is non-empty and
                        // step 1031 is not done.
                        if (!(!(KartOptions.Instance.DefaultUserName != string.Empty) || NewerTurorMonitor.getStateDone("1031")))
                        {
                            Core.EventSystem.RaiseWindowVisible(UISTATE.PVE_MAP, false);
                            this.outNewTutor();
                        }
                        return;
                    }
                    if (!data.normal_points[1].islock && data.normal_points[2].islock)
                    {
                        NewerTurorMonitor.getStateDone("1031");
                    }
                    return;
                }
            case 2:
                {
                    if (!data.normal_points[0x0].islock && data.normal_points[1].islock)
                    {
                        // Delayed 0.1 seconds through Invoke by name, so NewTutorToShowPve must
                        // keep its name.
                        base.Invoke("NewTutorToShowPve", 0.1f);
                        return;
                    }
                    // Offers PVP once, when step 1035 is not done and the equipped kart body's
                    // rank is not 1. The step is saved straight away rather than in the OK
                    // callback, so declining still keeps the prompt from returning.
                    if (!NewerTurorMonitor.getStateDone("1035") && (ItemManager.Instance.GetItemById(KartOptions.Instance.KartBodyItemId).m_Rank != 1))
                    {
                        MessageCallBack ok = new MessageCallBack(() => {
                            this.OnPvp(null);
                        });
                        // OK opens the PVP window through OnPvp; cancel has no callback.
                        Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("GO_FIGHT_PVP"), POPUP_MSG_TYPE.YESORNO, 0f, ok, null);
                        NewerTurorMonitor.toSaveStateDone("1035");
                    }
                    return;
                }
            case 3:
                this.outNewTutor();
                return;

            case 4:
                // newTutorCloseAll runs 0.2 seconds later, called by name.
                base.Invoke("newTutorCloseAll", 0.2f);
                return;

            case 5:
                if (!data.normal_points[1].islock)
                {
                    Core.EventSystem.RaiseShowNewerTutor("1031");
                }
                return;

            case 50:
                // Type 50 only hides the assign highlight.
                assignBtnSprite.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Shows step 1031 and sets the tutorial monitor's first-end flag.
    /// </summary>
    private void newTutorCloseAll()
    {
        Core.EventSystem.RaiseShowNewerTutor("1031");
        NewerTurorMonitor.firstEndNewerTurorFlg = true;
    }

    /// <summary>
    /// Points tutorial step 1016 at the PVE button.
    /// </summary>
    private void NewTutorToShowPve()
    {
        Core.EventSystem.RaiseShowNewerTutor("1016", this.pvebtn);
    }

    /// <summary>
    /// Sends the request only; show_achievement opens the window when AchievementListResp arrives.
    /// </summary>
    private void OnAchievement(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.AchievementListRequest();
        }
    }

    /// <summary>
    /// Opens the activity window directly, with no server round trip.
    /// </summary>
    private void OnActivityShow(GameObject go)
    {
        if (!this.cantClick(0))
        {
            this.ShowMask(true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.ACTIVITY, true);
        }
    }

    /// <summary>
    /// Also refuses while ASSIGN is already visible, so repeated taps do not open it again.
    /// </summary>
    private void OnAssign(GameObject obj)
    {
        if (!cantClick(0) && !GUIManager.Instance.is_visible(UISTATE.ASSIGN))
        {
            Logic_Manager.Instance.showNetLoading(true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.ASSIGN, true);
        }
    }

    /// <summary>
    /// Removes the handlers Start added to static events and to the listeners; a static event would
    /// otherwise keep this destroyed component referenced and keep calling it. Delegate.Remove
    /// matches by target and method, so a freshly built delegate removes the one added earlier, and
    /// removing one never added leaves the list unchanged.
    /// </summary>
    private void OnDestroy()
    {
        EventSystem.MenuOpenGarage -= new EventSystem.DelegateNoParam(this.OnOpenGarage);
        EventSystem.OpenLotto -= new EventSystem.DelegateNoParam(this.show_treasure);
        EventSystem.RefreshSport -= new EventSystem.DelegateNoParam(this.RefreshSport);
        EventSystem.RefreshGarage -= new EventSystem.DelegateNoParam(this.RefreshGarage);
        EventSystem.RefreshFriendsCount -= new EventSystem.EventWithOneParam<int>(this.RefreshFriendsCount);
        EventSystem.ShowRank -= new EventSystem.DelegateNoParam(this.show_rank);
        EventSystem.RefreshMailCount -= new EventSystem.EventWithOneParam<int>(this.RefreshmailCount);
        EventSystem.RefreshMissionCount -= new EventSystem.EventWithOneParam<int>(this.RefreshMissionCount);
        EventSystem.RefreshAchievementCount -= new EventSystem.EventWithOneParam<int>(this.RefreshAchievementCount);
        EventSystem.ShowMaskEvent -= new EventSystem.ShowMaskHandle(this.ShowMask);
        EventSystem.AchievementListResp -= new EventSystem.OnAchievementListResp(this.show_achievement);
        EventSystem.MissionListResp -= new EventSystem.OnMissionListResp(this.show_mission);
        EventSystem.NewerTutorToShow -= new EventSystem.callMainMenuShowNewTutor(this.newerTutorToShow);
        EventSystem.MenuOpenShop -= new EventSystem.DelegateNoParam(this.openShop);
        UIEventListener listener = UIEventListener.Get(this.pvebtn);
        listener.onPress = (UIEventListener.BoolDelegate)Delegate.Remove(listener.onPress, new UIEventListener.BoolDelegate(this.press1));
        UIEventListener listener2 = UIEventListener.Get(this.pvebtn);
        listener2.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener2.onClick, new UIEventListener.VoidDelegate(this.OnPve));
        UIEventListener listener3 = UIEventListener.Get(this.garagebtn);
        listener3.onPress = (UIEventListener.BoolDelegate)Delegate.Remove(listener3.onPress, new UIEventListener.BoolDelegate(this.press3));
        UIEventListener listener4 = UIEventListener.Get(this.garagebtn);
        listener4.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener4.onClick, new UIEventListener.VoidDelegate(this.OnGarage));
        UIEventListener listener5 = UIEventListener.Get(this.mailbtn);
        listener5.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener5.onClick, new UIEventListener.VoidDelegate(this.OnMail));
        UIEventListener listener6 = UIEventListener.Get(this.treasureBtn.gameObject);
        listener6.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener6.onClick, new UIEventListener.VoidDelegate(this.OnTreasure));
        UIEventListener listener7 = UIEventListener.Get(this.assignBtn.gameObject);
        listener7.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener7.onClick, new UIEventListener.VoidDelegate(this.OnAssign));
        UIEventListener listener8 = UIEventListener.Get(this.shopBtn.gameObject);
        listener8.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener8.onClick, new UIEventListener.VoidDelegate(this.OnShop));
        UIEventListener listener9 = UIEventListener.Get(this.missionBtn.gameObject);
        listener9.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener9.onClick, new UIEventListener.VoidDelegate(this.OnMission));
        UIEventListener listener10 = UIEventListener.Get(this.pvpbtn);
        listener10.onPress = (UIEventListener.BoolDelegate)Delegate.Remove(listener10.onPress, new UIEventListener.BoolDelegate(this.press1));
        UIEventListener listener11 = UIEventListener.Get(this.pvpbtn);
        listener11.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener11.onClick, new UIEventListener.VoidDelegate(this.OnPvp));
        UIEventListener listener12 = UIEventListener.Get(this.eventMatch);
        listener12.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener12.onClick, new UIEventListener.VoidDelegate(this.request_pvp_item_match_rp));
        UIEventListener listener13 = UIEventListener.Get(this.personDetail);
        listener13.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener13.onClick, new UIEventListener.VoidDelegate(this.OnPersonDetail));
        EventSystem.LoadMainMenuFromPve -= new EventSystem.DelegateNoParam(this.load_from_pve);
        EventSystem.ShowMainMenu -= new EventSystem.DelegateNoParam(this.show_main_menu);
        EventSystem.HideMainMenu -= new EventSystem.DelegateNoParam(this.hide_main_menu);
        EventSystem.ShowPVPItemMatch -= new EventSystem.DelegateNoParam(this.show_pvp_item_match);
        EventSystem.ShowPVPTeamMatch -= new EventSystem.DelegateNoParam(this.show_pvp_team_match);
        EventSystem.ShowPVEFriendMatchEvent -= new EventSystem.ShowPVEFriendMatch(this.ShowPVEFriendMatch);
        EventSystem.ShowMail -= new EventSystem.DelegateNoParam(this.show_mails);
        EventSystem.ShowFriend -= new EventSystem.DelegateNoParam(this.show_friends);
        EventSystem.ShowShopM -= new EventSystem.DelegateNoParam(this.show_shop);
        EventSystem.OpenRPEvent -= new EventSystem.OpenRP(this.click_pvp_item_match_rp);
        EventSystem.OpenPvpSelfEvent -= new EventSystem.OpenPvpSelf(this.click_pvp_item_match);
        EventSystem.OpenPvpTeamEvent -= new EventSystem.OpenPvpTeam(this.click_pvp_team_match);
        EventSystem.OpenPvpFriendEvent -= new EventSystem.OpenPvpFriend(this.click_pvp_friend_match);
        EventSystem.OpenPvpSpeedEvent -= new EventSystem.OpenPvpSpeed(this.click_pvp_speed_match);
        EventSystem.setPrivateMessageActive -= new EventSystem.SetPrivateMessageActive(this.setPrivateMessageActive);
        EventSystem.RelayServerUpdatedEvent -= new Action<bool>(this.DoneRelayServerRequest);
        EventSystem.InviteFriendToJoinTeamEvent -= new Action(this.EventSystem_InviteFriendToJoinTeamEvent);
        UIEventListener listener14 = UIEventListener.Get(this.menu_friend_bg);
        listener14.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener14.onClick, new UIEventListener.VoidDelegate(this.OnFriend));
        UIEventListener listener15 = UIEventListener.Get(this.menu_friend_icon);
        listener15.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener15.onClick, new UIEventListener.VoidDelegate(this.OnFriend));
        UIEventListener listener16 = UIEventListener.Get(this.menu_rank_icon);
        listener16.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener16.onClick, new UIEventListener.VoidDelegate(this.OnRank));
        UIEventListener listener17 = UIEventListener.Get(this.menu_set_bg);
        listener17.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener17.onClick, new UIEventListener.VoidDelegate(this.OnSetting));
        UIEventListener listener18 = UIEventListener.Get(this.menu_set_icon);
        listener18.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener18.onClick, new UIEventListener.VoidDelegate(this.OnSetting));
        UIEventListener listener19 = UIEventListener.Get(this.menu_reward_icon);
        listener19.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener19.onClick, new UIEventListener.VoidDelegate(this.OnAchievement));
        UIEventListener listener20 = UIEventListener.Get(this.menu_car_bg);
        listener20.onPress = (UIEventListener.BoolDelegate)Delegate.Remove(listener20.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
        UIEventListener listener21 = UIEventListener.Get(this.menu_friend_icon);
        listener21.onPress = (UIEventListener.BoolDelegate)Delegate.Remove(listener21.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
        UIEventListener listener22 = UIEventListener.Get(this.menu_rank_icon);
        listener22.onPress = (UIEventListener.BoolDelegate)Delegate.Remove(listener22.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
        UIEventListener listener23 = UIEventListener.Get(this.menu_set_icon);
        listener23.onPress = (UIEventListener.BoolDelegate)Delegate.Remove(listener23.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
        UIEventListener listener24 = UIEventListener.Get(this.menu_reward_icon);
        listener24.onPress = (UIEventListener.BoolDelegate)Delegate.Remove(listener24.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
    }

    /// <summary>
    /// Runs on every activation, including after show_main_menu. Hides both new-car banners,
    /// reopens the five-second tutorial window for cantClick, sets the garage badge when a compose
    /// or enhance is possible, then replays pending new-car or new-character banners and shows the
    /// will-have banner when haveNeedCompose is false.
    /// </summary>
    private void OnEnable()
    {
        this.haveNewCar.SetActive(false);
        this.willhaveNewCar.SetActive(false);
        // Restarting the countdown means cantClick applies its tutorial tests again for five
        // seconds after each re-show.
        this.useNewCantClickCutTime = NewCantClickCutTime;

        if (GarageManager.Instance.NeedCompose() || GarageManager.Instance.NeedEnhance())
        {
            this.isNewGarage.SetActive(true);
        }
        else
        {
            this.isNewGarage.SetActive(false);
        }

        if (ItemManager.haveNewCar)
        {
            this.showHaveNewCar();
        }
        if (ItemManager.haveNewChar)
        {
            this.showHaveNewChar();
        }
        if (!GarageManager.Instance.haveNeedCompose())
        {
            this.showWillHaveNewCar();
        }
    }

    private void OnEventMatch(GameObject go)
    {
        Core.EventSystem.RaiseWindowVisible(UISTATE.EVENT, true);
    }

    /// <summary>
    /// Sends the friend list request; show_friends opens the window on ShowFriend.
    /// </summary>
    private void OnFriend(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.RushGetFriends();
        }
    }

    /// <summary>
    /// typeNum 1 keeps the garage shut in the tutorial window while the second PVE point is locked.
    /// GarageOnClick marks the request as started here for OnOpenGarage.
    /// </summary>
    private void OnGarage(GameObject obj)
    {
        if (!this.cantClick(1))
        {
            Logic_Manager.Instance.showNetLoading(true);
            this.GarageOnClick = true;
            KartPacketRequest.RushGetGarage();
        }
    }

    /// <summary>
    /// The oil, gold and gem buttons differ only in the tab stored in curShowShopType before the
    /// shared shop request; openShop reads it when MenuOpenShop fires.
    /// </summary>
    private void OnGemShop(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            this.repshopOnClick = true;
            curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.RushGetShop();
        }
    }

    private void OnGoldShop(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            this.repshopOnClick = true;
            curShowShopType = MONEY_SHOP_TYPE.TYPE_GOLD;
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.RushGetShop();
        }
    }

    /// <summary>
    /// Sends the mail request; show_mails opens the window on ShowMail.
    /// </summary>
    private void OnMail(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.RushGetMail();
        }
    }

    /// <summary>
    /// Sends the mission request; show_mission opens the window on MissionListResp.
    /// </summary>
    private void OnMission(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.MissionListRequest();
        }
    }

    /// <summary>
    /// Opens the month card window directly after the throttle check.
    /// </summary>
    private void OnMonthCardShow(GameObject go)
    {
        if (!this.cantClick(0))
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.MONTH_CARD, true);
        }
    }

    private void OnOilShop(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            this.repshopOnClick = true;
            curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.RushGetShop();
        }
    }

    /// <summary>
    /// Handler for MenuOpenGarage; it hides the loading indicator only for a request this menu
    /// started.
    /// </summary>
    private void OnOpenGarage()
    {
        if (isMainMenu && this.GarageOnClick)
        {
            this.GarageOnClick = false;
            Logic_Manager.Instance.showNetLoading(false);
            Core.EventSystem.RaiseWindowVisible(UISTATE.CART_PORT, true);
        }
    }

    private void OnPersonDetail(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.PERSONAL_INFO, true);
            this.ShowMask(true);
        }
    }

    /// <summary>
    /// typeNum -1 matches none of cantClick's lock tests, so only the one-second throttle applies.
    /// </summary>
    private void OnPve(GameObject obj)
    {
        if (!this.cantClick(-1))
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.PVE_MAP, true);
        }
    }

    /// <summary>
    /// Unlike the other buttons it skips cantClick and opens the PVP match window at once.
    /// </summary>
    private void OnPvp(GameObject obj)
    {
        Core.EventSystem.RaiseWindowVisible(UISTATE.PVP_MATCH, true);
    }

    /// <summary>
    /// Requests the weekly ranking; show_rank opens the window on ShowRank.
    /// </summary>
    private void OnRank(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.RushGetRank(KartRank.RankType.Weekly);
        }
    }

    /// <summary>
    /// Shared failure path for a relay error or the 20 second timeout: clears the pending mode,
    /// hides the loading indicator and shows a fixed message with an OK button only.
    /// </summary>
    private void OnRelayServerError()
    {
        this.pvpTypeClicked = PvpGameType.NONE;
        Logic_Manager.Instance.showNetLoading(false);

        Core.EventSystem.RaiseMessageBox("服务器繁忙，请稍后重试。", POPUP_MSG_TYPE.OK, 0f, null, null);
    }

    private void OnSetting(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.SETTING, true);
            this.ShowMask(true);
        }
    }

    /// <summary>
    /// Sends a sale item request; show_shop opens SHOP on ShowShopM.
    /// </summary>
    private void OnShop(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Logic_Manager.Instance.showNetLoading(true);
            KartPacketRequest.RushShopSaleItem();
        }
    }

    /// <summary>
    /// Clears both lotto flags before requesting lotto info, whereas Start sets StartGet to true
    /// for its own request; show_treasure opens the window on OpenLotto.
    /// </summary>
    private void OnTreasure(GameObject obj)
    {
        if (!this.cantClick(1))
        {
            Logic_Manager.Instance.showNetLoading(true);
            KartLottoConfig.Instance.bRefresh = false;
            KartLottoConfig.Instance.StartGet = false;
            KartPacketRequest.RushGetLottoInfo();
        }
    }

    private void OnVipShow(GameObject go)
    {
        if (!this.cantClick(0))
        {
            this.ShowMask(true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.VIPDETAIL, true);
        }
    }

    /// <summary>
    /// Handler for MenuOpenShop: opens the money shop and selects the tab in curShowShopType, set
    /// earlier by the oil, gold or gem button or by an oil-shortage prompt.
    /// </summary>
    private void openShop()
    {
        this.repshopOnClick = false;
        Logic_Manager.Instance.showNetLoading(false);
        Core.EventSystem.RaiseWindowVisible(UISTATE.POPUP_MONEY_SHOP_NEW, true);
        Core.EventSystem.RaiseSelectMoneyShopType(curShowShopType);
    }

    private void outNewTutor()
    {
        Core.EventSystem.RaiseShowNewerTutor("1001", this.pvebtn);
    }

    /// <summary>
    /// Press tween used by the PVE, PVP, event-match and menu list buttons: a 0.2 second ease to
    /// the PVE button's stored scale times 1.2 while held, and back to that scale on release. Each
    /// of these buttons tweens toward the PVE button's scale rather than its own.
    /// </summary>
    private void press1(GameObject obj, bool isPressed)
    {
        TweenScale.Begin(obj, this.duration, !isPressed ? this.mPveBtnScale : Vector3.Scale(this.mPveBtnScale, this.hover)).method = UITweener.Method.EaseInOut;
    }

    private void press2(GameObject obj, bool isPressed)
    {
        TweenScale.Begin(obj, this.duration, !isPressed ? this.mPvpBtnScale : Vector3.Scale(this.mPvpBtnScale, this.hover)).method = UITweener.Method.EaseInOut;
    }

    /// <summary>
    /// Same press tween for the garage button, based on its own scale captured in Start.
    /// </summary>
    private void press3(GameObject obj, bool isPressed)
    {
        TweenScale.Begin(obj, this.duration, !isPressed ? this.mKartBtnScale : Vector3.Scale(this.mKartBtnScale, this.hover)).method = UITweener.Method.EaseInOut;
    }

    /// <summary>
    /// Shows a "xuanzhong" child of the pressed object's parent while held and hides it on release.
    /// That child must exist: FindChild returns null otherwise and GetComponent on the result
    /// throws.
    /// </summary>
    private void pressChangePic(GameObject obj, bool isPressed)
    {
        UISprite component = obj.transform.parent.FindChild("xuanzhong").GetComponent<UISprite>();
        component.gameObject.SetActive(isPressed);
    }

    /// <summary>
    /// The label is written for any count, but the badge shows only when the count is positive.
    /// </summary>
    private void RefreshAchievementCount(int count)
    {
        this.achievementNewCount.text = count.ToString();
        this.achievementNew.SetActive(count > 0);
    }

    /// <summary>
    /// The badge is the label's parent object; zero hides it without touching the text, any other
    /// value writes the number and shows it.
    /// </summary>
    private void RefreshFriendsCount(int count)
    {
        if (count == 0)
        {
            this.new_friend.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            this.new_friend.text = count.ToString();
            this.new_friend.transform.parent.gameObject.SetActive(true);
        }
    }

    private void RefreshGarage()
    {
        if (GarageManager.Instance.NeedCompose() || GarageManager.Instance.NeedEnhance())
        {
            this.isNewGarage.SetActive(true);
        }
        else
        {
            this.isNewGarage.SetActive(false);
        }
    }

    /// <summary>
    /// Shows "!" rather than the number for any non-zero count, negative ones included.
    /// </summary>
    private void RefreshmailCount(int count)
    {
        if (count == 0)
        {
            this.mail_count_sprite.gameObject.SetActive(false);
        }
        else
        {
            this.mail_count.text = "!";
            this.mail_count_sprite.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same rule as the achievement badge: text always written, badge shown only for positive
    /// counts.
    /// </summary>
    private void RefreshMissionCount(int count)
    {
        this.missionNewCount.text = count.ToString();
        this.missionNew.SetActive(count > 0);
    }

    /// <summary>
    /// Handler for RefreshSport: the task badge follows whether any activity reward can be claimed.
    /// </summary>
    private void RefreshSport()
    {
        if (KartActivityConfig.Instance.canGetNum > 0)
        {
            this.taskNew.SetActive(true);
        }
        else
        {
            this.taskNew.SetActive(false);
        }
    }

    /// <summary>
    /// With null, as from DoneRelayServerRequest, the throttle is skipped; a button object would
    /// have to pass cantClick. Oil below FRIEND_BATTLE_POWER opens a buy-oil prompt; otherwise it
    /// logs into the relay as room creator in item mode without RP.
    /// </summary>
    private void request_pvp_friend_match(GameObject obj)
    {
        if (obj == null || !this.cantClick(0))
        {
            if ((int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.FRIEND_BATTLE_POWER))
            {
                // OK selects the oil tab and requests the shop, so openShop, when MenuOpenShop
                // fires, shows the oil page.
                MessageCallBack ok = () =>
                {
                    curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                    Logic_Manager.Instance.showNetLoading(true);
                    KartPacketRequest.RushGetShop();
                };
                Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0f, ok, null);
            }
            else
            {
                Logic_Manager.Instance.showNetLoading(true);
                Pvp.LogicManage.getLogicManage.selectType = Pvp.RaceType.Person_Item_Model;
                Pvp.LogicManage.getLogicManage.isCreate = true;
                Pvp.LogicManage.getLogicManage.roomIn = false;
                Pvp.LogicManage.getLogicManage.setRP(false);
                KartPacketRequest.RushLoginInRelayRequest();
            }
        }
    }

    private void request_pvp_item_match(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            this.request_pvp_item_match_x(false);
        }
    }

    /// <summary>
    /// Bound to the event-match button in Start; it only opens the EVENT window, while the RP match
    /// itself starts through OpenRPEvent and click_pvp_item_match_rp.
    /// </summary>
    private void request_pvp_item_match_rp(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.EVENT, true);
        }
    }

    /// <summary>
    /// Shared by solo item and RP modes: isRP chooses between the RP_RACE_POWER and
    /// SOLO_ITEM_RACE_POWER costs and is passed to setRP. It joins rather than creates, since
    /// isCreate is set false.
    /// </summary>
    private void request_pvp_item_match_x(bool isRP)
    {
        bool flag = false;
        if (isRP)
        {
            flag = (int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.RP_RACE_POWER);
        }
        else
        {
            flag = (int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.SOLO_ITEM_RACE_POWER);
        }
        if (flag)
        {
            MessageCallBack ok = () =>
            {
                curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                Logic_Manager.Instance.showNetLoading(true);
                KartPacketRequest.RushGetShop();
            };
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0f, ok, null);
        }
        else
        {
            Logic_Manager.Instance.showNetLoading(true);
            Pvp.LogicManage.getLogicManage.selectType = Pvp.RaceType.Person_Item_Model;
            Pvp.LogicManage.getLogicManage.isCreate = false;
            Pvp.LogicManage.getLogicManage.roomIn = false;
            Pvp.LogicManage.getLogicManage.setRP(isRP);
            KartPacketRequest.RushLoginInRelayRequest();
        }
    }

    /// <summary>
    /// Speed mode: checks SPEED_RACE_POWER, then logs into the relay in speed mode as a joiner
    /// without RP.
    /// </summary>
    private void request_pvp_speed_match()
    {
        if ((int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.SPEED_RACE_POWER))
        {
            MessageCallBack ok = () =>
            {
                curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                Logic_Manager.Instance.showNetLoading(true);
                KartPacketRequest.RushGetShop();
            };
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0f, ok, null);
        }
        else
        {
            Logic_Manager.Instance.showNetLoading(true);
            Pvp.LogicManage.getLogicManage.selectType = Pvp.RaceType.Person_Speed_Model;
            Pvp.LogicManage.getLogicManage.isCreate = false;
            Pvp.LogicManage.getLogicManage.roomIn = false;
            Pvp.LogicManage.getLogicManage.setRP(false);
            KartPacketRequest.RushLoginInRelayRequest();
        }
    }

    /// <summary>
    /// Null skips the throttle as in the friend request. Checks TEAM_ITEM_RACE_POWER before logging
    /// into the relay in team item mode.
    /// </summary>
    private void request_pvp_team_match(GameObject obj)
    {
        if (obj == null || !cantClick(0))
        {
            if ((int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.TEAM_ITEM_RACE_POWER))
            {
                MessageCallBack ok = () =>
                {
                    curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                    Logic_Manager.Instance.showNetLoading(true);
                    KartPacketRequest.RushGetShop();
                };
                Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0f, ok, null);
            }
            else
            {
                // Team flags are reset before login; isCreate is left as DoRelayServerRequest or
                // the invite handler set it.
                Logic_Manager.Instance.showNetLoading(true);
                Pvp.LogicManage.getLogicManage.selectType = Pvp.RaceType.Team_Item_Model;
                Pvp.LogicManage.getLogicManage.teamMember = false;
                Pvp.LogicManage.getLogicManage.matchStart = false;
                Pvp.LogicManage.getLogicManage.roomIn = false;
                Pvp.LogicManage.getLogicManage.setRP(false);
                KartPacketRequest.RushLoginInRelayRequest();
            }
        }
    }

    /// <summary>
    /// Handler for setPrivateMessageActive: the chat tip follows the given flag.
    /// </summary>
    private void setPrivateMessageActive(bool isActive)
    {
        this.talkTip.SetActive(isActive);
    }

    /// <summary>
    /// Hands the response to AchievementPanel.resp before raising the window, and only while
    /// isMainMenu is true.
    /// </summary>
    private void show_achievement(AchievementRep o)
    {
        if (isMainMenu)
        {
            AchievementPanel.resp = o;
            Logic_Manager.Instance.showNetLoading(false);
            Core.EventSystem.RaiseWindowVisible(UISTATE.ACHIEVEMENT, true);
            this.ShowMask(true);
        }
    }

    /// <summary>
    /// Also ignored while the friend window is already visible, so a repeated response does not
    /// open it twice.
    /// </summary>
    private void show_friends()
    {
        if (isMainMenu && !GUIManager.Instance.is_visible(UISTATE.FRIEND))
        {
            Logic_Manager.Instance.showNetLoading(false);
            Core.EventSystem.RaiseWindowVisible(UISTATE.FRIEND, true);
            this.ShowMask(true);
        }
    }

    /// <summary>
    /// Unlike the achievement, mission and friend handlers it does not check isMainMenu.
    /// </summary>
    private void show_mails()
    {
        Logic_Manager.Instance.showNetLoading(false);
        Core.EventSystem.RaiseWindowVisible(UISTATE.MAIL, true);
        this.ShowMask(true);
    }

    private void show_main_menu()
    {
        if (base.gameObject != null)
        {
            base.gameObject.SetActive(true);
        }
    }

    private void show_mission(MissionRep o)
    {
        if (isMainMenu)
        {
            MissionPanel.resp = o;
            Logic_Manager.Instance.showNetLoading(false);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MISSION, true);
            this.ShowMask(true);
        }
    }

    /// <summary>
    /// Hides the loading indicator, raises HideUI with PVP_START and MAIN_MENU, then shows
    /// PVP_START.
    /// </summary>
    private void show_pvp_item_match()
    {
        Logic_Manager.Instance.showNetLoading(false);
        UISTATE[] states = new UISTATE[] { UISTATE.PVP_START, UISTATE.MAIN_MENU };
        Core.EventSystem.RaiseHideUI(states);
        Core.EventSystem.RaiseWindowVisible(UISTATE.PVP_START, true);
    }

    /// <summary>
    /// Same sequence as the item match, with PVP_TEAM in place of PVP_START.
    /// </summary>
    private void show_pvp_team_match()
    {
        Logic_Manager.Instance.showNetLoading(false);
        UISTATE[] states = new UISTATE[] { UISTATE.PVP_TEAM, UISTATE.MAIN_MENU };
        Core.EventSystem.RaiseHideUI(states);
        Core.EventSystem.RaiseWindowVisible(UISTATE.PVP_TEAM, true);
    }

    private void show_rank()
    {
        Logic_Manager.Instance.showNetLoading(false);
        Core.EventSystem.RaiseWindowVisible(UISTATE.RANK, true);
        this.ShowMask(true);
    }

    private void show_shop()
    {
        Logic_Manager.Instance.showNetLoading(false);
        Core.EventSystem.RaiseWindowVisible(UISTATE.SHOP, true);
        this.ShowMask(true);
    }

    /// <summary>
    /// The treasure window is created before it is made visible, and the treasure close-mask flag
    /// is set.
    /// </summary>
    private void show_treasure()
    {
        Logic_Manager.Instance.showNetLoading(false);
        Core.EventSystem.RaiseWindowCreate(UISTATE.TREASURE);
        Core.EventSystem.RaiseWindowVisible(UISTATE.TREASURE, true);
        Core.EventSystem.RaiseNeedTreasureCloseMask(true);
        this.ShowMask(true);
    }

    /// <summary>
    /// Called at the end of LoadUIAsync: opens the activity window only once step 1031 is done and
    /// the current race parameters are for PVE.
    /// </summary>
    private void showActivity()
    {
        if (NewerTurorMonitor.getStateDone("1031") && (KartManager.Instance.parameter_.gameType_ == GameType.PVE))
        {
            this.ShowMask(true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.ACTIVITY, true);
        }
    }

    /// <summary>
    /// Bag request; typeNum 1 blocks it in the tutorial window while the second PVE point is
    /// locked.
    /// </summary>
    private void showBag(GameObject obj)
    {
        if (!this.cantClick(1))
        {
            KartPacketRequest.ItemReq();
            Logic_Manager.Instance.showNetLoading(true);
        }
    }

    /// <summary>
    /// Clears the static flag first, so OnEnable and ShowMask do not replay the banner, then hides
    /// it after 2.5 seconds.
    /// </summary>
    public void showHaveNewCar()
    {
        ItemManager.haveNewCar = false;
        this.haveNewCar.SetActive(true);
        base.Invoke("closeHaveNewCar", 2.5f);
    }

    /// <summary>
    /// Same pattern for the new-character banner.
    /// </summary>
    public void showHaveNewChar()
    {
        ItemManager.haveNewChar = false;
        this.haveNewChar.SetActive(true);
        base.Invoke("closeHaveNewChar", 2.5f);
    }

    /// <summary>
    /// Handler for ShowMaskEvent; only the hide case does work. When a mask closes, pending banners
    /// replay: will-have when a compose is available, then new car, then new character.
    /// </summary>
    private void ShowMask(bool show)
    {
        if (!show)
        {
            if (GarageManager.Instance.haveNeedCompose())
            {
                this.showWillHaveNewCar();
            }

            if (ItemManager.haveNewCar)
            {
                this.showHaveNewCar();
            }

            if (ItemManager.haveNewChar)
            {
                this.showHaveNewChar();
            }
        }
    }

    /// <summary>
    /// Checks oil against FRIEND_RACE_POWER, a different parameter from the FRIEND_BATTLE_POWER
    /// used by request_pvp_friend_match. With enough oil it shows PVE_FRIEND and passes the friend,
    /// initiator flag and mail index to its pveFriend component.
    /// </summary>
    public void ShowPVEFriendMatch(FriendInfo friendInfo, bool isInitiator, int mailIndex)
    {
        if ((int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.FRIEND_RACE_POWER))
        {
            MessageCallBack ok = () =>
            {
                curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
                Logic_Manager.Instance.showNetLoading(true);
                KartPacketRequest.RushGetShop();
            };
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0f, ok, null);
        }
        else
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.PVE_FRIEND, true).GetComponent<pveFriend>().refresh_player_info(friendInfo, isInitiator, mailIndex);
        }
    }

    private void showTalkDialog(GameObject obj)
    {
        if (!this.cantClick(0))
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.CHAT_DIALOG, true);
        }
    }

    /// <summary>
    /// No flag is cleared here, so callers decide when it repeats; Update hides it while haveNewCar
    /// is active.
    /// </summary>
    public void showWillHaveNewCar()
    {
        this.willhaveNewCar.SetActive(true);
        base.Invoke("closeWillHaveNewCar", 2.5f);
    }

    /// <summary>
    /// Order matters: scales are captured before any press can tween, the throttle is zeroed just
    /// before the lotto request so the first tap is not blocked, and LoadUIAsync starts after all
    /// subscriptions, so the events it raises reach these handlers.
    /// </summary>
    private void Start()
    {
        // Normal time flow is needed because Update's countdowns use Time.deltaTime, which stays
        // zero while timeScale is zero.
        Time.timeScale = 1f;
        Input.multiTouchEnabled = false;

        StartCoroutine(LoadUIAssetBundle());

        EventSystem.MenuOpenGarage += new EventSystem.DelegateNoParam(this.OnOpenGarage);
        EventSystem.OpenLotto += new EventSystem.DelegateNoParam(this.show_treasure);
        EventSystem.RefreshGarage += new EventSystem.DelegateNoParam(this.RefreshGarage);
        EventSystem.RefreshSport += new EventSystem.DelegateNoParam(this.RefreshSport);
        EventSystem.RefreshFriendsCount += new EventSystem.EventWithOneParam<int>(this.RefreshFriendsCount);
        EventSystem.ShowRank += new EventSystem.DelegateNoParam(this.show_rank);
        EventSystem.RefreshMailCount += new EventSystem.EventWithOneParam<int>(this.RefreshmailCount);
        EventSystem.RefreshMissionCount += new EventSystem.EventWithOneParam<int>(this.RefreshMissionCount);
        EventSystem.RefreshAchievementCount += new EventSystem.EventWithOneParam<int>(this.RefreshAchievementCount);
        EventSystem.ShowMaskEvent += new EventSystem.ShowMaskHandle(this.ShowMask);
        EventSystem.setPrivateMessageActive += new EventSystem.SetPrivateMessageActive(this.setPrivateMessageActive);
        EventSystem.AchievementListResp += new EventSystem.OnAchievementListResp(this.show_achievement);
        EventSystem.MissionListResp += new EventSystem.OnMissionListResp(this.show_mission);
        EventSystem.NewerTutorToShow += new EventSystem.callMainMenuShowNewTutor(this.newerTutorToShow);
        EventSystem.MenuOpenShop += new EventSystem.DelegateNoParam(this.openShop);
        UIEventListener listener = UIEventListener.Get(this.pvebtn);
        listener.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener.onPress, new UIEventListener.BoolDelegate(this.press1));
        UIEventListener listener2 = UIEventListener.Get(this.pvebtn);
        listener2.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener2.onClick, new UIEventListener.VoidDelegate(this.OnPve));
        UIEventListener listener3 = UIEventListener.Get(this.garagebtn);
        listener3.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener3.onPress, new UIEventListener.BoolDelegate(this.press3));
        UIEventListener listener4 = UIEventListener.Get(this.garagebtn);
        listener4.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener4.onClick, new UIEventListener.VoidDelegate(this.OnGarage));
        UIEventListener listener5 = UIEventListener.Get(this.mailbtn);
        listener5.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener5.onClick, new UIEventListener.VoidDelegate(this.OnMail));
        UIEventListener listener6 = UIEventListener.Get(this.treasureBtn.gameObject);
        listener6.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener6.onClick, new UIEventListener.VoidDelegate(this.OnTreasure));
        // Plain assignment replaces any other click handler on the assign button, unlike the
        // Combine calls around it.
        UIEventListener.Get(this.assignBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnAssign);
        UIEventListener listener7 = UIEventListener.Get(this.shopBtn.gameObject);
        listener7.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener7.onClick, new UIEventListener.VoidDelegate(this.OnShop));
        UIEventListener listener8 = UIEventListener.Get(this.missionBtn.gameObject);
        listener8.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener8.onClick, new UIEventListener.VoidDelegate(this.OnMission));
        UIEventListener listener9 = UIEventListener.Get(this.eventMatch);
        listener9.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener9.onPress, new UIEventListener.BoolDelegate(this.press1));
        UIEventListener listener10 = UIEventListener.Get(this.eventMatch);
        listener10.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener10.onClick, new UIEventListener.VoidDelegate(this.request_pvp_item_match_rp));
        UIEventListener listener11 = UIEventListener.Get(this.pvpbtn);
        listener11.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener11.onPress, new UIEventListener.BoolDelegate(this.press1));
        UIEventListener listener12 = UIEventListener.Get(this.pvpbtn);
        listener12.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener12.onClick, new UIEventListener.VoidDelegate(this.OnPvp));
        UIEventListener listener13 = UIEventListener.Get(this.personDetail);
        listener13.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener13.onClick, new UIEventListener.VoidDelegate(this.OnPersonDetail));

        this.mPveBtnScale = this.pvebtn.transform.localScale;
        this.mKartBtnScale = this.garagebtn.transform.localScale;

        EventSystem.LoadMainMenuFromPve += new EventSystem.DelegateNoParam(this.load_from_pve);
        EventSystem.ShowMainMenu += new EventSystem.DelegateNoParam(this.show_main_menu);
        EventSystem.HideMainMenu += new EventSystem.DelegateNoParam(this.hide_main_menu);
        EventSystem.ShowPVPItemMatch += new EventSystem.DelegateNoParam(this.show_pvp_item_match);
        EventSystem.ShowPVPTeamMatch += new EventSystem.DelegateNoParam(this.show_pvp_team_match);
        EventSystem.ShowPVEFriendMatchEvent += new EventSystem.ShowPVEFriendMatch(this.ShowPVEFriendMatch);
        EventSystem.ShowFriend += new EventSystem.DelegateNoParam(this.show_friends);
        EventSystem.OpenRPEvent += new EventSystem.OpenRP(this.click_pvp_item_match_rp);
        EventSystem.OpenPvpSelfEvent += new EventSystem.OpenPvpSelf(this.click_pvp_item_match);
        EventSystem.OpenPvpTeamEvent += new EventSystem.OpenPvpTeam(this.click_pvp_team_match);
        EventSystem.OpenPvpFriendEvent += new EventSystem.OpenPvpFriend(this.click_pvp_friend_match);
        EventSystem.OpenPvpSpeedEvent += new EventSystem.OpenPvpSpeed(this.click_pvp_speed_match);
        EventSystem.ShowMail += new EventSystem.DelegateNoParam(this.show_mails);
        EventSystem.ShowShopM += new EventSystem.DelegateNoParam(this.show_shop);
        EventSystem.RelayServerUpdatedEvent += new Action<bool>(this.DoneRelayServerRequest);
        EventSystem.InviteFriendToJoinTeamEvent += new Action(this.EventSystem_InviteFriendToJoinTeamEvent);
        UIEventListener listener14 = UIEventListener.Get(this.menu_list_btn);
        listener14.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener14.onPress, new UIEventListener.BoolDelegate(this.press1));
        UIEventListener listener15 = UIEventListener.Get(this.menu_car_bg);
        listener15.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener15.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
        UIEventListener listener16 = UIEventListener.Get(this.menu_friend_icon);
        listener16.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener16.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
        UIEventListener listener17 = UIEventListener.Get(this.menu_friend_icon);
        listener17.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener17.onClick, new UIEventListener.VoidDelegate(this.OnFriend));
        UIEventListener listener18 = UIEventListener.Get(this.menu_rank_icon);
        listener18.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener18.onClick, new UIEventListener.VoidDelegate(this.OnRank));
        UIEventListener listener19 = UIEventListener.Get(this.menu_rank_icon);
        listener19.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener19.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
        UIEventListener listener20 = UIEventListener.Get(this.menu_set_icon);
        listener20.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener20.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
        UIEventListener listener21 = UIEventListener.Get(this.menu_set_icon);
        listener21.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener21.onClick, new UIEventListener.VoidDelegate(this.OnSetting));
        UIEventListener listener22 = UIEventListener.Get(this.menu_reward_icon);
        listener22.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener22.onPress, new UIEventListener.BoolDelegate(this.pressChangePic));
        UIEventListener listener23 = UIEventListener.Get(this.menu_reward_icon);
        listener23.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener23.onClick, new UIEventListener.VoidDelegate(this.OnAchievement));
        // These currency, bag, chat, activity, VIP and month buttons are also bound by plain
        // assignment, replacing earlier click handlers.
        UIEventListener.Get(this.oilBtn).onClick = new UIEventListener.VoidDelegate(this.OnOilShop);
        UIEventListener.Get(this.goldBtn).onClick = new UIEventListener.VoidDelegate(this.OnGoldShop);
        UIEventListener.Get(this.gemBtn).onClick = new UIEventListener.VoidDelegate(this.OnGemShop);
        UIEventListener.Get(this.beibaoBtn).onClick = new UIEventListener.VoidDelegate(this.showBag);
        UIEventListener.Get(this.talkBtn).onClick = new UIEventListener.VoidDelegate(this.showTalkDialog);
        UIEventListener.Get(this.activityBtn).onClick = new UIEventListener.VoidDelegate(this.OnActivityShow);
        UIEventListener.Get(this.vipBtn).onClick = new UIEventListener.VoidDelegate(this.OnVipShow);
        UIEventListener.Get(this.monthBtn).onClick = new UIEventListener.VoidDelegate(this.OnMonthCardShow);

        // Requests the counts shown by the mail and friend badges.
        KartPacketRequest.RushGetMailCount();
        KartPacketRequest.RushGetFriendsCount();
        Core.EventSystem.RaiseBgSoundPlayed("main");
        if (RushMainMenu.isRegister)
        {
            Core.EventSystem.RaiseWindowVisible(UISTATE.CREATE_USER, true);
        }
        Core.EventSystem.RaiseWindowVisible(UISTATE.NEWER_UI, true);
        // The notify mode follows whether the notify connection is up at this moment; a reconnect
        // of the notify link is then requested.
        RushNetworkManager.Inst.NetworkProcessNotify = RushServer.Inst.IsNotifyConn() ? RushNetworkManager.NetProcType.NET_PROC_AVAILABLE_NOTIFY : RushNetworkManager.NetProcType.NET_PROC_NOT_AVAILABLE_NOTIFY;
        RushNetworkManager.Inst.RushServer.NotifReConnect(true);
        this.toRushCurSportInfo();
        this.useSaveButtonClickTime = 0f;
        // StartGet is true for this first lotto request, whereas OnTreasure clears it before its
        // own.
        KartLottoConfig.Instance.StartGet = true;
        KartPacketRequest.RushGetLottoInfo();

        // Started by name, so StopCoroutine("LoadUIAsync") can stop it.
        StartCoroutine("LoadUIAsync");

        // When the auditing parameter equals 1 the month card button is hidden and the VIP button
        // takes its world position.
        if (GameParamManager.Instance.GetParam(CONFIG_PARAM.IS_AUDITING) == 1)
        {
            monthBtn.SetActive(false);
            vipBtn.transform.position = monthBtn.transform.position;
        }
    }

    /// <summary>
    /// Sends the character id and session key with the activity info request.
    /// </summary>
    private void toRushCurSportInfo()
    {
        KartPacketRequest.RushActivityInfoRequest(KartOptions.Instance.CharID, KartOptions.Instance.sessionKey);
    }

    /// <summary>
    /// Both countdowns stop once they drop below zero, so they end slightly negative, which
    /// cantClick treats as expired. The relay timeout and treasure tip run here every frame as
    /// well.
    /// </summary>
    private void Update()
    {
        if (this.useNewCantClickCutTime >= 0f)
        {
            this.useNewCantClickCutTime -= Time.deltaTime;
        }
        if (this.useSaveButtonClickTime >= 0f)
        {
            this.useSaveButtonClickTime -= Time.deltaTime;
        }
        if (this.haveNewCar.activeSelf)
        {
            this.willhaveNewCar.SetActive(false);
        }
        this.DoingRelayServerRequest();
        this.chickTreasureShow();
    }

    /// <summary>
    /// Start and end vectors, the value type of twmenus.
    /// </summary>
    private struct TWP
    {
        public Vector3 from;
        public Vector3 to;
    }

    /// <summary>
    /// Key type of twmenus; its five names line up with the car, friend, rank, reward and set menu
    /// fields.
    /// </summary>
    private enum TW_MENU
    {
        TWM_CAR,
        TWM_FRIEND,
        TWM_RANK,
        TWM_REWARD,
        TWM_SET
    }
}
