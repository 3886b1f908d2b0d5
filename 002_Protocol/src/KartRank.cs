/*
 * Shows a ranking list four rows per page, a detail panel for the selected player and a reward
 * countdown. OnEnable wires the buttons, the row drag and press handlers and the RefreshRank
 * event, then Refresh pulls the sorted entries from KartRankConfig into rankdatas. RefreshPage
 * fills the KartRankDetail rows for currentpage, and a row click comes back through OnRankSelected
 * to ShowRankDetail. Tab clicks go through Send to request another list, and the RefreshRank event
 * resets to page one and reloads. OnDisable removes the button and RefreshRank handlers that
 * OnEnable combines, so enables and disables must stay paired or the handlers stack.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Protocol;
using Log;

public class KartRank : UIMobile
{
	/// <summary>
	/// Weekly is 1 and Single is 2; Team and Speed follow as 3 and 4 by implicit numbering. Send
	/// passes this value to the rank request.
	/// </summary>
	public enum RankType
	{
		Weekly	=	1,
		Single	=	2,
		Team,
		Speed,
	}

	/// <summary>
	/// Row objects; every row loop touches the first STEP entries, so the array must hold at least
	/// four.
	/// </summary>
	public GameObject[] players;
	public GameObject close;
	public GameObject upbtn;
	public GameObject downbtn;
	public GameObject rewarddetail;
	public GameObject rewarddchild;
	public GameObject addFriend;

	public GameObject rankDetail;

	public GameObject playerback;

	public UISprite head;

	public UISprite vip;
	public UISprite viplevel;
	public UILabel name;
	public UILabel rank;
	public UILabel level;
	public UILabel victory;
	public UILabel team;

	public GameObject reward;
	public UILabel coinnum;
	public UILabel diamondnum;

	public GameObject rewardcar;
	public GameObject playerInfoObj;

	public GameObject playercar;

	public UISprite carrank;
	public UILabel carlevel;
	public UILabel carname;

	public UILabel lefttime;

	public UILabel page;
	public TweenScale ts;
	public UILabel myrank;

	public GameObject weixinbtn;

	/// <summary>
	/// 1-based page index, or 0 when the list is empty.
	/// </summary>
	private int currentpage = 1;
	/// <summary>
	/// Rows per page, and also the number of players entries that every row loop uses.
	/// </summary>
	private int STEP = 4;
	private bool showWarddchildflg = true;
	private bool playerInfoObjflg  = true;

	public GameObject weeklyRank;
	public GameObject singleRank;
	public GameObject teamRank;
	public GameObject speedRank;

	/// <summary>
	/// Holds the number of ranking entries, not pages; the page count is derived from it by
	/// rounding up over STEP.
	/// </summary>
	private int allpages;

	/// <summary>
	/// curuid and curidx identify the selected row by user key and absolute list index; curuid 0
	/// means nothing is selected, and OnAddFriend then does nothing.
	/// </summary>
	private int curidx;
	private int curuid;
	/// <summary>
	/// Seconds left on the reward countdown, decremented every frame in Update.
	/// </summary>
	private float curlefttime;

	private List<RankingUserInfo> rankdatas;

	/// <summary>
	/// Accumulated vertical drag since the last press; its sign fixes the swipe direction.
	/// </summary>
	private float deltaDetect;

	/// <summary>
	/// Set once a swipe has paged, so one drag turns at most one page until the next press.
	/// </summary>
	private bool slided;

	/// <summary>
	/// Restarts the scale tween with a uniform from and to scale; OnEnable uses 0 to 1 to pop the
	/// panel in, and OnClose uses 1 to 0 to shrink it out.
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
	/// Rounds the entry count up to pages, so 9 entries over 4 rows give 3. The arrow sprites are
	/// hidden by alpha on the first and last page; RefreshPage later also sets the arrows' active
	/// state.
	/// </summary>
	private void CheckPage()
	{
		int num = (this.allpages % this.STEP != 0) ? (this.allpages / this.STEP + 1) : (this.allpages / this.STEP);
		if (this.currentpage == 1)
		{
			this.upbtn.GetComponent<UISprite>().alpha = 0f;
		}
		else
		{
			this.upbtn.GetComponent<UISprite>().alpha = 1f;
		}
		if (this.currentpage == num)
		{
			this.downbtn.GetComponent<UISprite>().alpha = 0f;
		}
		else
		{
			this.downbtn.GetComponent<UISprite>().alpha = 1f;
		}
	}

	public override DIRECTION GetAnchor()
	{
		return DIRECTION.CENTER;
	}

	/// <summary>
	/// Splits seconds into days, hours and minutes and drops the leftover seconds, so 90061 gives 1
	/// day, 1 hour and 1 minute. The day and hour parts are omitted when zero and minutes always
	/// appear. If all three parts are zero, as for 0 to 59 seconds, the whole text becomes the
	/// update-soon message.
	/// </summary>
	private string GetLeftTime(float time)
	{
		string text = string.Empty;
		int num = (int)time / 86400;
		int num2 = (int)(time % 86400f) / 3600;
		int num3 = (int)(time % 86400f) % 3600 / 60;
		if (num != 0)
		{
			text = num + AssetSysTextManager.Inst.GetText("AWARD_INFO_DAY");
		}
		if (num2 != 0)
		{
			text = text + num2 + AssetSysTextManager.Inst.GetText("KART_AWARD_INFO_HOUR");
		}
		text = text + num3 + AssetSysTextManager.Inst.GetText("AWARD_INFO_MINUTE");
		if (num == 0 && num2 == 0 && num3 == 0)
		{
			text = AssetSysTextManager.Inst.GetText("AWARD_UPDATE_SOON");
		}
		return text;
	}

	/// <summary>
	/// Does nothing without a selection. It looks up the selected entry, and status 1 or 4 shows a
	/// failure tip and sends nothing. Any other status, or no matching entry, marks the request as
	/// coming from the ranking and sends both the apply and the notify requests for curuid.
	/// </summary>
	private void OnAddFriend(GameObject obj)
	{
		if (this.curuid != 0)
		{
			for (int i = 0; i < this.rankdatas.Count; i++)
			{
				if (this.rankdatas[i].GetKey() == (long)this.curuid)
				{
					if (this.rankdatas[i].GetStatus() == 1 || this.rankdatas[i].GetStatus() == 4)
					{
						MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("FRIEND_APPLY_FAILED"), POPUP_MSG_TYPE.Tip, 0f, null, null);
						return;
					}
					break;
				}
			}
            KartFriendConfig.Instance.AskType = KartFriendConfig.ASK_FRIEND_TYPE.AFT_RANK;
			KartPacketRequest.RushApplyFriend(this.curuid);

			KartPacketRequest.RushNotifyApplyFriendRequest(this.curuid);
		}
	}

	/// <summary>
	/// The first drag event after a press only records delta.y. Later deltas with the same sign add
	/// up, and opposite-sign deltas are ignored. Crossing 100 units pages once: for example, -40,
	/// -40 and -30 reach -110 and page up, while a positive total above 100 pages down.
	/// </summary>
	private void OnCellDrag(GameObject go, Vector2 delta)
	{
		if (!this.slided)
		{
			if (this.deltaDetect < 0f)
			{
				if (delta.y < 0f)
				{
					this.deltaDetect += delta.y;
					if (this.deltaDetect < -100f)
					{
						this.slided = true;
						this.OnPageUp(null);
					}
				}
			}
			else if (this.deltaDetect > 0f)
			{
				if (delta.y > 0f)
				{
					this.deltaDetect += delta.y;
					if (this.deltaDetect > 100f)
					{
						this.slided = true;
						this.OnPageDown(null);
					}
				}
			}
			else
			{
				this.deltaDetect = delta.y;
			}
		}
	}

	/// <summary>
	/// A press resets the swipe state so the next drag can page again; releases are ignored.
	/// </summary>
	private void OnCellPress(GameObject go, bool state)
	{
		if (state)
		{
			this.deltaDetect = 0f;
			this.slided = false;
		}
	}

	/// <summary>
	/// Shrinks the panel, then deactivates it after the 0.5 s tween, which in turn runs OnDisable.
	/// </summary>
	public void OnClose(GameObject obj)
	{
		changeTweenModel(1f,0f);
		Invoke("showCloseAni",0.5F);
	}

	private void OnShareWeixin(GameObject go)
	{
		iOSEvent.onShareToWieXin();
	}

	private void OnDisable()
	{
		Core.EventSystem.RefreshRank -= new Core.EventSystem.DelegateNoParam(this.OnRefresh);

		// event
		UIEventListener component = UIEventListener.Get(close);
		component.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(component.onClick, new UIEventListener.VoidDelegate(this.OnClose));

		UIEventListener component3 = UIEventListener.Get(this.upbtn);
		component3.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(component3.onClick, new UIEventListener.VoidDelegate(this.OnPageUp));

		UIEventListener component4 = UIEventListener.Get(this.downbtn);
		component4.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(component4.onClick, new UIEventListener.VoidDelegate(this.OnPageDown));

		UIEventListener component5 = UIEventListener.Get(this.addFriend.gameObject);
		component5.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(component5.onClick, new UIEventListener.VoidDelegate(this.OnAddFriend));

		UIEventListener component6 = UIEventListener.Get(this.weixinbtn);
		component6.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(component6.onClick, new UIEventListener.VoidDelegate(this.OnShareWeixin));
	}

	/// <summary>
	/// Starts on the weekly tab with the detail panel shown. It links the popup's close callback to
	/// showWarddchild, hooks each row's selection into OnRankSelected, and hides the rows until
	/// RefreshPage fills them.
	/// </summary>
	private void OnEnable()
	{
		this.weeklyRank.GetComponent<UIToggle>().value = true;
		this.rankDetail.SetActive(true);
		this.rewarddetail.GetComponent<KartRankPopup>().setMeBack = new KartRankPopup.callback(this.showWarddchild);
		for (int i = 0; i < this.STEP; i++)
		{
			KartRankDetail detail = this.players[i].GetComponent<KartRankDetail>();
			detail.onRankSelected = (KartRankDetail.OnRankSelected)Delegate.Combine(detail.onRankSelected, new KartRankDetail.OnRankSelected(this.OnRankSelected));

			this.players[i].SetActive(false);
		}

		// Drag and press handlers are assigned, not combined, so a re-enable replaces them instead
		// of stacking them.
		for (int i = 0; i < this.players.Length; ++i)
		{
			UIEventListener.Get(this.players[i]).onDrag = new UIEventListener.VectorDelegate(this.OnCellDrag);
			UIEventListener.Get(this.players[i]).onPress = new UIEventListener.BoolDelegate(this.OnCellPress);
		}
		
		UIEventListener.Get(this.playerback).onDrag = new UIEventListener.VectorDelegate(this.OnCellDrag);
		UIEventListener.Get(this.playerback).onPress = new UIEventListener.BoolDelegate(this.OnCellPress);

		// Clears the detail panel so no earlier player's data shows before a selection.
		this.vip.gameObject.SetActive(false);
		this.name.text = string.Empty;
		this.rank.text = string.Empty;
		this.level.text = string.Empty;
		this.victory.text = string.Empty;
		this.team.text = "??";

		// The page resets to 1 before loading; RefreshFriendList sets it to 0 if the list is
		// empty.
		this.currentpage = 1;
		this.Refresh();

		Core.EventSystem.RefreshRank += new Core.EventSystem.DelegateNoParam(this.OnRefresh);

		// event
		UIEventListener component = UIEventListener.Get(close);
		component.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(component.onClick, new UIEventListener.VoidDelegate(this.OnClose));

		UIEventListener component3 = UIEventListener.Get(this.upbtn);
		component3.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(component3.onClick, new UIEventListener.VoidDelegate(this.OnPageUp));

		UIEventListener component4 = UIEventListener.Get(this.downbtn);
		component4.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(component4.onClick, new UIEventListener.VoidDelegate(this.OnPageDown));

		UIEventListener component5 = UIEventListener.Get(this.addFriend.gameObject);
		component5.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(component5.onClick, new UIEventListener.VoidDelegate(this.OnAddFriend));

		UIEventListener component6 = UIEventListener.Get(this.weixinbtn);
		component6.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(component6.onClick, new UIEventListener.VoidDelegate(this.OnShareWeixin));

		// Tab clicks are assigned directly, so they cannot stack across enables.
		UIEventListener.Get(this.weeklyRank).onClick = new UIEventListener.VoidDelegate(this.onWeeklyClick);
		UIEventListener.Get(this.singleRank).onClick = new UIEventListener.VoidDelegate(this.onSingleClick);
		UIEventListener.Get(this.teamRank).onClick = new UIEventListener.VoidDelegate(this.onTeamClick);
		UIEventListener.Get(this.speedRank).onClick = new UIEventListener.VoidDelegate(this.onSpeedClick);

		changeTweenModel(0f,1f);
	}

	/// <summary>
	/// Advances only while below the rounded-up page count, then slides the row container and
	/// redraws. On the last page it returns with no animation.
	/// </summary>
	private void OnPageDown(GameObject obj)
	{
		int num = (this.allpages % this.STEP != 0) ? (this.allpages / this.STEP + 1) : (this.allpages / this.STEP);
		if (this.currentpage < num)
		{
			this.currentpage++;
		}
		else
		{
			return;
		}
		UITools.SlideAnimation(this.players[0].transform.parent, true);
		this.RefreshPage();
	}

	/// <summary>
	/// Goes back only above page 1, sliding the other way; on page 1 nothing happens.
	/// </summary>
	private void OnPageUp(GameObject obj)
	{
		if (this.currentpage > 1)
		{
			this.currentpage--;
		}
		else
		{
			return;
		}
		UITools.SlideAnimation(this.players[0].transform.parent, false);
		this.RefreshPage();
	}

	/// <summary>
	/// Receives a row's user key and absolute index. Only the visible row that matches both gets
	/// the selection highlight and becomes current. Another player's row shows add-friend unless
	/// already a friend, while the local player's row shows the share button and the player's own
	/// reward instead. Each row's background is on only for the local player. Sharing is hidden
	/// first, so it stays off when no row matches.
	/// </summary>
	private void OnRankSelected(int uid, int idx)
	{
		this.weixinbtn.SetActive(false);
		for (int i = 0; i < this.STEP; i++)
		{
			KartRankDetail component = this.players[i].GetComponent<KartRankDetail>();
			component.bgSelect.enabled = false;
			if (component.mrankidx == uid && component.midx == idx)
			{
				this.curuid = uid;
				this.curidx = idx;
				component.bgSelect.enabled = true;
				if (uid != KartOptions.Instance.CharID)
				{
					this.reward.SetActive(false);
					if (component.misfriend)
					{
						this.addFriend.SetActive(false);
					}
					else
					{
						this.addFriend.SetActive(true);
					}
				}
				else
				{
					this.addFriend.SetActive(false);
					this.weixinbtn.SetActive(true);
					this.reward.SetActive(true);
				}
				this.showWarddchild(false);
				this.ShowRankDetail((long)uid, idx);
			}
			if (KartOptions.Instance.CharID == component.mrankidx)
			{
				component.background.enabled = true;
			}
			else
			{
				component.background.enabled = false;
			}
		}
	}

	/// <summary>
	/// Runs when RefreshRank fires; it jumps to page 1 and reloads the list.
	/// </summary>
	private void OnRefresh()
	{
		this.currentpage = 1;
		this.RefreshFriendList();
	}

	private void onSingleClick(GameObject go)
	{
		this.Send(KartRank.RankType.Single);
	}

	private void onSpeedClick(GameObject go)
	{
		this.Send(KartRank.RankType.Speed);
	}

	private void onTeamClick(GameObject go)
	{
		this.Send(KartRank.RankType.Team);
	}

	private void onWeeklyClick(GameObject go)
	{
		this.Send(KartRank.RankType.Weekly);
	}

	private void Refresh()
	{
		this.RefreshFriendList();
	}

	/// <summary>
	/// Sorts the shared ranking list, caches it and counts the entries. With no entries it hides
	/// both arrows, sets page 0 and the text 0/0, and drops the selection. Otherwise, if an earlier
	/// empty list hid the arrows, it restores them and page 1, then formats the own-rank text and
	/// copies the countdown.
	/// </summary>
	private void RefreshFriendList()
	{
		KartRankConfig.Instance.SortRankAsc();
		this.rankdatas = KartRankConfig.Instance.getRanks();
		this.allpages = this.rankdatas.Count;
		if (this.allpages == 0)
		{
			this.upbtn.SetActive(false);
			this.downbtn.SetActive(false);
			this.currentpage = 0;
			this.page.text = "0/0";
			this.curuid = 0;
		}
		else
		{
			if (!this.upbtn.activeSelf)
			{
				this.upbtn.SetActive(true);
				this.downbtn.SetActive(true);
				this.currentpage = 1;
			}
			// An empty text means unranked, a value containing % gets a fixed message, and
			// anything else fills the {0} slot of the rank text.
			string text = KartRankConfig.Instance.myrank;
			if (text == string.Empty)
			{
				text = AssetSysTextManager.Inst.GetText("NULLRANK");
			}
			else if (text.Contains("%"))
			{
				text = AssetSysTextManager.Inst.GetText("NULLRANKHUNDRED");
			}
			else
			{
				text = AssetSysTextManager.Inst.GetText("RANK").Replace("{0}", text);
			}
			this.myrank.text = text;
			this.curlefttime = KartRankConfig.Instance.leftTime;
		}
		this.RefreshPage();
	}

	/// <summary>
	/// Hides every row, then shows entries (currentpage-1)*STEP through currentpage*STEP-1, clipped
	/// to the end of the list. With 9 entries, page 3 covers indices 8 to 11, clipped to 8, so one
	/// row shows.
	/// </summary>
	private void RefreshPage()
	{
		this.CheckPage();
		for (int i = 0; i < this.STEP; i++)
		{
			KartRankDetail component = this.players[i].GetComponent<KartRankDetail>();
			this.players[i].SetActive(false);
		}
		if (this.currentpage != 0)
		{
			int num = (this.currentpage - 1) * this.STEP;
			int num2 = this.currentpage * this.STEP - 1;
			if (num < this.allpages && num2 < this.allpages)
			{
				for (int i = num; i <= num2; i++)
				{
					this.players[i - num].SetActive(true);
					this.players[i - num].GetComponent<KartRankDetail>().Init(this, this.rankdatas[i].GetKey(), i);
				}
			}
			else if (num < this.allpages && num2 >= this.allpages)
			{
				num2 = this.allpages - 1;
				for (int i = num; i <= num2; i++)
				{
					this.players[i - num].SetActive(true);
					this.players[i - num].GetComponent<KartRankDetail>().Init(this, this.rankdatas[i].GetKey(), i);
				}
			}
			else if (num >= this.allpages)
			{
				// When the page starts past the list, for example after the list shrank, it steps
				// back a page and redraws; this recursion stops at a page with entries or at page
				// 0.
				this.currentpage--;
				if (this.currentpage != 0)
				{
					num = (this.currentpage - 1) * this.STEP;
					num2 = this.currentpage * this.STEP - 1;
					this.RefreshPage();
				}
			}
		}
		this.RefreshSelected();
		// The page count again, forced to 0 for an empty list so the label reads 0/0. The arrows
		// are then active except on the first or last page, and both are hidden for an empty list.
		int num3 = (this.allpages % this.STEP != 0) ? (this.allpages / this.STEP + 1) : (this.allpages / this.STEP);
		if (this.allpages == 0)
		{
			num3 = 0;
		}
		this.page.text = this.currentpage + "/" + num3;
		this.upbtn.SetActive(true);
		this.downbtn.SetActive(true);
		if (this.currentpage == 1)
		{
			this.upbtn.SetActive(false);
		}
		if (this.currentpage == num3)
		{
			this.downbtn.SetActive(false);
		}
		if (this.allpages == 0)
		{
			this.upbtn.SetActive(false);
			this.downbtn.SetActive(false);
		}
	}

	/// <summary>
	/// Reapplies the highlights after rows are refilled: the background for the local player's row,
	/// and the selection only on the row that matches both curuid and curidx, so a selection
	/// survives paging away and back.
	/// </summary>
	private void RefreshSelected()
	{
		for (int i = 0; i < this.STEP; i++)
		{
			KartRankDetail component = this.players[i].GetComponent<KartRankDetail>();
			component.bgSelect.enabled = false;
			if (component.mrankidx == KartOptions.Instance.CharID)
			{
				component.background.enabled = true;
			}
			else
			{
				component.background.enabled = false;
			}
			if (component.mrankidx == this.curuid && component.midx == this.curidx)
			{
				component.bgSelect.enabled = true;
			}
			else
			{
				component.bgSelect.enabled = false;
			}
		}
	}

	/// <summary>
	/// Reloads the list and selects its first entry with index 0, if there is one.
	/// </summary>
	private void SelectFirst()
	{
		this.rankdatas = KartRankConfig.Instance.getRanks();
		if (this.rankdatas.Count > 0)
		{
			this.OnRankSelected((int)this.rankdatas[0].GetKey(), 0);
		}
	}

	/// <summary>
	/// Requests the chosen ranking type, raises the loading indicator and hides the player panel.
	/// Only the weekly tab keeps the reward detail panel; the other tabs also close the reward
	/// popup.
	/// </summary>
	private void Send(KartRank.RankType type)
	{
		KartPacketRequest.RushGetRank(type);
		Core.EventSystem.RaiseNetLoadingHandle(true);
		this.showPlayerInfo(false);
		if (type != KartRank.RankType.Weekly)
		{
			this.rankDetail.SetActive(false);
			this.showWarddchild(false);
		}
		else
		{
			this.rankDetail.SetActive(true);
		}
	}

	/// <summary>
	/// Maps the kart grade to its quality sprite, and other grades leave the sprite name as it was.
	/// It shows carrank whatever sprite was passed.
	/// </summary>
	private void SetRank(KART_RANK rank, ref UISprite sprite)
	{
		switch (rank)
		{
		case KART_RANK.C:
			sprite.spriteName = "Quality_C";
			break;
		case KART_RANK.B:
			sprite.spriteName = "Quality_B";
			break;
		case KART_RANK.A:
			sprite.spriteName = "Quality_A";
			break;
		case KART_RANK.S:
			sprite.spriteName = "Quality_S";
			break;
		}
		this.carrank.gameObject.SetActive(true);
	}

	/// <summary>
	/// Invoked by name from OnClose, so a rename must update that string.
	/// </summary>
	void showCloseAni()
	{
		base.gameObject.SetActive(false);
	}

	private void showPlayerInfo(bool showflg)
	{
		this.playerInfoObj.GetComponent<UIMove>().setMyActive(showflg);
	}

	/// <summary>
	/// Finds the entry by user key; with no match nothing changes. Otherwise it fills the name,
	/// rank, level from rush points, win percent and kart details, a VIP badge only for a non-zero
	/// VIP level, and the head icon, left blank when the face id is not configured. For the local
	/// player it also fills coin, gem and car sprite from the award info, then slides the player
	/// panel in.
	/// </summary>
	private void ShowRankDetail(long uid, int id)
	{
		RankingUserInfo rankingUserInfo = null;
		for (int i = 0; i < this.rankdatas.Count; i++)
		{
			if (uid == this.rankdatas[i].GetKey())
			{
				rankingUserInfo = this.rankdatas[i];
				break;
			}
		}
		if (rankingUserInfo != null)
		{
			this.vip.gameObject.SetActive(false);
			this.name.text = rankingUserInfo.GetName();
			this.rank.text = rankingUserInfo.GetRank().ToString();
			this.level.text = "LV." + UserLevelManager.Instance.GetLevelByExp(rankingUserInfo.GetRushPoint());
			this.victory.text = rankingUserInfo.GetWinPercent() + "%";
			this.team.text = "??";
			KartDetailSmall component = this.playercar.GetComponent<KartDetailSmall>();
			Item itemById = ItemManager.Instance.GetItemById(rankingUserInfo.GetKartItemIdx());
			this.carname.text = itemById.item_name;
			this.carlevel.text = "LV." + rankingUserInfo.GetKartLevel();
			this.SetRank((KART_RANK)itemById.m_Rank, ref this.carrank);
			component.Init(null, itemById.item_name, itemById.attri_desc, itemById.m_Rank, itemById.asset, rankingUserInfo.GetKartStar(), itemById.idx, 0L);
			if (rankingUserInfo.GetVip() != 0)
			{
				this.viplevel.spriteName = "VIP_" + rankingUserInfo.GetVip();
				this.vip.gameObject.SetActive(true);
			}
			else
			{
				this.vip.gameObject.SetActive(false);
			}
			UISprite component2 = this.head.transform.FindChild("CharAtlas").gameObject.GetComponent<UISprite>();
			if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(rankingUserInfo.GetFace()))
			{
				component2.spriteName = KartHeadIconConfig.Instance.GetFaces()[rankingUserInfo.GetFace()].GetIcon();
			}
			else
			{
				component2.spriteName = string.Empty;
			}
			if ((long)uid == (long)KartOptions.Instance.CharID)
			{
				RankingAwardInfo awardInfo = KartRankConfig.Instance.awardInfo;
				this.coinnum.text = awardInfo.GetCoin().ToString();
				this.diamondnum.text = awardInfo.GetGem().ToString();
				UISprite component3 = this.rewardcar.GetComponent<UISprite>();
				Item itemById2 = ItemManager.Instance.GetItemById(awardInfo.GetItemIdx());
				Log.Logger.Info("{0}", new object[]
				{
					"id:" + awardInfo.GetItemIdx()
				});
				component3.spriteName = itemById2.asset;
			}
			this.showPlayerInfo(true);
		}
	}

	/// <summary>
	/// Slides the reward popup in or out; the popup's close button also comes here through
	/// setMeBack.
	/// </summary>
	private void showWarddchild(bool showflg)
	{
		this.rewarddetail.GetComponentInChildren<UIMove>().setMyActive(showflg);
	}

	private void Start()
	{
	}

	/// <summary>
	/// Counts the reward timer down every frame and hides its label once the timer reaches zero. It
	/// pushes the same text into the popup so both show one countdown.
	/// </summary>
	private void Update()
	{
		if (this.curlefttime <= 0f)
		{
			this.lefttime.gameObject.SetActive(false);
		}
		else
		{
			this.lefttime.gameObject.SetActive(true);
		}
		this.curlefttime -= Time.deltaTime;
		this.lefttime.text = this.GetLeftTime(this.curlefttime);
		this.rewarddetail.GetComponent<KartRankPopup>().SetLeftTime(this.GetLeftTime(this.curlefttime));
	}

}
