/*
 * Drives a paged friend-list window: it pulls the friend list from KartFriendConfig, sorts it with
 * CompareFunc, and shows it four entries per page in the `friends` cells, with a detail panel for
 * the selected entry. OnEnable attaches every click, drag and selection handler and OnDisable
 * removes the same set, so each enable/disable pair leaves no handler behind. Selecting a cell
 * sets curuid/curidx/curinfo, which the accept, refuse, delete, add, invite and chat buttons then
 * read. Opening the search panel detaches cell selection until SearchClose restores it. External
 * RefreshFriend and SearchFriendEvent1 events rebuild the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Core;
using Pvp;
using UnityEngine;

public class FriendController : UIMobile
{
	/// <summary>
	/// List cells. Only the first STEP of them are filled with data and get selection handlers, but
	/// every entry gets drag/press handlers, so the array needs at least STEP entries.
	/// </summary>
	public GameObject[] friends;

	public GameObject close;

	public GameObject upbtn;

	public GameObject downbtn;

	public GameObject findFriend;

	public GameObject findFriendInput;

	public GameObject searchfriendpanel;

	public GameObject findfourFriend;

	public GameObject refuseFriend;

	public GameObject applyFriend;

	public GameObject deleteFriend;

	public GameObject inviteFriend;

	public GameObject closeFriendInfoBtn;

	public GameObject frindsback;

	public GameObject talkFriend;

	public GameObject addFriend;

	public UISprite head;

	public UISprite vip;

	public UISprite viplevel;

	public UILabel name;

	public UILabel rank;

	public UILabel level;

	public UILabel victory;

	public UILabel team;

	public UISprite car;

	public UISprite[] stars;

	public UISprite carrank;

	public UILabel carlevel;

	public UILabel carname;

	public UILabel nofriendList;

	public UILabel nofriendDetail;

	public GameObject right;

	public UILabel page;

	public TweenScale ts;

	public GameObject friendInfoObj;

	public GameObject cellBackGround;

	/// <summary>
	/// One-based page shown. RefreshPage drops it to 0 when there is nothing to show.
	/// </summary>
	private int currentpage = 1;

	/// <summary>
	/// Number of entries per page and number of cells used. The paging arithmetic and every cell
	/// loop depend on it.
	/// </summary>
	private int STEP = 4;

	/// <summary>
	/// Holds the number of entries, not pages. The page count is derived as ceil(allpages / STEP).
	/// </summary>
	private int allpages;

	private List<Protocol.FriendInfo> frienddatas = new List<Protocol.FriendInfo>();

	/// <summary>
	/// curuid, curidx and curinfo describe the current selection, and are set together in
	/// OnFriendSelected. A curuid of 0 makes accept, refuse, delete and invite do nothing.
	/// </summary>
	public int curidx;

	public int curuid;

	public Protocol.FriendInfo curinfo;

	private int newfriendscount;

	private bool friendInfoActiveFlg = true;

	/// <summary>
	/// Drag distance summed since the last press. Its sign, fixed by the first nonzero delta, sets
	/// which page direction a swipe can trigger.
	/// </summary>
	private float deltaDetect;

	/// <summary>
	/// Set once a swipe has changed page, so one press turns at most one page.
	/// </summary>
	private bool slided;

	/// <summary>
	/// Time of the last accepted search click, shared by OnFind and OnsFind. It starts at 0, which
	/// lets the first click through.
	/// </summary>
	private float clicktime_searchfriend;

	/// <summary>
	/// Sets the scale tween to run from froma to toa on both axes. OnEnable uses 0 to 1.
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
	/// Shows or hides the arrows through alpha only. For example, 9 entries gives ceil(9/4) = 3
	/// pages, so the down arrow fades on page 3 and the up arrow on page 1.
	/// </summary>
	private void CheckPage()
	{
		int num = ((allpages % STEP == 0) ? (allpages / STEP) : (allpages / STEP + 1));
		if (currentpage <= 1)
		{
			upbtn.GetComponent<UISprite>().alpha = 0f;
		}
		else
		{
			upbtn.GetComponent<UISprite>().alpha = 1f;
		}
		if (currentpage == num)
		{
			downbtn.GetComponent<UISprite>().alpha = 0f;
		}
		else
		{
			downbtn.GetComponent<UISprite>().alpha = 1f;
		}
	}

	/// <summary>
	/// Orders entries as: status 2 first, then status 0, then online before offline. Two offline
	/// entries compare by their parsed last-online values, smaller first. Two online entries fall
	/// through to the name comparison.
	/// </summary>
	public int CompareFunc(Protocol.FriendInfo a, Protocol.FriendInfo b)
	{
		if (a == null || b == null)
		{
			return 0;
		}
		if (a.GetStatus() == 2 && b.GetStatus() != 2)
		{
			return -1;
		}
		if (a.GetStatus() != 2 && b.GetStatus() == 2)
		{
			return 1;
		}
		if (a.GetStatus() == 0 && b.GetStatus() != 0)
		{
			return -1;
		}
		if (a.GetStatus() != 0 && b.GetStatus() == 0)
		{
			return 1;
		}
		if (a.GetIsOnline() && !b.GetIsOnline())
		{
			return -1;
		}
		// long.Parse throws if either last-online string is not a plain integer.
		if (!a.GetIsOnline() && !b.GetIsOnline())
		{
			long lastOnlineA = long.Parse(a.GetLastOnlineTime());
			long lastOnlineB = long.Parse(b.GetLastOnlineTime());
			return lastOnlineA.CompareTo(lastOnlineB);
		}
		// Reached only when a is offline and b is online, so a sorts after b.
		if (!a.GetIsOnline() || !b.GetIsOnline())
		{
			return 1;
		}
		string name = a.GetName();
		string name2 = b.GetName();
		if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(name2))
		{
			return 0;
		}
		// Online names are ordered by string hash code, not alphabetically. When the hashes are
		// equal, the longer name comes first.
		int hashCode = name.GetHashCode();
		int hashCode2 = name2.GetHashCode();
		if (hashCode == hashCode2)
		{
			return name2.Length.CompareTo(name.Length);
		}
		return (hashCode > hashCode2) ? 1 : (-1);
	}

	private void Destroy()
	{
	}

	public override DIRECTION GetAnchor()
	{
		return DIRECTION.CENTER;
	}

	/// <summary>
	/// Maps a character to a number through its bytes in Encoding.Default. A multi-byte character
	/// combines its first two bytes big-endian and returns 200 plus the index of the table range
	/// holding that value, or 0 when no range holds it. A single byte in 95–122 is shifted down by
	/// 32, so 'a' (97) returns 65, the same as 'A'. Any other single byte is returned as is.
	/// </summary>
	public static int GetSpellByOneChar(char charName)
	{
		string s = charName.ToString();
		byte[] bytes = Encoding.Default.GetBytes(s);
		if (bytes.Length > 1)
		{
			int num = bytes[0];
			int num2 = bytes[1];
			int num3 = (num << 8) + num2;
			int[] array = new int[23]
			{
				45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062,
				49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698,
				52980, 53689, 54481
			};
			for (int i = 0; i < array.Length; i++)
			{
				// Each range runs from array[i] up to, but not including, the next entry. The last
				// range ends at 55290.
				int num4 = ((i != array.Length - 1) ? array[i + 1] : 55290);
				if (array[i] <= num3 && num3 < num4)
				{
					return i + 200;
				}
			}
			return 0;
		}
		if (bytes[0] > 94 && bytes[0] < 123)
		{
			return bytes[0] - 32;
		}
		return bytes[0];
	}

	/// <summary>
	/// Measures display width: characters in the CJK Unified Ideographs block (U+4E00 to U+9FFF)
	/// count 2 and everything else counts 1. For example, "ab中" gives 4. A null string gives 0.
	/// </summary>
	public int getStringLength(string st)
	{
		int length = 0;
		if (st != null)
		{
			int cjkFirst = Convert.ToInt32("4e00", 16);
			int cjkLast = Convert.ToInt32("9fff", 16);
			for (int i = 0; i < st.Length; i++)
			{
				// ConvertToUtf32 throws on a lone surrogate. For a valid surrogate pair it returns
				// a value above 0xFFFF, and the extra i++ skips the low half so the pair counts
				// once.
				int codePoint = char.ConvertToUtf32(st, i);
				if (codePoint > 0xFFFF)
				{
					i++;
				}
				if (codePoint >= cjkFirst && codePoint <= cjkLast)
				{
					length += 2;
				}
				else
				{
					length++;
				}
			}
		}
		return length;
	}

	/// <summary>
	/// Shows the first maxStar of three star sprites. 0 hides all of them and any value of 3 or
	/// more shows all three. `stars` must hold at least three entries.
	/// </summary>
	private void HideStar(int maxStar)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i < maxStar)
			{
				stars[i].gameObject.SetActive(true);
			}
			else
			{
				stars[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The accept request is sent only for a status-2 selection, but the detail panel closes
	/// whenever something is selected.
	/// </summary>
	private void OnAcceptFriend(GameObject obj)
	{
		if (curuid != 0)
		{
			if (curinfo.GetStatus() == 2)
			{
				KartPacketRequest.RushAcceptFriend(curuid);
			}
			setFriendInfoActive(false);
		}
	}

	/// <summary>
	/// Statuses 1 and 4 get a failure tip and send nothing. Otherwise the request type is set on
	/// KartFriendConfig before both requests go out with curidx.
	/// </summary>
	public void OnAddFriend(GameObject obj)
	{
		if (curinfo.GetStatus() == 1 || curinfo.GetStatus() == 4)
		{
			MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("FRIEND_APPLY_FAILED"), POPUP_MSG_TYPE.Tip, 0f);
			return;
		}
		KartFriendConfig.Instance.AskType = KartFriendConfig.ASK_FRIEND_TYPE.AFT_FRIRND;
		KartPacketRequest.RushApplyFriend(curidx);
		KartPacketRequest.RushNotifyApplyFriendRequest(curidx);
		setFriendInfoActive(false);
	}

	/// <summary>
	/// The first nonzero vertical delta after a press fixes the direction. Later deltas in that
	/// direction add up, and deltas in the other direction are ignored. Past 100 units, a negative
	/// total pages up and a positive total pages down.
	/// </summary>
	private void OnCellDrag(GameObject go, Vector2 delta)
	{
		if (slided)
		{
			return;
		}
		if (deltaDetect < 0f)
		{
			if (delta.y < 0f)
			{
				deltaDetect += delta.y;
				if (deltaDetect < -100f)
				{
					slided = true;
					OnPageUp(null);
				}
			}
		}
		else if (deltaDetect > 0f)
		{
			if (delta.y > 0f)
			{
				deltaDetect += delta.y;
				if (deltaDetect > 100f)
				{
					slided = true;
					OnPageDown(null);
				}
			}
		}
		else
		{
			// A zero delta leaves deltaDetect at 0, so the next event starts the direction over.
			deltaDetect = delta.y;
		}
	}

	/// <summary>
	/// Only the press-down edge resets the swipe state. Release is ignored.
	/// </summary>
	private void OnCellPress(GameObject go, bool state)
	{
		if (state)
		{
			deltaDetect = 0f;
			slided = false;
		}
	}

	public void OnClose(GameObject obj)
	{
		StartCoroutine(showCloseAni());
		EventSystem.RaiseShowMask(false);
	}

	/// <summary>
	/// Confirmation callback. It looks up the selected key in frienddatas and sends the delete
	/// request only when the first match has status 6. The detail panel closes either way.
	/// </summary>
	private void OnDeleteFriend()
	{
		if (curuid != 0)
		{
			for (int i = 0; i < frienddatas.Count; i++)
			{
				if (curuid != frienddatas[i].GetKey())
				{
					continue;
				}
				Protocol.FriendInfo friendInfo = frienddatas[i];
				if (friendInfo.GetStatus() == 6)
				{
					KartPacketRequest.RushDeleteFriend(curuid);
				}
				break;
			}
			setFriendInfoActive(false);
		}
	}

	/// <summary>
	/// Asks for confirmation first. The parameterless overload runs only if the user confirms.
	/// </summary>
	private void OnDeleteFriend(GameObject obj)
	{
		MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("FRIEND_SURE_DELETE"), POPUP_MSG_TYPE.OKORCANCEL, 0f, OnDeleteFriend);
	}

	/// <summary>
	/// Mirrors OnEnable: each Delegate.Remove here matches a Combine there, so later enables don't
	/// stack duplicate handlers. Drag and press handlers were assigned with = and are simply
	/// replaced on the next enable.
	/// </summary>
	private void OnDisable()
	{
		searchfriendpanel.SetActive(false);
		for (int i = 0; i < STEP; i++)
		{
			FriendDetail component = friends[i].GetComponent<FriendDetail>();
			component.onFriendSelected = (FriendDetail.OnFriendSelected)Delegate.Remove(component.onFriendSelected, new FriendDetail.OnFriendSelected(OnFriendSelected));
			friends[i].SetActive(false);
		}
		EventSystem.RefreshFriend -= OnRefreshFriend;
		EventSystem.SearchFriendEvent1 -= OnSearch;
		UIEventListener uIEventListener = UIEventListener.Get(close);
		uIEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnClose));
		UIEventListener uIEventListener2 = UIEventListener.Get(upbtn);
		uIEventListener2.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener2.onClick, new UIEventListener.VoidDelegate(OnPageUp));
		UIEventListener uIEventListener3 = UIEventListener.Get(downbtn);
		uIEventListener3.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener3.onClick, new UIEventListener.VoidDelegate(OnPageDown));
		UIEventListener uIEventListener4 = UIEventListener.Get(findFriend);
		uIEventListener4.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener4.onClick, new UIEventListener.VoidDelegate(OnFind));
		UIEventListener uIEventListener5 = UIEventListener.Get(findfourFriend);
		uIEventListener5.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener5.onClick, new UIEventListener.VoidDelegate(OnsFind));
		UIEventListener uIEventListener6 = UIEventListener.Get(refuseFriend);
		uIEventListener6.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener6.onClick, new UIEventListener.VoidDelegate(OnRefuseFriend));
		UIEventListener uIEventListener7 = UIEventListener.Get(applyFriend);
		uIEventListener7.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener7.onClick, new UIEventListener.VoidDelegate(OnAcceptFriend));
		UIEventListener uIEventListener8 = UIEventListener.Get(deleteFriend);
		uIEventListener8.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener8.onClick, new UIEventListener.VoidDelegate(OnDeleteFriend));
		UIEventListener uIEventListener9 = UIEventListener.Get(inviteFriend);
		uIEventListener9.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener9.onClick, new UIEventListener.VoidDelegate(OnInviteFriend));
		UIEventListener uIEventListener10 = UIEventListener.Get(addFriend);
		uIEventListener10.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener10.onClick, new UIEventListener.VoidDelegate(OnAddFriend));
		UIEventListener uIEventListener11 = UIEventListener.Get(talkFriend);
		uIEventListener11.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uIEventListener11.onClick, new UIEventListener.VoidDelegate(OnTalkFriend));
	}

	private void OnEnable()
	{
		// The window refuses to open before the main menu has loaded and deactivates itself
		// instead.
		if (!RushMainMenu.mainLoaded)
		{
			base.gameObject.SetActive(false);
			return;
		}
		UIEventListener uIEventListener = UIEventListener.Get(close);
		uIEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnClose));
		findfourFriend.SetActive(true);
		UIEventListener.Get(cellBackGround).onDrag = OnCellDrag;
		UIEventListener.Get(cellBackGround).onPress = OnCellPress;
		for (int i = 0; i < STEP; i++)
		{
			FriendDetail component = friends[i].GetComponent<FriendDetail>();
			component.onFriendSelected = (FriendDetail.OnFriendSelected)Delegate.Combine(component.onFriendSelected, new FriendDetail.OnFriendSelected(OnFriendSelected));
			friends[i].SetActive(false);
		}
		for (int j = 0; j < friends.Length; j++)
		{
			UIEventListener.Get(friends[j]).onDrag = OnCellDrag;
			UIEventListener.Get(friends[j]).onPress = OnCellPress;
		}
		UIEventListener.Get(frindsback).onDrag = OnCellDrag;
		UIEventListener.Get(frindsback).onPress = OnCellPress;
		vip.gameObject.SetActive(false);
		name.text = string.Empty;
		rank.text = string.Empty;
		level.text = string.Empty;
		victory.text = string.Empty;
		team.text = "??";
		car.spriteName = string.Empty;
		HideStar(0);
		carrank.gameObject.SetActive(false);
		carlevel.text = string.Empty;
		carname.text = string.Empty;
		// Each opening starts on page 1. Refresh then clamps the page if the list is shorter.
		currentpage = 1;
		Refresh(true);
		EventSystem.RefreshFriend += OnRefreshFriend;
		EventSystem.SearchFriendEvent1 += OnSearch;
		UIEventListener uIEventListener2 = UIEventListener.Get(upbtn);
		uIEventListener2.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener2.onClick, new UIEventListener.VoidDelegate(OnPageUp));
		UIEventListener uIEventListener3 = UIEventListener.Get(downbtn);
		uIEventListener3.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener3.onClick, new UIEventListener.VoidDelegate(OnPageDown));
		UIEventListener uIEventListener4 = UIEventListener.Get(findFriend);
		uIEventListener4.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener4.onClick, new UIEventListener.VoidDelegate(OnFind));
		UIEventListener uIEventListener5 = UIEventListener.Get(findfourFriend);
		uIEventListener5.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener5.onClick, new UIEventListener.VoidDelegate(OnsFind));
		UIEventListener uIEventListener6 = UIEventListener.Get(refuseFriend);
		uIEventListener6.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener6.onClick, new UIEventListener.VoidDelegate(OnRefuseFriend));
		UIEventListener uIEventListener7 = UIEventListener.Get(applyFriend);
		uIEventListener7.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener7.onClick, new UIEventListener.VoidDelegate(OnAcceptFriend));
		UIEventListener uIEventListener8 = UIEventListener.Get(deleteFriend);
		uIEventListener8.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener8.onClick, new UIEventListener.VoidDelegate(OnDeleteFriend));
		UIEventListener uIEventListener9 = UIEventListener.Get(inviteFriend);
		uIEventListener9.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener9.onClick, new UIEventListener.VoidDelegate(OnInviteFriend));
		UIEventListener uIEventListener10 = UIEventListener.Get(addFriend);
		uIEventListener10.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener10.onClick, new UIEventListener.VoidDelegate(OnAddFriend));
		UIEventListener uIEventListener11 = UIEventListener.Get(talkFriend);
		uIEventListener11.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener11.onClick, new UIEventListener.VoidDelegate(OnTalkFriend));
		// Plays the scale-in from 0 to full size.
		changeTweenModel(0f, 1f);
		searchfriendpanel.SetActive(false);
	}

	/// <summary>
	/// Searches only with non-empty input. A click within 2 seconds of the last accepted search
	/// click is ignored. Cell selection handlers are detached while the search panel is open, and
	/// SearchClose reattaches them.
	/// </summary>
	private void OnFind(GameObject obj)
	{
		if (findFriendInput.GetComponent<UIInput>().value.Equals(string.Empty))
		{
			MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("SEACH_FRIEND_INPUT_NULL"), POPUP_MSG_TYPE.Tip, 1f);
			return;
		}
		if (clicktime_searchfriend != 0f)
		{
			float num = Time.time - clicktime_searchfriend;
			if (num < 2f)
			{
				return;
			}
		}
		clicktime_searchfriend = Time.time;
		if (!searchfriendpanel.activeSelf)
		{
			searchfriendpanel.SetActive(true);
			setFriendInfoActive(false);
		}
		for (int i = 0; i < STEP; i++)
		{
			FriendDetail component = friends[i].GetComponent<FriendDetail>();
			component.onFriendSelected = (FriendDetail.OnFriendSelected)Delegate.Remove(component.onFriendSelected, new FriendDetail.OnFriendSelected(OnFriendSelected));
		}
		findfourFriend.SetActive(false);
	}

	/// <summary>
	/// curuid and curidx both take the entry's key. The cell whose midx equals idx is highlighted
	/// and its details shown, and the friend or stranger button set is chosen from that cell's
	/// misfrend flag. All other highlights are cleared.
	/// </summary>
	private void OnFriendSelected(Protocol.FriendInfo finfo, int idx)
	{
		curuid = finfo.GetKey();
		curidx = finfo.GetKey();
		curinfo = finfo;
		for (int i = 0; i < STEP; i++)
		{
			FriendDetail component = friends[i].GetComponent<FriendDetail>();
			component.bgSelect.enabled = false;
			if (component.midx != idx)
			{
				continue;
			}
			ShowFriendDetail(finfo, idx);
			component.bgSelect.enabled = true;
			right.SetActive(true);
			setFriendInfoActive(true);
			if (component.misfrend)
			{
				TreateFriendBtn();
			}
			else
			{
				TreateStrangerBtn();
			}
		}
	}

	/// <summary>
	/// Checks two conditions in order. First, current oil must reach TEAM_ITEM_RACE_POWER; if it
	/// doesn't, the user is offered the oil shop. Second, the current kart's rank must be at least
	/// 2. Only then are the team-race fields reset and the invite event raised.
	/// </summary>
	private void OnInviteFriend(GameObject obj)
	{
		if (curuid == 0)
		{
			return;
		}
		if ((int)KartOptions.Instance.CurrnetOil < GameParamManager.Instance.GetParam(CONFIG_PARAM.TEAM_ITEM_RACE_POWER))
		{
			EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OKORCANCEL, 0f, delegate
			{
				RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_OIL;
				Logic_Manager.Instance.showNetLoading(true);
				KartPacketRequest.RushGetShop();
			}, null);
			return;
		}
		RushItemInfo currentKart = GarageManager.Instance.GetCurrentKart();
		if (ItemManager.Instance.GetItemById(currentKart.iItemId).m_Rank < 2)
		{
			EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("NOT_QUALIFIED_FOR_INVITE"), Item.RankToString(2)), POPUP_MSG_TYPE.Tip, 1f, null, null);
			return;
		}
		LogicManage.getLogicManage.inviting = curuid;
		Logic_Manager.Instance.showNetLoading(true);
		LogicManage.getLogicManage.selectType = RaceType.Team_Item_Model;
		LogicManage.getLogicManage.teamMember = false;
		LogicManage.getLogicManage.matchStart = false;
		LogicManage.getLogicManage.roomIn = false;
		LogicManage.getLogicManage.setRP(false);
		EventSystem.RaiseInviteFriendToJoinTeam();
	}

	/// <summary>
	/// Clamped at the last page, ceil(allpages / STEP). At the end it returns before any slide
	/// animation plays.
	/// </summary>
	private void OnPageDown(GameObject obj)
	{
		int num = ((allpages % STEP == 0) ? (allpages / STEP) : (allpages / STEP + 1));
		if (currentpage < num)
		{
			currentpage++;
		}
		else
		{
			return;
		}
		UITools.SlideAnimation(friends[0].transform.parent, true);
		RefreshPage();
	}

	private void OnPageUp(GameObject obj)
	{
		if (currentpage > 1)
		{
			currentpage--;
		}
		else
		{
			return;
		}
		UITools.SlideAnimation(friends[0].transform.parent, false);
		RefreshPage();
	}

	/// <summary>
	/// needreselect is not used here. needSort is passed on to Refresh.
	/// </summary>
	private void OnRefreshFriend(bool needSort, bool needreselect)
	{
		Refresh(needSort);
	}

	/// <summary>
	/// Sends a refuse only if the selected entry is found in the list with status 2. The detail
	/// panel closes either way.
	/// </summary>
	private void OnRefuseFriend(GameObject obj)
	{
		if (curuid != 0)
		{
			for (int i = 0; i < frienddatas.Count; i++)
			{
				if (curuid != frienddatas[i].GetKey())
				{
					continue;
				}
				Protocol.FriendInfo friendInfo = frienddatas[i];
				if (friendInfo.GetStatus() == 2)
				{
					KartPacketRequest.RushRefuseFriend(curuid);
				}
				break;
			}
			setFriendInfoActive(false);
		}
	}

	/// <summary>
	/// Ignored while the search panel is open, so search results don't replace the list on screen.
	/// </summary>
	private void OnSearch()
	{
		if (!searchfriendpanel.activeSelf)
		{
			setFriendInfoActive(false);
			Refresh(false);
		}
	}

	/// <summary>
	/// Clears the input, opens the search panel and detaches cell selection, with the same 2-second
	/// throttle as OnFind.
	/// </summary>
	private void OnsFind(GameObject obj)
	{
		if (clicktime_searchfriend != 0f)
		{
			float num = Time.time - clicktime_searchfriend;
			if (num < 2f)
			{
				return;
			}
		}
		clicktime_searchfriend = Time.time;
		findFriendInput.GetComponent<UIInput>().value = string.Empty;
		if (!searchfriendpanel.activeSelf)
		{
			searchfriendpanel.SetActive(true);
			setFriendInfoActive(false);
		}
		for (int i = 0; i < STEP; i++)
		{
			FriendDetail component = friends[i].GetComponent<FriendDetail>();
			component.onFriendSelected = (FriendDetail.OnFriendSelected)Delegate.Remove(component.onFriendSelected, new FriendDetail.OnFriendSelected(OnFriendSelected));
		}
		findfourFriend.SetActive(false);
	}

	public void OnTalkFriend(GameObject obj)
	{
		EventSystem.RaiseWindowVisible(UISTATE.CHAT_DIALOG, true);
		// setcharFriend runs 0.05 s after the chat window is requested. Invoke finds it by name,
		// so renaming the method silently breaks chat.
		Invoke("setcharFriend", 0.05f);
	}

	private void Refresh(bool needresort)
	{
		RefreshFriendList(needresort);
	}

	/// <summary>
	/// Replaces frienddatas with the config's list, counts status-2 entries for the friends-count
	/// event, sorts, and redraws the page.
	/// </summary>
	private void RefreshFriendList(bool needresort)
	{
		frienddatas.Clear();
		frienddatas = KartFriendConfig.Instance.getFriends();
		allpages = frienddatas.Count;
		newfriendscount = 0;
		for (int i = 0; i < allpages; i++)
		{
			Protocol.FriendInfo friendInfo = frienddatas[i];
			if (friendInfo.GetStatus() == 2)
			{
				newfriendscount++;
			}
		}
		// An inactive up arrow resets the view to page 1 before drawing.
		if (!upbtn.activeSelf)
		{
			upbtn.SetActive(true);
			downbtn.SetActive(true);
			currentpage = 1;
		}
		nofriendList.gameObject.SetActive(false);
		nofriendDetail.gameObject.SetActive(false);
		EventSystem.RaiseRefreshFriendsCount(newfriendscount);
		frienddatas.Sort(CompareFunc);
		RefreshPage();
	}

	/// <summary>
	/// Draws page currentpage from frienddatas. Cells are hidden first so a short last page leaves
	/// no stale entries. For example, with 9 entries page 3 covers indices 8..11, the second branch
	/// trims that to 8..8, and one cell shows.
	/// </summary>
	private void RefreshPage()
	{
		CheckPage();
		for (int i = 0; i < STEP; i++)
		{
			friends[i].SetActive(false);
		}
		if (currentpage != 0)
		{
			int num = (currentpage - 1) * STEP;
			int num2 = currentpage * STEP - 1;
			// With an empty list, up to STEP search results are shown in its place, sorted the
			// same way, and allpages is updated to match.
			if (frienddatas.Count < 1)
			{
				List<Protocol.FriendInfo> searchResult = KartFriendConfig.Instance.getSearchResult();
				int num3 = STEP - frienddatas.Count;
				for (int i = 0; i < num3; i++)
				{
					if (i < searchResult.Count)
					{
						frienddatas.Add(searchResult[i]);
					}
				}
				allpages = frienddatas.Count;
				frienddatas.Sort(CompareFunc);
			}
			if (num < allpages && num2 < allpages)
			{
				for (int j = num; j <= num2; j++)
				{
					FriendDetail component = friends[j - num].GetComponent<FriendDetail>();
					Protocol.FriendInfo finfo = frienddatas[j];
					component.Init(finfo, j);
					friends[j - num].SetActive(true);
				}
			}
			else if (num < allpages && num2 >= allpages)
			{
				num2 = allpages - 1;
				for (int k = num; k <= num2; k++)
				{
					FriendDetail component2 = friends[k - num].GetComponent<FriendDetail>();
					Protocol.FriendInfo finfo2 = frienddatas[k];
					component2.Init(finfo2, k);
					friends[k - num].SetActive(true);
				}
			}
			else if (num >= allpages)
			{
				if (--currentpage != 0)
				{
					num = (currentpage - 1) * STEP;
					num2 = currentpage * STEP - 1;
					RefreshPage();
				}
			}
			// Tells the grid to lay out the cells again after their visibility changed.
			friends[0].transform.parent.gameObject.GetComponent<UIGrid>().repositionNow = true;
		}
		RefreshSelected();
		// Page count for the label. It is forced to 0 when there are no entries.
		int num4 = ((allpages % STEP == 0) ? (allpages / STEP) : (allpages / STEP + 1));
		if (allpages == 0)
		{
			num4 = 0;
		}
		page.text = currentpage + "/" + num4;
		upbtn.SetActive(true);
		downbtn.SetActive(true);
		if (currentpage == 1)
		{
			upbtn.SetActive(false);
		}
		if (currentpage == num4)
		{
			downbtn.SetActive(false);
		}
	}

	/// <summary>
	/// Highlights only the cell whose entry key equals curuid and whose midx equals curidx, so the
	/// highlight follows the selection across page changes.
	/// </summary>
	private void RefreshSelected()
	{
		for (int i = 0; i < STEP; i++)
		{
			FriendDetail component = friends[i].GetComponent<FriendDetail>();
			component.bgSelect.enabled = false;
			if (!(component.mfriendinfo == null) && component.mfriendinfo.GetKey() == curuid && component.midx == curidx)
			{
				component.bgSelect.enabled = true;
			}
		}
	}

	/// <summary>
	/// Closes search mode: it refreshes the list and reattaches the selection, drag and press
	/// handlers that OnFind and OnsFind removed. Each call adds one more selection handler per
	/// cell.
	/// </summary>
	public void SearchClose()
	{
		setFriendInfoActive(false);
		Refresh(false);
		for (int i = 0; i < STEP; i++)
		{
			FriendDetail component = friends[i].GetComponent<FriendDetail>();
			component.onFriendSelected = (FriendDetail.OnFriendSelected)Delegate.Combine(component.onFriendSelected, new FriendDetail.OnFriendSelected(OnFriendSelected));
		}
		UIEventListener.Get(cellBackGround).onDrag = OnCellDrag;
		UIEventListener.Get(cellBackGround).onPress = OnCellPress;
		for (int j = 0; j < friends.Length; j++)
		{
			UIEventListener.Get(friends[j]).onDrag = OnCellDrag;
			UIEventListener.Get(friends[j]).onPress = OnCellPress;
		}
		UIEventListener.Get(frindsback).onDrag = OnCellDrag;
		UIEventListener.Get(frindsback).onPress = OnCellPress;
		findfourFriend.SetActive(true);
	}

	/// <summary>
	/// Selects the first sorted entry as index 0, if there is one.
	/// </summary>
	private void SelectFirst()
	{
		if (frienddatas.Count > 0)
		{
			Protocol.FriendInfo finfo = frienddatas[0];
			OnFriendSelected(finfo, 0);
		}
	}

	/// <summary>
	/// Called through Invoke by name from OnTalkFriend. It passes the current selection to the chat
	/// window.
	/// </summary>
	private void setcharFriend()
	{
		Core.EventSystem.ShowChatWithFriend(curinfo);
	}

	/// <summary>
	/// Shows or hides the detail panel through its UIMove component.
	/// </summary>
	public void setFriendInfoActive(bool showflg)
	{
		friendInfoObj.GetComponent<UIMove>().setMyActive(showflg);
	}

	/// <summary>
	/// Sets the sprite name for ranks C, B, A and S. Any other rank leaves the name unchanged. It
	/// always activates the carrank field, whichever sprite is passed in.
	/// </summary>
	private void SetRank(KART_RANK rank, ref UISprite sprite)
	{
		switch (rank)
		{
		case KART_RANK.C:
			sprite.spriteName = "C";
			break;
		case KART_RANK.B:
			sprite.spriteName = "B";
			break;
		case KART_RANK.A:
			sprite.spriteName = "A";
			break;
		case KART_RANK.S:
			sprite.spriteName = "S";
			break;
		}
		carrank.gameObject.SetActive(true);
	}

	/// <summary>
	/// Deactivates the window at once and ends, which also runs OnDisable.
	/// </summary>
	private IEnumerator showCloseAni()
	{
		base.gameObject.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Fills the detail panel. A VIP level of 0 hides the VIP badge. A face id missing from
	/// KartHeadIconConfig gives a blank head sprite. The level shown is derived from the rush-point
	/// experience value.
	/// </summary>
	public void ShowFriendDetail(Protocol.FriendInfo info, int id)
	{
		if (info == null)
		{
			return;
		}
		if (info.GetVip() != 0)
		{
			vip.gameObject.SetActive(true);
			viplevel.spriteName = "VIP_" + info.GetVip();
		}
		else
		{
			vip.gameObject.SetActive(false);
		}
		UISprite uISprite = head.transform.FindChild("CharAtlas").gameObject.GetComponent<UISprite>();
		if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(info.GetFace()))
		{
			uISprite.spriteName = KartHeadIconConfig.Instance.GetFaces()[info.GetFace()].GetIcon();
		}
		else
		{
			uISprite.spriteName = string.Empty;
		}
		name.text = info.GetName();
		rank.text = info.GetRank().ToString();
		level.text = "LV." + UserLevelManager.Instance.GetLevelByExp(info.GetRushPoint());
		victory.text = info.GetWinPercent() + "%";
		team.text = "??";
		Item itemById = ItemManager.Instance.GetItemById(info.GetKartItemIdx());
		car.spriteName = itemById.asset;
		HideStar(info.GetKartStar());
		SetRank((KART_RANK)itemById.m_Rank, ref carrank);
		carlevel.text = info.GetKartLevel().ToString();
		carname.text = itemById.item_name;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Button set for an existing friend: delete and invite are always shown, and chat only while
	/// the friend is online.
	/// </summary>
	public void TreateFriendBtn()
	{
		refuseFriend.SetActive(false);
		applyFriend.SetActive(false);
		deleteFriend.SetActive(true);
		inviteFriend.SetActive(true);
		if (curinfo.GetIsOnline())
		{
			talkFriend.SetActive(true);
		}
		else
		{
			talkFriend.SetActive(false);
		}
		addFriend.SetActive(false);
	}

	/// <summary>
	/// Button set for a non-friend: status 2 shows refuse and accept, and any other status shows
	/// add.
	/// </summary>
	public void TreateStrangerBtn()
	{
		deleteFriend.SetActive(false);
		inviteFriend.SetActive(false);
		talkFriend.SetActive(false);
		if (curinfo.GetStatus() == 2)
		{
			refuseFriend.SetActive(true);
			applyFriend.SetActive(true);
			addFriend.SetActive(false);
		}
		else
		{
			refuseFriend.SetActive(false);
			applyFriend.SetActive(false);
			addFriend.SetActive(true);
		}
	}

	private void Update()
	{
	}
}
