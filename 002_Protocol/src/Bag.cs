/*
 * Drives a paged inventory panel with four tabs, sixteen reusable cells and a detail pane. A tab
 * click or OnEnable sets currentTab and calls selectTab, which rebuilds itemlist from the chips or
 * garage managers, sorts it, resets the page count and hides the detail pane. showItems then fills
 * the cells for currentPage. Selecting a cell fills the detail pane and stores selectItem, which
 * the sale, use and get buttons act on. Sale, use and refresh results arrive as EventSystem
 * events, subscribed only while the panel is enabled, and rebuild the list while keeping the page
 * where possible.
 */
using System;
using System.Collections.Generic;
using Core;
using UnityEngine;

public class Bag : MonoBehaviour
{
	public GameObject close;

	public GameObject componentTab;

	public GameObject strengThenTab;

	public GameObject itemTab;

	public GameObject roleTab;

	public GameObject leftInfo;

	public GameObject infoClose;

	public GameObject backGround;

	public BagItem item;

	public UIGrid grid;

	public UILabel pageLabel;

	public GameObject leftBtn;

	public GameObject rightBtn;

	public UIAtlas kart_atlas_1;

	public UIAtlas kart_parts_icon_atlas;

	public UIAtlas GameItem;

	public UIAtlas icon_char;

	public UILabel itemName;

	public BagItem selectedItem;

	public UILabel havedNumber;

	public UILabel ItemDetail;

	public GameObject saleBtn;

	public GameObject quanInfo;

	public UILabel quanAccelerationlb;

	public GameObject[] kartskills;

	public UILabel[] kartskills_lb;

	public UISprite[] kartskills_sp;

	public GameObject faceAll;

	public UISprite[] faces;

	public GameObject useBtn;

	public GameObject getBtn;

	public GameObject systempopup;

	public GameObject shopbuyShowObj;

	/// <summary>
	/// The on-screen cells; every page holds items.Length entries, so all paging math depends on
	/// this length of 16.
	/// </summary>
	private BagItem[] items;

	/// <summary>
	/// Entries for the current tab, rebuilt by selectTab and sliced page by page in showItems.
	/// </summary>
	private List<DecomposeItemInfo> itemlist;

	/// <summary>
	/// Holds one of the four tab objects, compared by reference to choose the data source, atlas
	/// and button behavior.
	/// </summary>
	private GameObject currentTab;

	private int currentPage;

	/// <summary>
	/// Page count computed in selectTab; showItems raises 0 to 1 so the label never shows a zero
	/// total.
	/// </summary>
	private int maxpage;

	/// <summary>
	/// Cell last picked in onSelectItem; the sale, use and get handlers read its info and item.
	/// </summary>
	private BagItem selectItem;

	/// <summary>
	/// Signed vertical drag total for the current press; its sign fixes the swipe direction.
	/// </summary>
	private float deltaDetect;

	/// <summary>
	/// Set once a swipe has changed page, so a single press turns at most one page.
	/// </summary>
	private bool slided;

	/// <summary>
	/// Kart id of the coupon shown in the detail pane, kept so OnShowTip can look up its skills.
	/// </summary>
	private int curquanCartID = -1;

	private void Awake()
	{
		UIEventListener.Get(close).onClick = closeBag;
		// Each tab handler only stores the clicked object as currentTab and rebuilds, so the
		// clicked tab's own object becomes active whichever handler it is wired to.
		UIEventListener.Get(componentTab).onClick = onComponentTab;
		UIEventListener.Get(strengThenTab).onClick = onStrengThenTab;
		UIEventListener.Get(itemTab).onClick = onRoleTab;
		UIEventListener.Get(roleTab).onClick = onItemTab;
		UIEventListener.Get(leftBtn).onClick = toLeftPage;
		UIEventListener.Get(rightBtn).onClick = toRightPage;
		UIEventListener.Get(saleBtn).onClick = saleItem;
		UIEventListener.Get(useBtn).onClick = useItem;
		UIEventListener.Get(getBtn).onClick = getItem;
		// Slot 0 reuses the cell already in the scene and 15 clones are parented to the grid,
		// giving 16 cells.
		items = new BagItem[16];
		items[0] = item;
		for (int i = 1; i <= 15; i++)
		{
			BagItem bagItem = UnityEngine.Object.Instantiate(item) as BagItem;
			bagItem.transform.parent = grid.transform;
			bagItem.transform.localScale = Vector3.one;
			bagItem.transform.localRotation = Quaternion.identity;
			items[i] = bagItem;
		}
		for (int i = 0; i < items.Length; i++)
		{
			UIEventListener.Get(items[i].gameObject).onClick = onSelectItem;
			UIEventListener.Get(items[i].gameObject).onDrag = OnCellDrag;
			UIEventListener.Get(items[i].gameObject).onPress = OnCellPress;
		}
		// The background forwards drags and presses too, so swipes also work over empty grid
		// space.
		UIEventListener.Get(backGround).onDrag = OnCellDrag;
		UIEventListener.Get(backGround).onPress = OnCellPress;
		grid.repositionNow = true;
		currentTab = itemTab;
		currentPage = 0;
		selectTab();
	}

	/// <summary>
	/// Shows or hides the arrows by alpha only; toLeftPage and toRightPage still check the bounds
	/// themselves. With a single page both arrows are hidden, because page 0 is also the last page.
	/// </summary>
	private void CheckPage()
	{
		if (currentPage == 0)
		{
			leftBtn.GetComponent<UISprite>().alpha = 0f;
		}
		else
		{
			leftBtn.GetComponent<UISprite>().alpha = 1f;
		}
		if (currentPage == maxpage - 1)
		{
			rightBtn.GetComponent<UISprite>().alpha = 0f;
		}
		else
		{
			rightBtn.GetComponent<UISprite>().alpha = 1f;
		}
		if (maxpage == 0)
		{
			leftBtn.GetComponent<UISprite>().alpha = 0f;
			rightBtn.GetComponent<UISprite>().alpha = 0f;
		}
	}

	private void closeBag(GameObject obj)
	{
		base.gameObject.SetActive(false);
	}

	private void CloseInfo(bool flg)
	{
		leftInfo.GetComponent<UIMove>().setMyActive(flg);
	}

	public void closeMe()
	{
		closeBag(null);
	}

	/// <summary>
	/// Type 22 items open the popup with the item's idx and both flags inverted; other items pass
	/// the info's item id. closeMe is handed over so the popup can close the bag.
	/// </summary>
	private void getItem(GameObject obj)
	{
		SystemPopup component = systempopup.GetComponent<SystemPopup>();
		if (selectItem.item.item_type == 22)
		{
			component.Init(false, selectItem.item.idx, closeMe, true, shopbuyShowObj);
		}
		else
		{
			component.Init(true, selectItem.info.iItemId, closeMe, false, shopbuyShowObj);
		}
		systempopup.gameObject.SetActive(true);
	}

	private void onBagItemRefreshed()
	{
		selectTab();
	}

	/// <summary>
	/// Turns a vertical drag into one page change. The first nonzero delta.y sets the direction,
	/// later deltas in that direction add up, and deltas the other way are ignored. For example,
	/// deltas of -80, -80 and -50 reach -210 and go to the previous page; an upward drag past 200
	/// goes to the next page.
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
				if (deltaDetect < -200f)
				{
					slided = true;
					toLeftPage(null);
				}
			}
		}
		else if (deltaDetect > 0f)
		{
			if (delta.y > 0f)
			{
				deltaDetect += delta.y;
				if (deltaDetect > 200f)
				{
					slided = true;
					toRightPage(null);
				}
			}
		}
		else
		{
			deltaDetect = delta.y;
		}
	}

	/// <summary>
	/// A new press clears the total and the lock, so each press can turn one page.
	/// </summary>
	private void OnCellPress(GameObject go, bool state)
	{
		if (state)
		{
			slided = false;
			deltaDetect = 0f;
		}
	}

	private void onComponentTab(GameObject obj)
	{
		if (currentTab != obj)
		{
			currentTab = obj;
			selectTab();
		}
	}

	/// <summary>
	/// Removes exactly what OnEnable added, so events never reach a hidden panel and repeated
	/// enables do not stack handlers.
	/// </summary>
	private void OnDisable()
	{
		EventSystem.OpenHead -= onOpenHead;
		EventSystem.onBagItemSaled -= onSaled;
		EventSystem.onBagItemUsed -= onUsed;
		EventSystem.onBagItemRefreshed -= onBagItemRefreshed;
	}

	private void OnEnable()
	{
		EventSystem.OpenHead += onOpenHead;
		EventSystem.onBagItemSaled += onSaled;
		EventSystem.onBagItemUsed += onUsed;
		EventSystem.onBagItemRefreshed += onBagItemRefreshed;
		// Each opening starts on the item tab and rebuilds the list from current data.
		currentTab = itemTab;
		selectTab();
	}

	private void onItemTab(GameObject obj)
	{
		if (currentTab != obj)
		{
			currentTab = obj;
			selectTab();
		}
	}

	private void onOpenHead()
	{
		// Sets the toggle as well, so the visible tab state matches the role tab chosen here.
		roleTab.GetComponent<UIToggle>().value = true;
		currentTab = roleTab;
		selectTab();
	}

	private void onRoleTab(GameObject obj)
	{
		if (currentTab != obj)
		{
			currentTab = obj;
			selectTab();
		}
	}

	private void onSaled()
	{
		// The page is saved first because selectTab resets currentPage to 0. If the sale emptied
		// the last page, the page steps back one: on page 2 (0-based) with maxpage now 2, page
		// becomes 1.
		int page = currentPage;
		selectTab();
		if (page >= maxpage && page > 0)
		{
			page--;
		}
		currentPage = page;
		showItems();
		// Ends the loading indicator raised when the sale was confirmed in saleItem.
		EventSystem.RaiseNetLoadingHandle(false);
	}

	/// <summary>
	/// Highlights the clicked cell, clears the others and fills the detail pane from that cell's
	/// item and info. Button visibility depends on the tab and the item type. Kart coupons add a
	/// stats and skills view, and item types 3 and 4 add an expression preview.
	/// </summary>
	private void onSelectItem(GameObject obj)
	{
		quanInfo.SetActive(false);
		faceAll.SetActive(false);
		for (int i = 0; i < items.Length; i++)
		{
			if (obj != items[i].gameObject)
			{
				items[i].select.SetActive(false);
				continue;
			}
			CloseInfo(true);
			items[i].select.SetActive(true);
			itemName.gameObject.SetActive(true);
			selectedItem.gameObject.SetActive(true);
			havedNumber.gameObject.SetActive(true);
			ItemDetail.gameObject.SetActive(true);
			// Role entries can't be sold; the strengthen tab relabels the button as card
			// retrieval.
			if (currentTab != roleTab)
			{
				saleBtn.SetActive(true);
				UILabel componentInChildren = saleBtn.GetComponentInChildren<UILabel>();
				if (currentTab == strengThenTab)
				{
					componentInChildren.text = AssetSysTextManager.Inst.GetText("RETRIEVE_CAR_CARD");
				}
				else
				{
					componentInChildren.text = AssetSysTextManager.Inst.GetText("SALE");
				}
			}
			else
			{
				saleBtn.SetActive(false);
			}
			selectedItem.icon.atlas = items[i].icon.atlas;
			itemName.text = items[i].item.item_name;
			Log.Logger.Error("{0}", new object[] { " this.itemName.text" + itemName.text });
			selectedItem.init(items[i].info);
			ItemDetail.text = items[i].item.item_desc;
			if (currentTab != roleTab)
			{
				havedNumber.text = string.Format(AssetSysTextManager.Inst.GetText("HAVE_NUMBER"), items[i].info.iCount);
			}
			else
			{
				// Role entries show remaining life instead of a count, found by unique id.
				RushItemInfo rushItemByUid = GarageManager.Instance.GetRushItemByUid(items[i].info.iUniqueId);
				if (rushItemByUid.iLife == 0L)
				{
					havedNumber.text = AssetSysTextManager.Inst.GetText("AWARD_INFO_EVER");
				}
				else
				{
					// Remaining time is divided as seconds: 200000 / 3600 / 24 gives 2 days.
					// Anything under 86400 gives 0 and the short-time text.
					long days = rushItemByUid.iRemainTime / 3600 / 24;
					if (days == 0L)
					{
						havedNumber.text = AssetSysTextManager.Inst.GetText("LIFE_TIME_IS_SMALL");
					}
					else
					{
						havedNumber.text = string.Format(AssetSysTextManager.Inst.GetText("LEFT_DAYS"), days);
					}
				}
			}
			selectedItem.count.gameObject.SetActive(false);
			selectItem = items[i];
			getBtn.SetActive(false);
			systempopup.gameObject.SetActive(false);
			// Usable items show Use unless they are type 23. Otherwise types 22 and 18 get the Get
			// button, except id 3400, which gets Use and no Sale.
			if (items[i].item.isCanUse && items[i].item.item_type != 23)
			{
				useBtn.SetActive(true);
			}
			else
			{
				useBtn.SetActive(false);
				if (items[i].item.item_type == 22 || items[i].item.item_type == 18)
				{
					if (items[i].item.idx == 3400)
					{
						useBtn.SetActive(true);
						saleBtn.SetActive(false);
					}
					else
					{
						getBtn.SetActive(true);
						if (items[i].item.item_type == 18)
						{
							quanInfo.SetActive(true);
							// For type 18 the item's attri_value holds a kart id. Its definition
							// supplies the five summed stats, and its item supplies up to three
							// skills.
							int iKartId = (int)items[i].item.attri_value;
							curquanCartID = iKartId;
							KartDefinition kartDefinition = KartDefinitionManager.Instance.getKartDefinition(iKartId);
							Item itemById = ItemManager.Instance.GetItemById(iKartId);
							quanAccelerationlb.text = (kartDefinition.AccelerationFinal + kartDefinition.MaxSpeedFinal + kartDefinition.FlexibilityFinal + kartDefinition.BoostChangeForceFFinal + kartDefinition.DefenseFFinal).ToString();
							for (int j = 0; j < 3; j++)
							{
								if (itemById.m_skillList.Count > j)
								{
									kartskills[j].SetActive(true);
									Skill skill = SkillManager.Instance.GetSkill(itemById.m_skillList[j]);
									kartskills_sp[j].spriteName = skill.icon_name;
									kartskills_lb[j].text = skill.name;
									UIEventListener uIEventListener = UIEventListener.Get(kartskills_sp[j].gameObject);
									uIEventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnShowTip));
								}
								else
								{
									kartskills[j].SetActive(false);
								}
							}
						}
					}
				}
			}
			// Only types 3 and 4 go on to the expression preview; other types move to the next
			// cell.
			if (items[i].item.item_type != 4 && items[i].item.item_type != 3)
			{
				continue;
			}
			faceAll.SetActive(true);
			GameObject gameObject = FiaUtil.GenerateExpression(items[i].item.idx);
			if (gameObject == null)
			{
				faceAll.SetActive(false);
				continue;
			}
			// Copies the generated object's atlas into each face sprite, naming the sprites 1 to
			// faces.Length, then destroys the object and keeps only the atlas reference.
			for (int k = 0; k < faces.Length; k++)
			{
				faces[k].atlas = gameObject.GetComponent<UIAtlas>();
				faces[k].spriteName = (k + 1).ToString();
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	private void OnShowTip(GameObject obj)
	{
		// The skill slot comes from the last character of the parent object's name, read as
		// 1-based: a name ending in 2 gives index 1 into the kart's skill list.
		int iSkillID = int.Parse(obj.transform.parent.gameObject.name.Substring(obj.transform.parent.gameObject.name.Length - 1)) - 1;
		Item itemById = ItemManager.Instance.GetItemById(curquanCartID);
		if (itemById != null && itemById.m_skillList[iSkillID] != 0)
		{
			string desc = SkillManager.Instance.GetSkill(itemById.m_skillList[iSkillID]).desc;
			EventSystem.RaiseMessageBoxDynamic(desc, 2f, obj.transform);
		}
	}

	private void onStrengThenTab(GameObject obj)
	{
		if (currentTab != obj)
		{
			currentTab = obj;
			selectTab();
		}
	}

	private void onUsed()
	{
		// Uses on the role tab change karts rather than consume items, so nothing is refreshed
		// here.
		if (currentTab == roleTab)
		{
			return;
		}
		int page = currentPage;
		// If the used item ran out, the list is rebuilt as after a sale and the page is clamped.
		// Otherwise the same page is redrawn and the cell is reselected, so the detail pane is
		// filled again from the redrawn cell.
		if (selectItem.info.iCount <= 0)
		{
			selectTab();
			if (page >= maxpage && page > 0)
			{
				page--;
			}
			currentPage = page;
			showItems();
			return;
		}
		currentPage = page;
		showItems();
		onSelectItem(selectItem.gameObject);
	}

	private void saleItem(GameObject obj)
	{
		Item item = ItemManager.Instance.GetItemById(selectItem.info.iItemId);
		ChipsManager.Instance.GetItemByProductId(0);
		// The prompt shows the count, the name and the total, which is count times salePrice: 3
		// items at 50 give 150. The strengthen tab uses the retrieve text with the same values.
		string text = string.Format(AssetSysTextManager.Inst.GetText("BAG_ITEM_SALE"), selectItem.info.iCount, item.item_name, selectItem.info.iCount * item.salePrice);
		if (currentTab == strengThenTab)
		{
			text = string.Format(AssetSysTextManager.Inst.GetText("BAG_CAR_RETRIEVE"), selectItem.info.iCount, item.item_name, selectItem.info.iCount * item.salePrice);
		}
		EventSystem.RaiseMessageBox(text, POPUP_MSG_TYPE.YESORNO, 0f, delegate
		{
			// The sale is sent and loading shown only on confirmation; onSaled hides the loading
			// later.
			KartPacketRequest.SaleBagItem(item.idx);
			EventSystem.RaiseNetLoadingHandle(true);
		});
	}

	/// <summary>
	/// Rebuilds itemlist for currentTab and picks the cell atlas. It then resets to page 0 with a
	/// fresh page count, hides every cell and the detail pane, and draws page 0 with counts hidden
	/// on the role tab.
	/// </summary>
	private void selectTab()
	{
		UIAtlas icon = kart_parts_icon_atlas;
		if (currentTab == itemTab)
		{
			itemlist = ChipsManager.Instance.GetDecomposeItemsByType(ITEM_TYPE.MATCH_ITEM);
			itemlist.AddRange(ChipsManager.Instance.GetDecomposeItemsByType(ITEM_TYPE.MATCH_DISPOSABLE_ITEM));
			icon = GameItem;
		}
		else if (currentTab == componentTab)
		{
			itemlist = ChipsManager.Instance.GetDecomposeItemsByType(ITEM_TYPE.SystemChips);
			icon = kart_parts_icon_atlas;
		}
		else if (currentTab == strengThenTab)
		{
			itemlist = ChipsManager.Instance.GetDecomposeItemsByType(ITEM_TYPE.KartChips);
			icon = kart_atlas_1;
		}
		else if (currentTab == roleTab)
		{
			// Role entries come from the garage: only active items of the three kinds are kept,
			// each as a count of 1 carrying its unique id for later lookups.
			List<RushItemInfo> rushItemListByType = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BOY);
			rushItemListByType.AddRange(GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.GIRL));
			rushItemListByType.AddRange(GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.OTHER));
			itemlist = new List<DecomposeItemInfo>();
			foreach (RushItemInfo item in rushItemListByType)
			{
				if (item.isActive)
				{
					DecomposeItemInfo decomposeItemInfo = new DecomposeItemInfo();
					decomposeItemInfo.iCount = 1;
					decomposeItemInfo.iItemId = item.iItemId;
					decomposeItemInfo.iUniqueId = item.iUniqueId;
					itemlist.Add(decomposeItemInfo);
				}
			}
			icon = icon_char;
		}
		// Sorts by descending serial_id: the comparer returns 1 when item1's id is smaller, which
		// places it after item2.
		itemlist.Sort(delegate(DecomposeItemInfo item1, DecomposeItemInfo item2)
		{
			Item itemById = ItemManager.Instance.GetItemById(item1.iItemId);
			Item itemById2 = ItemManager.Instance.GetItemById(item2.iItemId);
			if (itemById.serial_id == itemById2.serial_id)
			{
				return 0;
			}
			return (itemById.serial_id < itemById2.serial_id) ? 1 : (-1);
		});
		currentPage = 0;
		// The strengthen tab reserves one extra slot for the ticket entry that showItems adds.
		// Pages round up: 33 entries give 33 / 16 = 2, plus one for the remainder, so 3 pages.
		int entryCount = itemlist.Count + ((currentTab == strengThenTab) ? 1 : 0);
		maxpage = entryCount / items.Length;
		if (entryCount % 16 > 0)
		{
			maxpage++;
		}
		for (int i = 0; i < items.Length; i++)
		{
			items[i].select.SetActive(false);
			items[i].gameObject.SetActive(false);
			items[i].icon.atlas = icon;
		}
		grid.repositionNow = true;
		itemName.gameObject.SetActive(false);
		selectedItem.gameObject.SetActive(false);
		havedNumber.gameObject.SetActive(false);
		ItemDetail.gameObject.SetActive(false);
		saleBtn.SetActive(false);
		useBtn.SetActive(false);
		getBtn.SetActive(false);
		systempopup.gameObject.SetActive(false);
		showItems(currentTab != roleTab);
		CloseInfo(false);
	}

	/// <summary>
	/// Fills the cells for currentPage from itemlist and updates the arrows and the page label.
	/// showCount is passed to each cell.
	/// </summary>
	private void showItems(bool showCount = true)
	{
		CheckPage();
		int pageCount = items.Length;
		int start = currentPage * pageCount;
		// The last page may be partial: with 20 entries, page 1 starts at 16 and takes 4.
		if (itemlist.Count - start - pageCount < 0)
		{
			pageCount = itemlist.Count - start;
		}
		for (int i = 0; i < items.Length; i++)
		{
			items[i].gameObject.SetActive(false);
			items[i].select.SetActive(false);
		}
		List<DecomposeItemInfo> list = new List<DecomposeItemInfo>();
		// Page 0 of the strengthen tab starts with a made-up ticket entry (id 3400, count from
		// ExChangeTicket), which pushes one list entry off the page. Later pages start one entry
		// earlier so that entry appears next: with 40 entries, page 0 shows the ticket and entries
		// 0 to 14, and page 1 shows 15 to 30.
		if (currentTab == strengThenTab)
		{
			if (start == 0)
			{
				DecomposeItemInfo decomposeItemInfo = new DecomposeItemInfo();
				decomposeItemInfo.iItemId = 3400;
				decomposeItemInfo.iCount = KartOptions.Instance.ExChangeTicket;
				// The ticket icon borrows the select sprite's atlas; later pages restore slot 0
				// from slot 1's atlas.
				items[0].icon.atlas = items[0].select.GetComponent<UISprite>().atlas;
				list.Add(decomposeItemInfo);
			}
			else
			{
				start--;
				pageCount = Math.Min(items.Length, itemlist.Count - start);
				items[0].icon.atlas = items[1].icon.atlas;
			}
		}
		list.AddRange(itemlist.GetRange(start, pageCount));
		for (int j = 0; j < list.Count; j++)
		{
			// Caps the page at 16 cells, which drops the extra entry on the ticket page.
			if (j < items.Length)
			{
				items[j].init(list[j], showCount);
				items[j].gameObject.SetActive(true);
				if (items[j].item.item_type == 4 || items[j].item.item_type == 3)
				{
					string assetName = items[j].item.asset + "_expression";
					ResourceLoader.Instance.RequestAssetBundle(assetName, true);
				}
			}
		}
		if (maxpage == 0)
		{
			maxpage = 1;
		}
		pageLabel.text = currentPage + 1 + "/" + maxpage;
	}

	/// <summary>
	/// Moves back one page with a slide animation and redraws, hiding counts on the role tab; it
	/// does nothing on page 0.
	/// </summary>
	private void toLeftPage(GameObject obj)
	{
		if (currentPage - 1 >= 0)
		{
			UITools.SlideAnimation(items[0].transform.parent, false);
			currentPage--;
			if (currentTab == roleTab)
			{
				showItems(false);
			}
			else
			{
				showItems();
			}
		}
	}

	private void toRightPage(GameObject obj)
	{
		if (currentPage + 1 < maxpage)
		{
			UITools.SlideAnimation(items[0].transform.parent, true);
			currentPage++;
			if (currentTab == roleTab)
			{
				showItems(false);
			}
			else
			{
				showItems();
			}
		}
	}

	/// <summary>
	/// The strengthen tab opens the ticket shop with loading shown. Other item tabs send a use
	/// request for the selected item's idx. The role tab sends a change-kart request with the
	/// current KartBody and the entry's unique id.
	/// </summary>
	private void useItem(GameObject obj)
	{
		if (currentTab == strengThenTab)
		{
			kartShop.SHOPTYPE = kartShop.ShopType.EST_TICKET;
			Logic_Manager.Instance.showNetLoading(true);
			KartPacketRequest.RushShopSaleItem();
		}
		else if (currentTab != roleTab)
		{
			Item item = ItemManager.Instance.GetItemById(selectItem.info.iItemId);
			ChipsManager.Instance.GetItemByProductId(0);
			KartPacketRequest.UseItemReq(item.idx);
		}
		else
		{
			KartPacketRequest.RushChangeKartRequest(KartOptions.Instance.KartBody, selectItem.info.iUniqueId);
			EventSystem.RaiseNetLoadingHandle(true);
		}
	}
}
