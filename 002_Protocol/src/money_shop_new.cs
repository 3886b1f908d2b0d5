using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The content of the money shop window (money_shop_center is its frame): one card
/// (money_shop_data) per oil/money offer of UserBuyManager, in view
/// order, on a strip that scrolls to the oil, gold or gem offers (MONEY_SHOP_TYPE is the strip's
/// x); the player's money, diamonds and oil above it, and how many money and oil buys the day
/// allows and has seen.
/// </summary>
public class money_shop_new : MonoBehaviour
{
	public UIScrollView scrollview;
	public UILabel moneycnt;
	public UILabel diamondcnt;
	public UILabel oilcnt;
	public money_shop_data cardTemplate;

	// Daily limits (0: none) and the buys made since the window opened.
	public int buyMoneyLimit;
	public int buyOilLimit;
	public int currentBuyMoney;
	public int currentBuyOil;

	private List<money_shop_data> cards_ = new List<money_shop_data>();

	void Awake()
	{
		Core.EventSystem.selectMoneyShopType += MoveTo;
		Core.EventSystem.RefreshMoneyShop += OnBuy;
	}

	void OnDestroy()
	{
		Core.EventSystem.selectMoneyShopType -= MoveTo;
		Core.EventSystem.RefreshMoneyShop -= OnBuy;
	}

	void OnEnable()
	{
		moneycnt.text = KartOptions.Instance.Lucci.ToString();
		diamondcnt.text = KartOptions.Instance.Silver.ToString();
		oilcnt.text = KartOptions.Instance.CurrnetOil.ToString();
		if (cards_.Count > 0)
		{
			return;
		}
		buyMoneyLimit = 0;
		buyOilLimit = 0;
		foreach (ConfigPacket.rdb_conf_oil_money offer in UserBuyManager.Instance.GetItemsAll())
		{
			money_shop_data card = (Instantiate(cardTemplate.gameObject) as GameObject).GetComponent<money_shop_data>();
			card.transform.parent = cardTemplate.transform.parent;
			card.gameObject.SetActive(true);
			card.Init(offer, this);
			cards_.Add(card);
			if ((CARD_TYPE)offer.item_type == CARD_TYPE.MONEY)
			{
				buyMoneyLimit = Mathf.Max(buyMoneyLimit, offer.daily_count_limit);
			}
			else if ((CARD_TYPE)offer.item_type == CARD_TYPE.OIL)
			{
				buyOilLimit = Mathf.Max(buyOilLimit, offer.daily_count_limit);
			}
		}
		cardTemplate.gameObject.SetActive(false);
	}

	/// <summary>
	/// Counts a buy of an offer towards its kind's daily limit.
	/// </summary>
	private void OnBuy(int itemId, int limit)
	{
		ConfigPacket.rdb_conf_oil_money offer = UserBuyManager.Instance.GetItemById(itemId);
		if (offer == null)
		{
			return;
		}
		if ((CARD_TYPE)offer.item_type == CARD_TYPE.MONEY)
		{
			currentBuyMoney++;
		}
		else if ((CARD_TYPE)offer.item_type == CARD_TYPE.OIL)
		{
			currentBuyOil++;
		}
	}

	private void MoveTo(MONEY_SHOP_TYPE type)
	{
		Vector3 pos = scrollview.transform.localPosition;
		scrollview.transform.localPosition = new Vector3((float)type, pos.y, pos.z);
	}

	/// <summary>
	/// Money is bought with diamonds: the strip goes to the gem offers.
	/// </summary>
	public void MoveToDiamondNow()
	{
		MoveTo(MONEY_SHOP_TYPE.TYPE_GEM);
	}
}
