using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The window manager behind Core.EventSystem's window events: RaiseWindowCreate/Visible make the
/// window of a UISTATE (its prefab from Resources/UI/&lt;state&gt;, with its panel script) under
/// the anchor its panel asks for, and show or hide it; Destroy, DestroyAll, VisibleAll, UiChange
/// and HideUI act on the windows it holds. It lives across scenes, with the 2D camera the
/// windows are drawn by.
/// </summary>
public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Which music a screen wants.
	/// </summary>
	public enum SOUND_TYPE
	{
		NONE,
		MAIN,
		SHOP,
		QUICKSTART
	}

	// The scripts of each window; a state not listed gets a window without one.
	private static readonly Dictionary<UISTATE, Type[]> PANELS = new Dictionary<UISTATE, Type[]>
	{
		{ UISTATE.CHOOSESEVER, new Type[] { typeof(ChooseSeverPanel) } },
		{ UISTATE.ACTIVE_NUMBER, new Type[] { typeof(set_active_number) } },
		{ UISTATE.CREATE_USER, new Type[] { typeof(set_nick_name) } },
		{ UISTATE.NEWER_UI, new Type[] { typeof(NewerTurorMonitor) } },
		{ UISTATE.MAIN_MENU, new Type[] { typeof(RushMainMenu) } },
		{ UISTATE.PERSONAL_INFO, new Type[] { typeof(PersonalDetail) } },
		{ UISTATE.SETTING, new Type[] { typeof(setting) } },
		{ UISTATE.ASSIGN, new Type[] { typeof(DayAwardMain) } },
		{ UISTATE.SEVEN_DAY_LOGIN, new Type[] { typeof(SevenDayLogin) } },
		{ UISTATE.ACTIVITY, new Type[] { typeof(ActivityPanel) } },
		{ UISTATE.MONTH_CARD, new Type[] { typeof(MonthCardPanel) } },
		{ UISTATE.VIPDETAIL, new Type[] { typeof(VipDetail) } },
		{ UISTATE.POPUP_MONEY_SHOP_NEW, new Type[] { typeof(money_shop_center), typeof(money_shop_new), typeof(MoneyShop) } },
		{ UISTATE.SHOP, new Type[] { typeof(kartShop) } },
		{ UISTATE.TREASURE, new Type[] { typeof(KartTreasure) } },
		{ UISTATE.CART_PORT, new Type[] { typeof(KartGarage) } },
		{ UISTATE.KART_DETAIL, new Type[] { typeof(KartDetail) } },
		{ UISTATE.BAG, new Type[] { typeof(Bag) } },
		{ UISTATE.MAIL, new Type[] { typeof(MailController) } },
		{ UISTATE.MAIN_MENU_MAIL_LIST, new Type[] { typeof(MailUIManager) } },
		{ UISTATE.FRIEND, new Type[] { typeof(FriendController) } },
		{ UISTATE.CHAT_DIALOG, new Type[] { typeof(ChatDialog) } },
		{ UISTATE.RANK, new Type[] { typeof(KartRank) } },
		{ UISTATE.MISSION, new Type[] { typeof(MissionPanel) } },
		{ UISTATE.ACHIEVEMENT, new Type[] { typeof(AchievementPanel) } },
		{ UISTATE.QUESTION, new Type[] { typeof(questionaire) } },
		{ UISTATE.PVE_MAP, new Type[] { typeof(PveMapSelecter) } },
		{ UISTATE.PVE_FRIEND, new Type[] { typeof(pveFriend) } },
		{ UISTATE.PVE_PAUSE, new Type[] { typeof(pve_pause) } },
		{ UISTATE.PVE_BOSS, new Type[] { typeof(PveBossUI) } },
		{ UISTATE.PVE_RESULT, new Type[] { typeof(PveResultPanel) } },
		{ UISTATE.PVE_FRIEND_RESULT, new Type[] { typeof(PveResultFriend) } },
		{ UISTATE.PVP_MATCH, new Type[] { typeof(PvpMatch) } },
		{ UISTATE.PVP_START, new Type[] { typeof(pvp_start) } },
		{ UISTATE.PVP_TEAM, new Type[] { typeof(PVPTeamUp) } },
		{ UISTATE.PVP_RESULT, new Type[] { typeof(PvpResultPanel) } },
		{ UISTATE.PVP_DIRECTOR, new Type[] { typeof(PVPPause) } },
		{ UISTATE.UIMATCHING, new Type[] { typeof(PvpUi) } },
		{ UISTATE.UIRACETYPE, new Type[] { typeof(UiTeam) } },
		{ UISTATE.INGAME_PANEL, new Type[] { typeof(InGamePanel) } },
		{ UISTATE.LEVELUP, new Type[] { typeof(KartLevelupUI) } },
		{ UISTATE.ITEM_SHOP, new Type[] { typeof(GarageUIManager) } },
		{ UISTATE.SHOP_LEFT_TOP, new Type[] { typeof(shop_left_top) } },
		{ UISTATE.SHOP_LEFT, new Type[] { typeof(shop_left) } },
		{ UISTATE.SHOP_RIGHT, new Type[] { typeof(shop_right) } },
		{ UISTATE.MAIN_MENU_TOP, new Type[] { typeof(main_menu_top) } },
		{ UISTATE.MAIN_MENU_LEFT_TOP, new Type[] { typeof(main_menu_left_top) } },
		{ UISTATE.MAIN_MENU_RIGHT_TOP, new Type[] { typeof(main_menu_right_top) } },
		{ UISTATE.MAIN_MENU_CENTER, new Type[] { typeof(main_menu_center) } },
		{ UISTATE.MAIN_MENU_RIGHT_BOTTOM, new Type[] { typeof(main_menu_right_bottom) } },
		{ UISTATE.MAIN_MENU_LEFT_BOTTOM, new Type[] { typeof(main_menu_left_bottom) } },
		{ UISTATE.POPUP_MSGBOX, new Type[] { typeof(MessageBox) } },
	};

	private static GUIManager instance_;

	public Camera Camera2d;

	private Dictionary<UISTATE, GameObject> windows_ = new Dictionary<UISTATE, GameObject>();
	private Dictionary<DIRECTION, Transform> anchors_ = new Dictionary<DIRECTION, Transform>();

	public static GUIManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				GameObject go = new GameObject("GUIManager");
				DontDestroyOnLoad(go);
				instance_ = go.AddComponent<GUIManager>();
			}
			return instance_;
		}
	}

	/// <summary>
	/// Sets the graphics quality (0 low to 2 high) and keeps it for the next start. The start
	/// scene calls it first, which brings the window manager up.
	/// </summary>
	public static void setFixedScreenDPI(int quality)
	{
		PlayerPrefs.SetInt("exFixedScreenDPIstate", quality);
		QualitySettings.SetQualityLevel(quality);
		GUIManager manager = Instance;
	}

	void Awake()
	{
		instance_ = this;
		// The loading overlays come up with the windows.
		LoadingManager.Instance.transform.parent = transform;
		gameObject.AddComponent<UIRoot>();
		// The windows' camera: NGUI's events go through its UICamera.
		Camera2d = new GameObject("Camera2d").AddComponent<Camera>();
		Camera2d.gameObject.AddComponent<UICamera>();
		Camera2d.transform.parent = transform;
		Core.EventSystem.WindowCreateEvent += OnWindowCreate;
		Core.EventSystem.WindowVisibleEvent += OnWindowVisible;
		Core.EventSystem.WindowDestroyEvent += OnWindowDestroy;
		Core.EventSystem.WindowsDestroyAllEvent += OnWindowsDestroyAll;
		Core.EventSystem.WindowsVisibleAllEvent += OnWindowsVisibleAll;
		Core.EventSystem.UiChangeEvent += OnUiChange;
		Core.EventSystem.HideUIEvent += OnHideUI;
	}

	void OnDestroy()
	{
		Core.EventSystem.WindowCreateEvent -= OnWindowCreate;
		Core.EventSystem.WindowVisibleEvent -= OnWindowVisible;
		Core.EventSystem.WindowDestroyEvent -= OnWindowDestroy;
		Core.EventSystem.WindowsDestroyAllEvent -= OnWindowsDestroyAll;
		Core.EventSystem.WindowsVisibleAllEvent -= OnWindowsVisibleAll;
		Core.EventSystem.UiChangeEvent -= OnUiChange;
		Core.EventSystem.HideUIEvent -= OnHideUI;
		if (instance_ == this)
		{
			instance_ = null;
		}
	}

	/// <summary>
	/// The window of a state, or null when it has not been made.
	/// </summary>
	public GameObject GetUI(UISTATE state)
	{
		GameObject window;
		windows_.TryGetValue(state, out window);
		return window != null ? window : null;
	}

	public bool is_visible(UISTATE state)
	{
		GameObject window = GetUI(state);
		return window != null && window.activeSelf;
	}

	/// <summary>
	/// Makes the window if it is not there yet; a new window shows.
	/// </summary>
	private GameObject OnWindowCreate(UISTATE state)
	{
		GameObject window = GetUI(state);
		if (window != null)
		{
			return window;
		}
		string name = state.ToString().ToLower();
		window = (GameObject)Instantiate(Resources.Load("UI/" + name, typeof(GameObject)));
		window.name = name;
		Type[] panels;
		DIRECTION anchor = DIRECTION.CENTER;
		if (PANELS.TryGetValue(state, out panels))
		{
			foreach (Type panel in panels)
			{
				UIMobile mobile = window.GetComponent(panel) as UIMobile;
				if (mobile != null)
				{
					anchor = mobile.GetAnchor();
				}
				// A room window's chat dialog (the in-room quick chat picker) and invite list start hidden, as in its prefab.
				System.Reflection.FieldInfo chat = panel.GetField("chatDialog"), invite = panel.GetField("inviteFriend");
				if (chat != null && chat.FieldType == typeof(GameObject))
				{
					GameObject dialog = (GameObject)chat.GetValue(window.GetComponent(panel));
					dialog.GetComponent<QuickChatDialog>();
					dialog.SetActive(false);
				}
				if (invite != null && invite.FieldType == typeof(InviteFriend))
				{
					((InviteFriend)invite.GetValue(window.GetComponent(panel))).gameObject.SetActive(false);
				}
			}
		}
		if (state == UISTATE.FRIEND)
		{
			// The friend window's search panel holds its own script, pointed at the window and its name input.
			FriendController friend = window.GetComponent<FriendController>();
			SearchFriend search = friend.searchfriendpanel.GetComponent<SearchFriend>();
			search.parent = window;
			search.findFriendInput = friend.findFriendInput;
		}
		if (state == UISTATE.INGAME_PANEL)
		{
			// The race HUD's parts hold their own scripts, as in its prefab: the driving buttons, the item slots, laps and rank, the minimap, the start lights.
			InGamePanel hud = window.GetComponent<InGamePanel>();
			hud.Control.GetComponent<ControlUI>();
			hud.Item.GetComponent<ItemUI>();
			hud.TopInfo.GetComponent<TopInfoUI>();
			hud.TopMap.GetComponent<TopMapUI>();
			hud.StartEffect.GetComponent<UIStartEffect>();
		}
		window.transform.parent = Anchor(anchor);
		window.transform.localPosition = Vector3.zero;
		window.transform.localScale = Vector3.one;
		windows_[state] = window;
		return window;
	}

	private GameObject OnWindowVisible(UISTATE state, bool visible)
	{
		GameObject window = visible ? OnWindowCreate(state) : GetUI(state);
		if (window != null)
		{
			window.SetActive(visible);
		}
		return window;
	}

	private void OnWindowDestroy(UISTATE state)
	{
		GameObject window = GetUI(state);
		windows_.Remove(state);
		if (window != null)
		{
			Destroy(window);
		}
	}

	private void OnWindowsDestroyAll()
	{
		foreach (UISTATE state in new List<UISTATE>(windows_.Keys))
		{
			OnWindowDestroy(state);
		}
	}

	private void OnWindowsVisibleAll(bool visible)
	{
		foreach (UISTATE state in new List<UISTATE>(windows_.Keys))
		{
			OnWindowVisible(state, visible);
		}
	}

	/// <summary>
	/// Goes from one window to another: the first hides, the second shows.
	/// </summary>
	private void OnUiChange(UISTATE from, UISTATE to, float fromTime, float toTime)
	{
		OnWindowVisible(from, false);
		OnWindowVisible(to, true);
	}

	/// <summary>
	/// Hides every window but the exceptions.
	/// </summary>
	private void OnHideUI(UISTATE[] exceptions)
	{
		foreach (UISTATE state in new List<UISTATE>(windows_.Keys))
		{
			if (Array.IndexOf(exceptions, state) < 0)
			{
				OnWindowVisible(state, false);
			}
		}
	}

	private Transform Anchor(DIRECTION direction)
	{
		Transform anchor;
		if (!anchors_.TryGetValue(direction, out anchor) || anchor == null)
		{
			anchor = new GameObject(direction.ToString()).transform;
			anchor.parent = transform;
			anchors_[direction] = anchor;
		}
		return anchor;
	}
}
