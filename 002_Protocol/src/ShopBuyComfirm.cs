/*
 * Shows a purchase confirmation for one mall entry and sends the buy request. SetCurIdx must run
 * first: it stores the entry id and mall type and fills the name, description, icon and price from
 * the mall config. OK runs OnBuy, which checks the VIP level for VIP mall entries and then checks
 * funds by price type before sending the request. A shortfall opens a prompt instead.
 */
using Protocol;
using UnityEngine;
using Core;

public class ShopBuyComfirm : MonoBehaviour
{
	public UISprite item;

	public UILabel name;

	public UISprite frame;

	public UISprite ticket;

	public UILabel desc;

	public UISprite costIcon;

	public UILabel cost;

	public UISprite roleAtlas;

	public UISprite carAtlas;

	public UISprite giftAtlas;

	public GameObject ok;

	public GameObject close;

	/// <summary>
	/// Mall entry id set by SetCurIdx; together with mtype it keys every config lookup.
	/// </summary>
	private int muidx;

	private KartMallConfig.MALL_TYPE mtype;

	/// <summary>
	/// Price type 1 passes at once. Types 2, 3 and 5 compare Silver, Lucci and the exchange tickets
	/// with the price. A Silver or Lucci shortfall opens a prompt that offers the gem or gold shop;
	/// a ticket shortfall shows only a tip. Any other price type passes.
	/// </summary>
	private bool CheckMoney()
	{
		t_conf_mall mallById = KartMallConfig.Instance.GetMallById(muidx, mtype);
		if (mallById.GetPrice_type() == 1)
		{
			return true;
		}
		if (mallById.GetPrice_type() == 2)
		{
			if ((int)KartOptions.Instance.Silver < mallById.GetPrice_num())
			{
				string text = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_DIAMOND_LOTTO"));
				MessageBoxManager.Instance.ShowMessage(text, POPUP_MSG_TYPE.OKORCANCEL, 0f, delegate
				{
					RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
					Logic_Manager.Instance.showNetLoading(true);
					KartPacketRequest.RushGetShop();
				});
				return false;
			}
		}
		else if (mallById.GetPrice_type() == 3)
		{
			if ((int)KartOptions.Instance.Lucci < mallById.GetPrice_num())
			{
				string text2 = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_MONEY_LOTTO"));
				MessageBoxManager.Instance.ShowMessage(text2, POPUP_MSG_TYPE.OKORCANCEL, 0f, delegate
				{
					RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GOLD;
					Logic_Manager.Instance.showNetLoading(true);
					KartPacketRequest.RushGetShop();
				});
				return false;
			}
		}
		else if (mallById.GetPrice_type() == 5 && KartOptions.Instance.ExChangeTicket < mallById.GetPrice_num())
		{
			MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_TICKET"), POPUP_MSG_TYPE.Tip, 0f, null, null);
			return false;
		}
		return true;
	}

	/// <summary>
	/// Passes when the player's VIP level reaches the entry's requirement. Otherwise it shows the
	/// required level in a prompt whose confirm opens the gem shop.
	/// </summary>
	private bool CheckVip()
	{
		t_conf_mall mallById = KartMallConfig.Instance.GetMallById(muidx, mtype);
		if (KartOptions.Instance.VipLevel >= mallById.GetVip_level())
		{
			return true;
		}
		string text = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_VIP_LEVEL"), mallById.GetVip_level());
		MessageBoxManager.Instance.ShowMessage(text, POPUP_MSG_TYPE.OKORCANCEL, 0f, delegate
		{
			RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
			Logic_Manager.Instance.showNetLoading(true);
			KartPacketRequest.RushGetShop();
		});
		return false;
	}

	/// <summary>
	/// Maps icon types 1, 2 and 3 to the atlases of the role, car and gift template sprites; any
	/// other type gives null.
	/// </summary>
	private UIAtlas GetAtlas(int icontype)
	{
		if (icontype == 1)
		{
			return roleAtlas.atlas;
		}
		if (icontype == 2)
		{
			return carAtlas.atlas;
		}
		if (icontype == 3)
		{
			return giftAtlas.atlas;
		}
		return null;
	}

	private void OnBuy(GameObject obj)
	{
		// The VIP check runs only for VIP mall entries and comes before the money check, so at
		// most one prompt appears per click.
		if (mtype == KartMallConfig.MALL_TYPE.EMT_VIP && !CheckVip())
		{
			return;
		}
		if (CheckMoney())
		{
			EventSystem.RaiseNetLoadingHandle(true);
			KartPacketRequest.BuyItemRequest(muidx);
		}
	}

	public void OnClose(GameObject obj)
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Removes the handlers that Start added. Removal works because a new delegate for the same
	/// method and target compares equal.
	/// </summary>
	private void OnDestroy()
	{
		if (ok != null)
		{
			UIEventListener uIEventListener = UIEventListener.Get(ok);
			uIEventListener.onClick = (UIEventListener.VoidDelegate)System.Delegate.Remove(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnBuy));
		}
		UIEventListener uIEventListener2 = UIEventListener.Get(close);
		uIEventListener2.onClick = (UIEventListener.VoidDelegate)System.Delegate.Remove(uIEventListener2.onClick, new UIEventListener.VoidDelegate(OnClose));
	}

	public void SetCurIdx(int uidx, KartMallConfig.MALL_TYPE type)
	{
		muidx = uidx;
		t_conf_mall mallById = KartMallConfig.Instance.GetMallById(uidx, type);
		name.text = mallById.GetGoods_name();
		desc.text = mallById.GetGoods_desc();
		UIAtlas atlas = GetAtlas(mallById.GetIcon_type());
		item.atlas = atlas;
		item.spriteName = mallById.GetIcon();
		mtype = type;
		if (type == KartMallConfig.MALL_TYPE.EMT_TICKET)
		{
			ticket.gameObject.SetActive(true);
		}
		else
		{
			ticket.gameObject.SetActive(false);
		}
		// Price types with no case here keep whatever cost icon was set before.
		if (mallById.GetPrice_type() == 1)
		{
			costIcon.spriteName = "icon_rmb";
		}
		else if (mallById.GetPrice_type() == 2)
		{
			costIcon.spriteName = "zhuans";
		}
		else if (mallById.GetPrice_type() == 3)
		{
			costIcon.spriteName = "qian";
		}
		else if (mallById.GetPrice_type() == 5)
		{
			costIcon.spriteName = "new quan";
		}
		cost.text = mallById.GetPrice_num().ToString();
	}

	/// <summary>
	/// ok may be unset, so the buy handler is added only when it exists; OnDestroy checks the same
	/// way.
	/// </summary>
	private void Start()
	{
		UIEventListener uIEventListener = UIEventListener.Get(close);
		uIEventListener.onClick = (UIEventListener.VoidDelegate)System.Delegate.Combine(uIEventListener.onClick, new UIEventListener.VoidDelegate(OnClose));
		if (ok != null)
		{
			UIEventListener uIEventListener2 = UIEventListener.Get(ok);
			uIEventListener2.onClick = (UIEventListener.VoidDelegate)System.Delegate.Combine(uIEventListener2.onClick, new UIEventListener.VoidDelegate(OnBuy));
		}
	}

	private void Update()
	{
	}
}
