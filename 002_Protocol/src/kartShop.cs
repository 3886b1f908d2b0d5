/*
 * Hosts a shop window with three tabs (common, VIP and ticket), each backed by a child object
 * whose Reset redraws it. Tab toggles and FirstShopUI only record nextShopType. Update applies
 * that value and calls Refresh when it differs from mCurShopType, and it also picks up tab
 * requests made through the static SHOPTYPE. OnEnable plays the opening scale tween, subscribes to
 * the refresh, bag and close events and wires the buttons; OnDisable removes those handlers.
 * RefreshBag rebuilds the garage and chip inventories from server data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Protocol;
using Log;

public class kartShop : MonoBehaviour
{
	public enum ShopType
	{
		EST_NONE	= 0,
		EST_COMMON 	= 1,
		EST_VIP 	= 2,
		EST_TICKET 	= 3,
	}
	public GameObject close;

	/// <summary>
	/// Set by other code to request a tab. Update consumes it and resets it to EST_NONE, so each
	/// request is applied once.
	/// </summary>
	public static ShopType SHOPTYPE = ShopType.EST_NONE;
	public UIButton commonShop;
	public UIButton vipShop;
	public UIButton ticketShop;
	
	public GameObject shopBuyComfirm;
	public GameObject kartShopCommon;
	public GameObject kartShopVip;
	public GameObject kartShopTicket;
	
	
	public TweenScale ts;
	
	//增加规则帮助说明按钮
	public GameObject btnRule;
	public GameObject RuleInstructionObj;
	public GameObject roleCloseBtn;

	[HideInInspector]
	public ShopType mCurShopType = ShopType.EST_COMMON;
	private ShopType nextShopType;
	
	private UIToggle ctoggle;
	private UIToggle vtoggle;
	private UIToggle ttoggle;
	
	/// <summary>
	/// Points the tween's X and Y scale from froma to toa: 0 to 1 opens the window, and 1 to 0
	/// closes it.
	/// </summary>
	private void changeTweenModel (float froma, float toa)
	{
		ts.Reset ();
		ts.PlayForward ();
		
		ts.from.x = froma;
		ts.from.y = froma;
		ts.to.x = toa;
		ts.to.y = toa;
	}

    private void closeMe()
    { 
        OnClose(null);
    }
	/// <summary>
	/// Closing runs through a coroutine so the shrink tween can start before the window is
	/// deactivated.
	/// </summary>
	public void OnClose(GameObject obj)
	{
		StartCoroutine (showCloseAni ());
	}
	
	/// <summary>
	/// Toggle handlers only record the wanted tab; the switch and redraw happen in Update.
	/// </summary>
	private void OnCommonShop()
	{
		nextShopType = ShopType.EST_COMMON;
	}
	
	//改成public方法，方便从obj上调用
	public void FirstShopUI()
	{
		nextShopType = ShopType.EST_VIP;
	}
	
	private void OnDisable()
	{
		Log.Logger.Error("KartShop<<OnDisable:"+Time.realtimeSinceStartup);
		UIEventListener listener = UIEventListener.Get(close);
		listener.onClick -= OnClose;
		UIEventListener lister2 = UIEventListener.Get(btnRule);
		lister2.onClick -= ruleOnClick;
		UIEventListener lister3 = UIEventListener.Get(roleCloseBtn);
		lister3.onClick -= ruleCloseOnClick;

        Core.EventSystem.RefreshShopToMyBag -= RefreshBag;
        Core.EventSystem.RefreshKartShop -= Refresh;
        Core.EventSystem.CloseKartShop -= closeMe;
        // When the main menu has loaded, closing the shop requests the current activity info from
        // the server.
        if (RushMainMenu.mainLoaded)
        {
            toRushCurSportInfo();
        }
    }
	
	private void OnEnable()
	{
		// Each enable opens on the common tab with the rules overlay hidden.
		changeTweenModel(0.0f, 1.0f);
		
		mCurShopType = ShopType.EST_COMMON;
		nextShopType = ShopType.EST_COMMON;

		RuleInstructionObj.SetActive (false);
		
		Core.EventSystem.RefreshShopToMyBag += RefreshBag;
        Core.EventSystem.RefreshKartShop += Refresh;
        Core.EventSystem.CloseKartShop += closeMe;
		
		UIEventListener listener = UIEventListener.Get(close);
		listener.onClick += OnClose;
		
		ctoggle = commonShop.gameObject.GetComponent<UIToggle>();
		ctoggle.onToggleClick += OnCommonShop;
		vtoggle = vipShop.gameObject.GetComponent<UIToggle>();
		vtoggle.onToggleClick += OnVipShop;
		ttoggle = ticketShop.gameObject.GetComponent<UIToggle>();
		ttoggle.onToggleClick += OnTicketShop;
		
		// Only the common shop child is null-checked; the VIP and ticket children must be
		// assigned.
		if(kartShopCommon != null)
		{
			kartShopCommon.GetComponent<KartShopCommon>().mParent = this;
		}
		kartShopVip.GetComponent<kartShopVip>().mParent = this;
		kartShopTicket.GetComponent<KartShopTicket>().mParent = this;
		
		// 规则帮助说明overlay
        UIEventListener listener2 = UIEventListener.Get(btnRule);
        listener2.onClick += ruleOnClick;
		
		UIEventListener listener3 = UIEventListener.Get(roleCloseBtn);
		listener3.onClick += ruleCloseOnClick;

		//这里排序下配表， 否则出现乱码(商城表<每种类型>已经排序了)
		KartMallConfig.Instance.SortMall ();
		Refresh();
	}
	
	private void OnTicketShop()
	{
		nextShopType = ShopType.EST_TICKET;
	}
	
	private void OnVipShop()
	{
		nextShopType = ShopType.EST_VIP;
	}
	
	/// <summary>
	/// Redraws only the sub-shop for the current tab; EST_NONE matches no case and does nothing.
	/// </summary>
	public void Refresh()
	{
		switch(mCurShopType)
		{
		case ShopType.EST_COMMON:
			RefreshCommonShop ();
			break;
		case ShopType.EST_VIP:
			RefreshVipShop();
			break;
		case ShopType.EST_TICKET:
			RefreshTicketShop();
			break;
		}
	}	
	
	/// <summary>
	/// Rebuilds GarageManager.myItems from the server's item map and refills the chip counts from
	/// the item-count map. New entries are first built in a temporary dictionary, so the new-car
	/// check compares each incoming item against the garage contents before they are replaced. It
	/// ends by closing the loading indicator and the purchase confirmation and asking the garage
	/// detail view to refresh.
	/// </summary>
	private void RefreshBag(Dictionary<long,UserItem> userItem, Dictionary<int,UserItemCount> userItemCount)
	{
		Dictionary<long,UserItem> t = userItem;
		Dictionary<long, RushItemInfo> TempMyItems = new Dictionary<long, RushItemInfo>();

		//key = item_key
		foreach( long key in t.Keys )
		{
			RushItemInfo ii = new RushItemInfo();

			ii.iUniqueId		= t[key].GetKey();//userItem key
			ii.iItemId			= t[key].GetItemIdx();
			ii.iItemLvl			= t[key].GetItemLevel();
			ii.iItemExp			= t[key].GetItemExp();
			ii.iItemStarLevel	= t[key].GetItemStarLevel();
			ii.iItemPowerLevel	= t[key].GetItemPowerLevel();
			ii.iItemControlLevel= t[key].GetItemControlLevel();
			// check item num
			ii.iItemNum = 1;
			ii.iAttackPoint = t[key].GetAttackPoint();
			ii.iDefencePoint = t[key].GetDefensePoint();
			ii.iSpeedPoint = t[key].GetSpeedPoint();

			ii.iSkill1 = t[key].GetSkill1();
			ii.iSkill2 = t[key].GetSkill2();
			ii.iSkill3 = t[key].GetSkill3();
			byte uIsNew = t[key].GetIsNew();
			ii.bNew = uIsNew == 1;
			ii.maxSpeed = t[key].GetMaxSpeed();
			ii.acceleration = t[key].GetAcceleration();
			ii.boostChangeForce = t[key].GetBoostChangeForce();
			ii.defense = t[key].GetDefense();
			ii.flexibility = t[key].GetFlexibility();
			ii.isActive = t[key].GetIsActive() == 1;
			ii.iLife = t[key].GetLife();
			ii.iRemainTime = t[key].GetLefttime();

			// Add throws if two entries report the same GetKey value.
			TempMyItems.Add(ii.iUniqueId, ii);

			 // The flag starts true and is cleared by any existing garage item with an id outside
			 // 1001 to 1400 or with the same id as the incoming item. Example: if the garage holds
			 // 1005, an incoming 1010 keeps it true and sets haveNewCar; a garage entry with id
			 // 500 clears it.
			 bool IsNewFlag = true;
             foreach (RushItemInfo tempItem in GarageManager.Instance.myItems.Values)
             {
                 if (tempItem.iItemId < 1001 || tempItem.iItemId > 1400)
                 {
                     IsNewFlag = false;
                 }
                 else if (ii.iItemId == tempItem.iItemId)
                  {
                     IsNewFlag = false;
                  }
             }

             if (IsNewFlag)
             {
                 ItemManager.haveNewCar = true;
             }
		}
		// Replaced wholesale, so items missing from this update leave the garage.
		GarageManager.Instance.myItems.Clear();
		
		foreach (long key in TempMyItems.Keys)
		{
			GarageManager.Instance.myItems.Add(key, TempMyItems[key]);
		}

		// Chip counts are rebuilt from scratch, and ids with no item definition are skipped.
		ChipsManager.Instance.myDecomposeItems.Clear();
		Dictionary<int,UserItemCount> tempUserItemCount = userItemCount;
		foreach (int key in tempUserItemCount.Keys)
		{
			int user_item_id = tempUserItemCount[key].GetKey();
			int item_count = tempUserItemCount[key].GetItemCount();
			Item tItem = ItemManager.Instance.GetItemById(user_item_id);
			if (tItem != null)
			{
				if (tItem.item_type == 18)
				{
					
					ChipsManager.Instance.AddItemById(user_item_id, item_count);
				}
				else if (tItem.item_type == 20)
				{
					ChipsManager.Instance.AddItemById(user_item_id, item_count);
				}
				else if (tItem.item_type == 22)
				{
					ChipsManager.Instance.AddItemById(user_item_id, item_count);
				}
				else if (tItem.item_type == 19)
				{
					// This type is not added to ChipsManager. Its count overwrites
					// KartOptions.PartsCommon, so the last such entry wins.
					KartOptions.Instance.PartsCommon = item_count;
				}
				else if (tItem.item_type == 6)
				{
					ChipsManager.Instance.AddItemById(user_item_id, item_count);
				}
				else if (tItem.item_type == 23)
				{
					ChipsManager.Instance.AddItemById(user_item_id, item_count);
				}
			}
		}
		
		//ui close
		Core.EventSystem.RaiseNetLoadingHandle(false);
		shopBuyComfirm.SetActive (false);
		Core.EventSystem.RaiseRefreshGarageDetail();
	}
	
	public void RefreshCommonShop()
	{
		if(kartShopCommon != null)
		{
			kartShopCommon.GetComponent<KartShopCommon>().Reset ();
		}
	}
	
	public void RefreshTicketShop()
	{
		kartShopTicket.GetComponent<KartShopTicket>().Reset ();
	}
	
	public void RefreshVipShop()
	{
		kartShopVip.GetComponent<kartShopVip>().Reset ();
	}
	
	/// <summary>
	/// Hides the rules overlay only if it is showing; ruleOnClick mirrors this for opening.
	/// </summary>
	private void ruleCloseOnClick(GameObject go)
	{
		if (RuleInstructionObj.activeSelf)
		{
			RuleInstructionObj.SetActive (false);
		}
	}



	private void ruleOnClick(GameObject go)
	{
		if (!RuleInstructionObj.activeSelf)
		{
			RuleInstructionObj.SetActive (true);

		}
	}

	/// <summary>
	/// Starts the shrink tween and deactivates the window after half its duration, for example 0.2
	/// seconds for a 0.4-second tween, then hides the background mask.
	/// </summary>
	private IEnumerator showCloseAni()
	{
		changeTweenModel (1.0f, 0.0f);
		yield return new WaitForSeconds (ts.duration * 0.5f);

		this.gameObject.SetActive (false);
        Core.EventSystem.RaiseShowMask(false);
	}
	
	public void ShowConfirm(int uidx,KartMallConfig.MALL_TYPE type)
	{
		// The index and mall type are handed to the confirmation before it is activated.
		shopBuyComfirm.GetComponent<ShopBuyComfirm> ().SetCurIdx (uidx, type);
		shopBuyComfirm.SetActive (true);
	}


	
	// Use this for initialization
	void Start () 
	{
	}

    private void toRushCurSportInfo()
    {
        KartPacketRequest.RushActivityInfoRequest(KartOptions.Instance.CharID, KartOptions.Instance.sessionKey);
    }
	
	// Update is called once per frame
	void Update ()
	{
		// A pending tab request selects the matching toggle and becomes both the current and the
		// next tab. Because the two now match, the check below does not call Refresh for this
		// request in the same frame.
		if (kartShop.SHOPTYPE != ShopType.EST_NONE )
		{
			UIToggle tem= null;
			switch(kartShop.SHOPTYPE)
			{
			case ShopType.EST_COMMON:
				tem = ctoggle;
				break;
			case ShopType.EST_VIP:
				tem = vtoggle;
				break;
			case ShopType.EST_TICKET:
				tem = ttoggle;
				break;
			}
			
			tem.value = true;
			nextShopType = mCurShopType = kartShop.SHOPTYPE;
			kartShop.SHOPTYPE = ShopType.EST_NONE;
		}
		
		// A tab chosen by a toggle since the last frame is applied here, with one redraw per
		// change.
		if(mCurShopType != nextShopType)
		{
			mCurShopType = nextShopType;
			Refresh();
		}
	}
}
