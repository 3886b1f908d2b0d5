/*
 * Lets the player pick a kart body from the garage, showing STEP (six) cells per page and paging
 * with the arrow buttons or a vertical drag. OnEnable subscribes to the garage event and requests
 * the garage. The reply handler rebuilds the entry lists, RefreshPage fills the cells for the
 * current page, and RefreshSelected marks them. Clicking a cell records the pick. OK sends a
 * change request only when the pick differs from the equipped body, then hides the panel, and
 * OnDisable removes the subscription.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core;

public class ChooseCar : MonoBehaviour
{
	/// <summary>
	/// Pairs an item definition with one owned instance of it; entries shown from othercarlist use
	/// only `it` and get star, level and uid 0.
	/// </summary>
	internal class MyItem
	{
		public Item it;

		public RushItemInfo info;
	}

	/// <summary>
	/// Cell views; RefreshPage, RefreshSelected and OnEnable index 0..STEP-1, so this needs at
	/// least STEP elements.
	/// </summary>
	public KartDetail[] list;

	public GameObject letfbtn;

	public GameObject rightbtn;

	public UILabel numberLabel;

	public GameObject okBtn;

	public GameObject close;

	public GameObject cellBackGround;

	/// <summary>
	/// Holds the total number of entries, not pages; the page count is derived from it as
	/// ceiling(allpages / STEP).
	/// </summary>
	private int allpages;

	private long curuuItemIdx;

	private int curidx;

	private int curItemIdx;

	/// <summary>
	/// Cells per page; page N covers global entry indexes (N-1)*STEP through N*STEP-1.
	/// </summary>
	private int STEP = 6;

	/// <summary>
	/// One-based page number, kept across enable and disable.
	/// </summary>
	private int currentpage = 1;

	private List<ChooseCar.MyItem> mycarlist = new List<ChooseCar.MyItem>();

	private List<ChooseCar.MyItem> othercarlist = new List<ChooseCar.MyItem>();

	/// <summary>
	/// Signed sum of one drag's vertical movement in its first direction; reset to 0 on each press.
	/// </summary>
	private float deltaDetect;

	/// <summary>
	/// Latches after one page turn so a single press-and-drag turns at most one page.
	/// </summary>
	private bool slided;

	private int choosingID;

	/// <summary>
	/// Unique id of the picked kart, read by OnConfirm; 0 means no owned kart is picked.
	/// </summary>
	private long choosingUID;

	private void CheckPage()
	{
		// Ceiling division: with 13 entries and STEP 6, 13 % 6 = 1, so 13 / 6 + 1 = 3 pages.
		int num = (this.allpages % this.STEP != 0) ? (this.allpages / this.STEP + 1) : (this.allpages / this.STEP);
		// Alpha 0 only hides the arrow; a click still reaches OnPageUp, which guards against page
		// 1 itself.
		if (this.currentpage <= 1)
		{
			this.letfbtn.GetComponent<UISprite>().alpha = 0f;
		}
		else
		{
			this.letfbtn.GetComponent<UISprite>().alpha = 1f;
		}
		if (this.currentpage == num)
		{
			this.rightbtn.GetComponent<UISprite>().alpha = 0f;
		}
		else
		{
			this.rightbtn.GetComponent<UISprite>().alpha = 1f;
		}
	}

	/// <summary>
	/// The first nonzero delta.y sets the direction. Later deltas in that direction add to the sum,
	/// and deltas the other way are ignored. For example, -80, -70 and -60 reach -210, past -200,
	/// so the list goes back one page. A total past +200 goes forward one page.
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
					if (this.deltaDetect < -200f)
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
					if (this.deltaDetect > 200f)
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

	private void OnCellPress(GameObject go, bool state)
	{
		if (state)
		{
			this.deltaDetect = 0f;
			this.slided = false;
		}
	}

	/// <summary>
	/// The request goes out only when the pick differs from the equipped body and is an owned
	/// instance (uid not 0). It pairs the kart uid with the unique id of the character's
	/// RushItemInfo. The panel closes either way, which runs OnDisable.
	/// </summary>
	private void OnConfirm(GameObject go)
	{
		if (KartOptions.Instance.KartBody != this.choosingUID)
		{
			if (this.choosingUID != 0L)
			{
				RushItemInfo rushItemByUid = GarageManager.Instance.GetRushItemByUid(KartOptions.Instance.Character);
				KartPacketRequest.RushChangeKartRequest(this.choosingUID, rushItemByUid.iUniqueId);
			}
		}
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Rebuilds mycarlist from owned body instances whose item has attri_point_group 1, then sets
	/// the entry count and redraws.
	/// </summary>
	private void RefreshKartList()
	{
		this.mycarlist.Clear();
		this.othercarlist.Clear();
		List<RushItemInfo> rushItemListByType = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
		List<Item> itemsByType = ItemManager.Instance.GetItemsByType(ITEM_TYPE.BODY);
		bool flag = false;
		// First pass puts the equipped body at index 0 and stops at the first match, so it always
		// leads the list.
		foreach (Item current in itemsByType)
		{
			if (current.attri_point_group == 1)
			{
				foreach (RushItemInfo current2 in rushItemListByType)
				{
					if (KartOptions.Instance.KartBody == current2.iUniqueId && current2.iItemId == current.idx)
					{
						ChooseCar.MyItem item = new ChooseCar.MyItem
						{
							it = current,
							info = current2
						};
						this.mycarlist.Add(item);
						flag = true;
						break;
					}
				}
				if (flag)
				{
					break;
				}
			}
		}
		// Second pass appends every other owned instance, so several owned copies of one item show
		// as separate entries.
		foreach (Item current3 in itemsByType)
		{
			if (current3.attri_point_group == 1)
			{
				foreach (RushItemInfo current4 in rushItemListByType)
				{
					if (current4.iItemId == current3.idx && KartOptions.Instance.KartBody != current4.iUniqueId)
					{
						ChooseCar.MyItem item2 = new ChooseCar.MyItem
						{
							it = current3,
							info = current4
						};
						this.mycarlist.Add(item2);
					}
				}
			}
		}
		bool flag2 = false;
		foreach (Item current5 in itemsByType)
		{
			if (current5.attri_point_group == 1)
			{
				flag2 = false;
				foreach (RushItemInfo current6 in rushItemListByType)
				{
					if (current6.iItemId == current5.idx)
					{
						flag2 = true;
						break;
					}
				}
				if (!flag2)
				{
					ChooseCar.MyItem item3 = new ChooseCar.MyItem
					{
						it = current5
					};
				}
			}
		}
		this.allpages = this.mycarlist.Count + this.othercarlist.Count;
		this.RefreshPage();
	}

	/// <summary>
	/// Shows the slice of entries for currentpage in cells 0..STEP-1, with mycarlist entries first
	/// and othercarlist entries after them.
	/// </summary>
	private void RefreshPage()
	{
		this.CheckPage();
		List<RushItemInfo> rushItemListByType = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
		// All cells are hidden first, so cells past the end of the last page stay hidden.
		for (int i = 0; i < this.STEP; i++)
		{
			KartDetail kartDetail = this.list[i];
			kartDetail.selected.gameObject.SetActive(false);
			kartDetail.selected.gameObject.SetActive(false);
			this.list[i].gameObject.SetActive(false);
		}
		// Global first and last index for the page; page 2 with STEP 6 gives 6 through 11.
		int num = (this.currentpage - 1) * this.STEP;
		int num2 = this.currentpage * this.STEP - 1;
		if (this.othercarlist.Count == 0 && this.mycarlist.Count == 0)
		{
			// With no entries, every cell stays hidden and the page label is left unchanged.
			return;
		}
		// The page lies wholly inside mycarlist, and cell i shows entry num + i.
		if (num < this.mycarlist.Count && num2 < this.mycarlist.Count)
		{
			for (int j = num; j <= num2; j++)
			{
				KartDetail kartDetail2 = this.list[j - num];
				ChooseCar.MyItem myItem = this.mycarlist[j];
				kartDetail2.Init(null, myItem.it.item_name, myItem.it.attri_desc, myItem.it.m_Rank, myItem.it.asset, myItem.info.iItemStarLevel, myItem.info.iItemLvl, myItem.it.idx, myItem.info.iUniqueId, j, false);
				this.list[j - num].gameObject.SetActive(true);
				// curidx records the global index of the entry whose uid equals curuuItemIdx, for
				// RefreshSelected.
				if (myItem.info.iUniqueId == this.curuuItemIdx)
				{
					this.curidx = j;
				}
			}
		}
		else if (num < this.mycarlist.Count && num2 >= this.mycarlist.Count)
		{
			num2 = ((num2 <= this.othercarlist.Count) ? num2 : (this.othercarlist.Count - 1));
			if (this.othercarlist.Count == 0)
			{
				// Example: 8 owned entries on page 2 gives num 6 and num2 11, clamped to 7, so
				// cells 0 and 1 show entries 6 and 7.
				num2 = this.mycarlist.Count - 1;
			}
			for (int k = num; k <= num2; k++)
			{
				KartDetail kartDetail3 = this.list[k - num];
				ChooseCar.MyItem myItem2 = null;
				if (k < this.mycarlist.Count)
				{
					myItem2 = this.mycarlist[k];
					kartDetail3.Init(null, myItem2.it.item_name, myItem2.it.attri_desc, myItem2.it.m_Rank, myItem2.it.asset, myItem2.info.iItemStarLevel, myItem2.info.iItemLvl, myItem2.it.idx, myItem2.info.iUniqueId, k, false);
					if (myItem2.info.iUniqueId == this.curuuItemIdx)
					{
						this.curidx = k;
					}
				}
				else
				{
					int num3 = k - this.mycarlist.Count;
					myItem2 = this.othercarlist[num3];
					kartDetail3.Init(null, myItem2.it.item_name, myItem2.it.attri_desc, myItem2.it.m_Rank, myItem2.it.asset, 0, 0, myItem2.it.idx, 0L, k, false);
				}
				this.list[k - num].gameObject.SetActive(true);
			}
		}
		else
		{
			// The page lies past mycarlist, so both bounds are rebased into othercarlist and num2
			// is clamped to its last index.
			num -= this.mycarlist.Count;
			num2 = ((num2 - this.mycarlist.Count < this.othercarlist.Count) ? (num2 - this.mycarlist.Count) : (this.othercarlist.Count - 1));
			for (int l = num; l <= num2; l++)
			{
				ChooseCar.MyItem myItem3 = this.othercarlist[l];
				this.list[l - num].Init(null, myItem3.it.item_name, myItem3.it.attri_desc, myItem3.it.m_Rank, myItem3.it.asset, 0, 0, myItem3.it.idx, 0L, l, false);
				this.list[l - num].gameObject.SetActive(true);
			}
		}
		this.RefreshSelected();
		// The label reads "current/total", with total computed by the same ceiling division as
		// CheckPage.
		this.numberLabel.text = this.currentpage + "/" + ((this.allpages % this.STEP != 0) ? (this.allpages / this.STEP + 1) : (this.allpages / this.STEP));
	}

	/// <summary>
	/// Clears every mark, then marks the cell matching curItemIdx, curuuItemIdx and curidx and
	/// records it as the pick. It also marks the equipped body's cell, so two cells can show as
	/// selected.
	/// </summary>
	private void RefreshSelected()
	{
		for (int i = 0; i < this.STEP; i++)
		{
			KartDetail component = this.list[i].GetComponent<KartDetail>();
			component.selected.gameObject.SetActive(false);
			component.selected.gameObject.SetActive(false);
			if (this.curItemIdx == component.carid && this.curuuItemIdx == component.caruid && this.curidx == component.caridx)
			{
				component.selected.gameObject.SetActive(true);
				this.choosingUID = component.caruid;
				this.choosingID = component.carid;
			}
			if (KartOptions.Instance.KartBody == component.caruid)
			{
				component.selected.gameObject.SetActive(true);
			}
		}
	}

	private void OnDisable()
	{
		RushMainMenu.isMainMenu = true;
		EventSystem.MenuOpenGarage -= new EventSystem.DelegateNoParam(this.OnCarportRefresh);
	}

	/// <summary>
	/// The handler is subscribed before the garage request so the reply cannot arrive unheard. The
	/// loading indicator stays up until OnCarportRefresh.
	/// </summary>
	private void OnEnable()
	{
		for (int i = 0; i < this.STEP; i++)
		{
			KartDetail kartDetail = this.list[i];
			kartDetail.gameObject.SetActive(false);
		}
		this.letfbtn.GetComponent<UISprite>().alpha = 0f;
		this.rightbtn.GetComponent<UISprite>().alpha = 0f;
		RushMainMenu.isMainMenu = false;
		EventSystem.MenuOpenGarage += new EventSystem.DelegateNoParam(this.OnCarportRefresh);
		KartPacketRequest.RushGetGarage();
		Logic_Manager.Instance.showNetLoading(true);
	}

	private void OnCarportRefresh()
	{
		Logic_Manager.Instance.showNetLoading(false);
		this.RefreshKartList();
	}

	/// <summary>
	/// Does nothing on the last page; otherwise it plays the slide animation on the cells' parent,
	/// then redraws.
	/// </summary>
	private void OnPageDown(GameObject obj)
	{
		int num = (this.allpages % this.STEP != 0) ? (this.allpages / this.STEP + 1) : (this.allpages / this.STEP);
		if (this.currentpage >= num)
		{
			return;
		}
		this.currentpage++;
		UITools.SlideAnimation(this.list[0].transform.parent, true);
		this.RefreshPage();
	}

	private void OnPageUp(GameObject obj)
	{
		if (this.currentpage <= 1)
		{
			return;
		}
		this.currentpage--;
		UITools.SlideAnimation(this.list[0].transform.parent, false);
		this.RefreshPage();
	}

	/// <summary>
	/// Leaves only the clicked cell marked and records its id and uid for OnConfirm.
	/// </summary>
	private void selectCar(GameObject obj)
	{
		for (int i = 0; i < this.STEP; i++)
		{
			KartDetail kartDetail = this.list[i];
			kartDetail.selected.gameObject.SetActive(false);
		}
		KartDetail component = obj.GetComponent<KartDetail>();
		component.selected.gameObject.SetActive(true);
		this.choosingID = component.carid;
		this.choosingUID = component.caruid;
	}

	private void closePanel(GameObject obj)
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Wires every cell in list (list.Length of them, not STEP) for click, press and drag. The
	/// background also pages on drag, so drags in gaps between cells work.
	/// </summary>
	private void Start()
	{
		UIEventListener.Get(this.rightbtn).onClick = new UIEventListener.VoidDelegate(this.OnPageDown);
		UIEventListener.Get(this.letfbtn).onClick = new UIEventListener.VoidDelegate(this.OnPageUp);
		UIEventListener.Get(this.close).onClick = new UIEventListener.VoidDelegate(this.closePanel);
		UIEventListener.Get(this.okBtn).onClick = new UIEventListener.VoidDelegate(this.OnConfirm);
		for (int i = 0; i < this.list.Length; i++)
		{
			UIEventListener.Get(this.list[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.selectCar);
			UIEventListener.Get(this.list[i].gameObject).onPress = new UIEventListener.BoolDelegate(this.OnCellPress);
			UIEventListener.Get(this.list[i].gameObject).onDrag = new UIEventListener.VectorDelegate(this.OnCellDrag);
		}
		UIEventListener.Get(this.cellBackGround).onDrag = new UIEventListener.VectorDelegate(this.OnCellDrag);
	}
}
