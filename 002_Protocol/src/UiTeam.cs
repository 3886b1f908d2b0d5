/*
 * Fills a team screen in the PVP menus and links it back to the race-type screen. On enable it
 * builds a grid with one entry per match-type shop item, reusing pooled entries and hiding any
 * extras, then disables the track scroll view and both map-select colliders. initCaption or
 * initMember records whether this player leads the team, the team id and the PvpUi to return to.
 * Start sizes the scroll view to the track count plus one and refreshes the detail of each linked
 * cell.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiTeam : MonoBehaviour
{
	public bool isCaption;
	public UIButton returnBt;
	public PvpUi pvpUi;
	public int teamId;
	
	public UIGrid m_item_grid;
	public GameObject m_item1;
	
	public UIScrollViewEx sc;
	public GameObject map_select_left;
	public GameObject map_select_right;
	
	List<GameObject> match_item = new List<GameObject>();
	
	// constructor
	public UiTeam() {}
	
	private void Awake( )
	{
		// The handler added here is removed in OnDestroy with an equal delegate, so a destroyed
		// screen leaves no callback on the scroll view.
		this.sc.onFinished = ( UIScrollViewEx.OnFinished ) System.Delegate.Combine( this.sc.onFinished, new UIScrollViewEx.OnFinished( this.OnFinished ) );
		
		if( returnBt == null)
		{
			if( Pvp.LogicManage.showDebugInfo)
			{
			}
		}else{
			EventDelegate.Add(returnBt.onClick, new EventDelegate.Callback(returnToUiRaceType) );
		}
	}

	
	void change_match_track()
	{
  	}
	
	public void initCaption(Pvp.Res_Create_Team_Data data, PvpUi pvpui)
	{
		isCaption = true;
		teamId = data.teamId;
		pvpUi = pvpui;
	}
	
	public void initMember(Pvp.Res_Quick_Start_Data data, PvpUi pvpui)
	{
		isCaption = false;
		teamId = data.teamId;
		pvpUi = pvpui;
	}	
	
	private void OnDestroy( )
	{
		this.sc.onFinished = ( UIScrollViewEx.OnFinished ) System.Delegate.Remove( this.sc.onFinished, new UIScrollViewEx.OnFinished( this.OnFinished ) );
	}
	
	private void OnEnable()
	{
		show_match_item();
		this.sc.enabled = false;
		map_select_left.collider.enabled = false;
		map_select_right.collider.enabled = false;
	}
	
	private void OnFinished( int index )
	{
	}
	
	void returnToUiRaceType()
	{
		// pvpUi stays null until initCaption or initMember runs, so a click before then does
		// nothing.
		if( pvpUi != null )
		{
			pvpUi.switchToUiRaceType();
		}
	}
	
	void show_match_item()
	{
		List<ShopItem> items = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_ITEM);
		if (items != null) {
			int cnt = 1;
			int index = 0;
			foreach (ShopItem item in items) {
				cnt++;
				index++;
				GameObject itemObj = null;
				// match_item is a pool where item number index uses entry index-1, created only
				// when missing. With 3 pooled and 5 items, items 4 and 5 get new objects named
				// item5 and item6, because cnt starts at 1 and increments first.
				if (match_item.Count<index) {
					itemObj = Instantiate(m_item1) as GameObject;
					itemObj.name = "item" + cnt;
					itemObj.transform.parent = m_item_grid.transform;
					itemObj.transform.localPosition = Vector3.zero;
					itemObj.transform.localRotation = Quaternion.identity;
					itemObj.transform.localScale = Vector3.one;
					match_item.Add(itemObj);
				}else{
					itemObj = match_item[index-1];
				}
				if (itemObj != null) {
					Item baseItem = ItemManager.Instance.GetItemById(item.itemId);
					itemObj.gameObject.SetActive(true);
					itemObj.GetComponent<match_item_info>().show(item.productId,
				                                              item.priceType, item.price,
				                                              baseItem.item_name,
				                                              baseItem.asset,
				                                            	ChipsManager.Instance.getCountById(baseItem.idx));
				}
			}
			// Hides pool entries beyond this pass's item count, e.g. 5 pooled and 3 items hides
			// entries 3 and 4.
			cnt = index;
			while (cnt < match_item.Count) {
				match_item[cnt].SetActive(false);
				cnt++;
			}
		}
		// The grid is repositioned even when no item list came back.
		m_item_grid.repositionNow = true;
	}
	
	private void Start()
	{
		this.sc.Initialize( TrackDefinitionManager.Instance.getSize() + 1 );
		foreach( UIScrollViewEx.GridContents gc in this.sc.m_LinkedListContents )
		{
			gc.trans.GetComponent<mapdetail>().refreshDetail( gc.index );
		}
		
		change_match_track();
	}
	
	private void Update()
	{}
}
