/*
 * Drives the menu scene. Start registers the instance, clears old windows, points the network
 * manager at the rush controller, sets background music, saves options, and creates and shows the
 * main menu window. While enabled, the component listens on Core.EventSystem for main menu, shop,
 * buy and list requests and turns each into window, sound or packet events. currentStatus is a
 * static field read by Update, which moves the checking and popup states to MENU_NORMAL_UPDATE on
 * the next frame. Several platform callback entry points only store a token or server address in
 * shared option objects.
 */
using UnityEngine;
using System;

public class MenuScene : MonoBehaviour
{
    public enum MENUSCENE_STATUS
    {
        MENU_NONE,
        MENU_CHECKING_NEXONLOGIN,
        MENU_SHOWING_POPUP,
        MENU_NORMAL_UPDATE,
        MENU_RECOVER,
        MENU_SELECT_SERVER,
    }
    /// <summary>
    /// Because the field is static, its value survives reloads of the scene and can be set before
    /// any instance exists.
    /// </summary>
    public static MENUSCENE_STATUS currentStatus = MENUSCENE_STATUS.MENU_CHECKING_NEXONLOGIN;

    private int updating_ = 0;
    /// <summary>
    /// Each flag is a separate bit, so several can be combined in one int.
    /// </summary>
    enum UpdatingFlag
    {
        RANKING = 0x0001,
        DEFAULT_NAME_SETTING = 0x0002,
        LOG_IN = 0x0004,
        LOG_OUT = 0x0008
    }
    private int mpUpdating_ = 0;
    private enum MPUpdatingFlag
    {
        RANKING = 0x0001,
        DEFAULT_NAME_SETTING = 0x0002,
        LOG_IN = 0x0004,
        LOG_OUT = 0x0008,
        FRIEND_LIST = 0x0010,
        FRIEND_ADD = 0x0020,
        FRIEND_INVITE = 0x0040,
    }
    private bool isSendReadyToSceneMessage = false;
    private double lastInterval = 0;

    public GameObject goLoginRegist;
    public bool login_platform_finish = false;

    /// <summary>
    /// 연습 시키는 유무
    /// </summary>
    public bool istest = true;
    public bool isShowServer = false;

    public enum REFRESH_CONTENT
    {
        TOP_EXP,
        TOP_LEVEL,
        TOP_MOMEY,
        TOP_OIL,
        MANI_MYINFO,
        MAIN_GLOVEIMG,
        TOP_SILVER,
        TOP_COMMON_PARTS,
        TOP_COMMON_SUMMONCARDS,
    }

    /// <summary>
    /// Assigned in Start and never cleared here, so Instance returns null until the first Start has
    /// run.
    /// </summary>
    static MenuScene _instance = null;
    public GameObject nickName;

    public static MenuScene Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Must remove the same handlers that RegisterEvents adds. OnDisable calls this so that a
    /// disabled scene receives no menu events.
    /// </summary>
    public void UnRegisterEvents()
    {
        Core.EventSystem.EventMainMenu -= RefreshContent;
        Core.EventSystem.EventMainMenuShow -= ShowMainMenu;
        Core.EventSystem.ShowMailBox -= ShowMailBox;
        Core.EventSystem.ShowShop -= ShowShop;
        Core.EventSystem.ShowBuyUi -= ShowBuyUI;
        Core.EventSystem.ShowMoneyBuyUI -= ShowMoneyBuyUI;
        Core.EventSystem.ShowFriendList -= ShowFriendList;
        Core.EventSystem.ShowRankList -= ShowRankList;
    }

    public void RegisterEvents()
    {
        Core.EventSystem.EventMainMenu += RefreshContent;
        Core.EventSystem.EventMainMenuShow += ShowMainMenu;
        Core.EventSystem.ShowMailBox += ShowMailBox;
        Core.EventSystem.ShowShop += ShowShop;
        Core.EventSystem.ShowBuyUi += ShowBuyUI;
        Core.EventSystem.ShowMoneyBuyUI += ShowMoneyBuyUI;
        Core.EventSystem.ShowFriendList += ShowFriendList;
        Core.EventSystem.ShowRankList += ShowRankList;
    }

    void Start()
    {
        _instance = this;
        GC.Collect();
        // Closes windows left over from the previous scene before the main menu is created below.
        Core.EventSystem.RaiseWindowsDestroyAll();

        login_platform_finish = true;
        RushNetworkManager.Inst.Stage = RushNetworkController.Instance;
        lastInterval = Time.realtimeSinceStartup;

        // On devices, music is turned off while the iPod player is playing; on desktop it is
        // always turned on.
        if (!Env.IsDesktop)
        {
            KartOptions.Instance.Bgm = !iOSUtil.IsIPodPlaying();
			iOSEvent.HideIndicator();
        }
        else
        {
            KartOptions.Instance.Bgm = true;		
        }

        // first_login is cleared here, so the select-server status is set at most once per run.
        if (KartManager.first_login)
        {
            login_platform_finish = true;
            currentStatus = MENUSCENE_STATUS.MENU_SELECT_SERVER;
            KartManager.first_login = false;
        }

        {
            // This block is not an else, so it runs on every start and sets MENU_NONE, replacing
            // the select-server status set just above.
            currentStatus = MENUSCENE_STATUS.MENU_NONE;

            KartManager.MAX_KART = KartManager.PLAYER_MAX_KART;
            KartOptions.Instance.SaveRegistry();//데이더 저장
            RefreshKartCharacter();
            // A missing IsShowMP key reads as 0, which converts to false; any nonzero value gives
            // true.
            bool showWebServerSelection = Convert.ToBoolean(PlayerPrefs.GetInt("IsShowMP"));

            // With no saved user name, sound is switched on and stored in PlayerPrefs before the
            // sound refresh below.
            if (KartOptions.Instance.DefaultUserName == null || KartOptions.Instance.DefaultUserName == "")//id가 없을때
            {
                PlayerPrefs.SetInt("SOUND", 1);
                PlayerPrefs.Save();
                SoundController.Instance.setSoundPlay(true);
            }

            Core.EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.MAIN);
            Core.EventSystem.RaiseWindowCreate(UISTATE.MAIN_MENU);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU, true);
        }
    }
    void FriendButtonClicked()
    {
        ShowNotice();
        Time.timeScale = 1;
    }
    public void login360Return(string platformUserId)
    {
    }
    /// <summary>
    /// Only a count of 1 changes the state, and Update then moves it on to MENU_NORMAL_UPDATE on
    /// the next frame.
    /// </summary>
    public void ServerLoginFinish(int nCount)
    {
        if (nCount == 1)
        {
            currentStatus = MENUSCENE_STATUS.MENU_CHECKING_NEXONLOGIN;
        }
        else if (nCount == 2)
        {

        }
    }
    /// <summary>
    /// Both handled states collapse to MENU_NORMAL_UPDATE after one frame. All other states stay
    /// until something else changes them.
    /// </summary>
    void Update()
    {
        switch (currentStatus)
        {
            case MENUSCENE_STATUS.MENU_CHECKING_NEXONLOGIN:
                currentStatus = MENUSCENE_STATUS.MENU_NORMAL_UPDATE;
                break;
            case MENUSCENE_STATUS.MENU_SHOWING_POPUP:
                currentStatus = MENUSCENE_STATUS.MENU_NORMAL_UPDATE;
                if (iOSUtil.bIsLogin == false)
                {
                    currentStatus = MENUSCENE_STATUS.MENU_NORMAL_UPDATE;
                }
                break;
        }
    }

    /// <summary>
    /// Unity calls OnEnable before Start, so on the first load this main-menu-show event is raised
    /// before _instance is set and before the main menu window exists.
    /// </summary>
    public void OnEnable()
    {
        RegisterEvents();
        Core.EventSystem.RaiseMainMenuShow(MAIN_MANU.NO);
    }

    public void OnDisable()
    {
        UnRegisterEvents();
    }

    public void loginReturnToken(string token)
    {
        KartOptions.Instance.Token = token;
    }

    /// <summary>
    /// Stores the address in the static server info and marks it as in use.
    /// </summary>
    public void SetTencentVIP(string ip)
    {
        RushServerInfo.m_TencentVIP = ip;
        RushServerInfo.m_isTencentVIP = true;
    }

    public void RefreshContent(REFRESH_CONTENT contents)
    {
    }

    public void RefreshKartCharacter()
    {
        KartOptions.Instance.CheckItem();
    }

    /// <summary>
    /// type_buy is stored before the check, so the buy manager keeps the requested type even when
    /// the popup only asks the player to wait.
    /// </summary>
    void ShowBuyUI(int type)
    {
        BuyOilLucciSilveManager.Instance.type_buy = type;

        if (type == BuyOilLucciSilveManager.TYPE_BUY_SILVER || type == BuyOilLucciSilveManager.TYPE_BUY_COMMONPART || type == BuyOilLucciSilveManager.TYPE_BUY_COMMONCARD)
        {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("WAIT_A_MOMENT"), POPUP_MSG_TYPE.OK, 0, null, null);
            return;
        }

        Core.EventSystem.RaiseWindowCreate(UISTATE.POPUP_MONEY_SHOP_NEW);
        Core.EventSystem.RaiseWindowVisible(UISTATE.POPUP_MONEY_SHOP_NEW, true);
    }

    /// <summary>
    /// Runs the same transition as ShowShop; the only difference is that bShowShop is set to false.
    /// </summary>
    public void ShowGarage()
    {
        KartOptions.Instance.bShowShop = false;
        Core.EventSystem.RaiseUiChange(UISTATE.MAIN_MENU, UISTATE.ITEM_SHOP, 0.3f, 0.3f);
    }

    public void ShowMailBox(bool visible)
    {
		
    }

    /// <summary>
    /// NO only switches to the main menu music. The shop, room list and rank list types first hide
    /// every window and then show the parts they need. Any other value does nothing.
    /// </summary>
    public void ShowMainMenu(MAIN_MANU type)
    {
        if (type == MAIN_MANU.NO)//mainmenu-no;
        {
            Core.EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.MAIN);
        }
        else if (type == MAIN_MANU.MONEY_SHOP)//MONEY_SHOP,
        {
            Core.EventSystem.RaiseWindowsVisibleAll(false);
            Core.EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.SHOP);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_CENTER, true);
        }
        else if (type == MAIN_MANU.ITEM_SHOP)//ITEM_SHOP,
        {
            Core.EventSystem.RaiseWindowsVisibleAll(false);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_CENTER, true);
        }
        else if (type == MAIN_MANU.ROOMLIST)//ROOMLIST,
        {
            Core.EventSystem.RaiseWindowsVisibleAll(false);
            Core.EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.QUICKSTART);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_CENTER, true);
        }
        else if (type == MAIN_MANU.RANK_LIST_LEFT)//RANK_LIST_LEFT,
        {
            Core.EventSystem.RaiseWindowsVisibleAll(false);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_RIGHT, true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_CENTER, true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_RIGHT_BOTTOM, true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_TOP, true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_LEFT_TOP, true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_RIGHT_TOP, true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.RANK_LIST_LEFT, true);
        }
    }

    public void ShowMainMenuScene()
    {
        Core.EventSystem.RaiseWindowCreate(UISTATE.SHOP_RIGHT);
    }
	
    /// <summary>
    /// Card types without a branch keep the previous shop tab. The loading indicator is shown
    /// before the shop contents are requested from the server.
    /// </summary>
    void ShowMoneyBuyUI(CARD_TYPE type)
    {
        if (type == CARD_TYPE.MONEY)
        {
            RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GOLD;
        } else if (type == CARD_TYPE.DIAMOND)
        {
            RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
        } else if (type == CARD_TYPE.OIL)
        {
            RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
        } else if (type == CARD_TYPE.RANK_GEM)
        {
            RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
        }
        Logic_Manager.Instance.showNetLoading(true);
        KartPacketRequest.RushGetShop();
    }

    public void ShowNickName()
    {
        Instantiate(nickName);
    }
    public void ShowNotice()
    {
        iOSEvent.ShowAllNotice(iOSUtil.LocalNoticeDir);
    }

    void ShowRankList()
    {
    }

    /// <summary>
    /// The visible argument is not read; the shop is always opened with bShowShop set to true.
    /// </summary>
    public void ShowShop(bool visible)
    {
        KartOptions.Instance.bShowShop = true;
        Core.EventSystem.RaiseUiChange(UISTATE.MAIN_MENU, UISTATE.ITEM_SHOP, 0.3f, 0.3f);
    }
	
    void ShowFriendList()
    {
    }

    /// <summary>
    /// Fills in a guest identity from the device id, resets the multiplayer win and loss counts,
    /// and saves the options.
    /// </summary>
    void GuestLogin()
    {
        KartOptions.Instance.DefaultUserName = "RUSH";
        KartOptions.Instance.DefaultUserSN = SystemInfo.deviceUniqueIdentifier;
        KartOptions.Instance.IsCyletixUser = 0;
        KartOptions.Instance.MultiWin = 0;
        KartOptions.Instance.MultiLose = 0;
        KartOptions.Instance.SaveRegistry();
    }
}
