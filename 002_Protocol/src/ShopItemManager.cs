/*
 * Keeps an in-memory catalogue of shop products and answers price and affordability questions
 * about them. Products enter through AddShopItem, which keys them by product id and also files
 * each one into a per-category list or single limit slot, according to the type of the item it
 * sells. Getters hand out those lists, a merged role list, or the limit items. Prices for
 * compounding and strengthening come from game parameters by kart rank. Purchases are sent as
 * requests through KartPacketRequest, not applied here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ShopItemManager {
	private static ShopItemManager instance;
	private List<ShopItem>	m_EngineLst = new List<ShopItem>();
	private List<ShopItem>	m_BodyLst = new List<ShopItem>();
	private List<ShopItem>	m_TireLst = new List<ShopItem>();
	private List<ShopItem>	m_BoyLst = new List<ShopItem>();
	private List<ShopItem>	m_GirlLst = new List<ShopItem>();
	private List<ShopItem>	m_OtherLst = new List<ShopItem>();	
	private List<ShopItem> m_match_item = new List<ShopItem>();	
	private List<ShopItem> m_LucciTreasure_item = new List<ShopItem>();
	private List<ShopItem> m_Disposable_item =  new List<ShopItem>();

	private ShopItem m_CharLimit;
	private ShopItem m_BodyLimit;

	private ShopItem m_EngineLimit;
	private ShopItem m_TireLimit;

	
	private Dictionary<int, ShopItem> m_ShopItemDic = new Dictionary<int, ShopItem>();
	
	/// <summary>
	/// Product ids with no duplicates, because AddBuyId skips any id already present.
	/// </summary>
	public List<int> quickstart_Buy = new List<int>();
	
	public int buyId;
	
	public class SkillItem
	{
		public int id;
		public string name;
		public string icon;
		public string desc;
	}
	
	
	
	private Dictionary<int,SkillItem> m_SkillDic = new Dictionary<int, SkillItem>();

    public ShopItemManager() {
        
    }

	public void AddBuyId(int id)
	{
		foreach(int n in quickstart_Buy)
		{
			if(n==id)
				return;
		}
		
		quickstart_Buy.Add(id);
	}
	
	/// <summary>
	/// A product id seen before is ignored, so the first item registered under an id stays. Item
	/// types outside the switch are still stored in the dictionary but land in no list or slot.
	/// </summary>
	public void AddShopItem(ShopItem shopItem)
	{
		if(!this.m_ShopItemDic.ContainsKey(shopItem.productId))
		{
			this.m_ShopItemDic.Add(shopItem.productId, shopItem);
			
			switch((ITEM_TYPE)ItemManager.Instance.GetItemById(shopItem.itemId).item_type)
			{
			case ITEM_TYPE.ENGINE:this.m_EngineLst.Add(shopItem);break;
			case ITEM_TYPE.BODY:this.m_BodyLst.Add(shopItem);break;
			case ITEM_TYPE.TIRE:this.m_TireLst.Add(shopItem);break;
			case ITEM_TYPE.BOY:this.m_BoyLst.Add(shopItem);break;
			case ITEM_TYPE.GIRL:this.m_GirlLst.Add(shopItem);break;
			case ITEM_TYPE.OTHER:this.m_OtherLst.Add(shopItem);break;
			case ITEM_TYPE.MATCH_ITEM:this.m_match_item.Add(shopItem);break;
		    case ITEM_TYPE.LucciTreasure:this.m_LucciTreasure_item.Add(shopItem);break;
			
			// Limit types fill a single slot rather than a list, so a later limit item of the same
			// type replaces the earlier one.
			case ITEM_TYPE.CHAR_LIMIT:m_CharLimit = shopItem;break;
			case ITEM_TYPE.KART_LIMIT:m_BodyLimit = shopItem;break;
			
			
			case ITEM_TYPE.MATCH_DISPOSABLE_ITEM:this.m_Disposable_item.Add(shopItem);break;
			}
		}
	}
	
	
	public void BuyItem(int productId)
	{
		KartPacketRequest.RushLucciItemBuyRequest(productId);
	}
	
	/// <summary>
	/// Clearing the instance makes the next Instance access build a fresh, empty manager.
	/// </summary>
	public static void Destoryme() {
        instance = null;
    }
	
	public ShopItem GetCharLimitShopItem()
	{
		return m_CharLimit;
	}
	
	
	/// <summary>
	/// Cost is the base number times the rank's factor, e.g. a base of 10 and a B factor of 3 gives
	/// 30. A rank outside C to S leaves the factor at 0 and yields 0.
	/// </summary>
	public int GetGoldOfCompound(KART_RANK rank) {
        int num = 0;
        int param = GameParamManager.Instance.GetParam(CONFIG_PARAM.COMPOUND_BASE_NUMBER);
        switch (rank) {
            case KART_RANK.C:
                num = GameParamManager.Instance.GetParam(CONFIG_PARAM.COMPOUND_C_PARAM);
                break;

            case KART_RANK.B:
                num = GameParamManager.Instance.GetParam(CONFIG_PARAM.COMPOUND_B_PARAM);
                break;

            case KART_RANK.A:
                num = GameParamManager.Instance.GetParam(CONFIG_PARAM.COMPOUND_A_PARAM);
                break;

            case KART_RANK.S:
                num = GameParamManager.Instance.GetParam(CONFIG_PARAM.COMPOUND_S_PARAM);
                break;
        }
        return (param * num);
    }
	
	public Item GetItemByProductId(int id)
	{
		if(this.m_ShopItemDic.ContainsKey(id))
			return ItemManager.Instance.GetItemById(this.m_ShopItemDic[id].itemId);
		
		return null;
	}
	
	
	public ShopItem GetKartLimitShopItem()
	{
		return m_BodyLimit;
	}
	
	
	public List<ShopItem> GetKartShopItems()
	{
		return this.m_BodyLst;
	}
	

	/// <summary>
	/// Only the six kart and role lists are compared; the match, treasure and disposable lists are
	/// left out.
	/// </summary>
	public int GetMaxListCount() {
        int[] values = new int[] { this.m_BodyLst.Count, this.m_EngineLst.Count, this.m_TireLst.Count, this.m_GirlLst.Count, this.m_OtherLst.Count, this.m_BoyLst.Count };
        return Mathf.Max(values);
    }

	public int GetPriceOfStrength(int level, KART_RANK rank)
    {
        switch (rank) {
            case KART_RANK.A:
                return GameParamManager.Instance.GetParam(CONFIG_PARAM.STRENGTH_A_PARAM);

            case KART_RANK.B:
                return GameParamManager.Instance.GetParam(CONFIG_PARAM.STRENGTH_B_PARAM);

            case KART_RANK.C:
                return GameParamManager.Instance.GetParam(CONFIG_PARAM.STRENGTH_C_PARAM);

            case KART_RANK.S:
                return GameParamManager.Instance.GetParam(CONFIG_PARAM.STRENGTH_S_PARAM);
        }
        // Ranks outside A, B, C and S fall back to a price of 1.
        return 1;
    }
	
	/// <summary>
	/// Builds a new list on each call, ordered boy items, then girl, then other.
	/// </summary>
	public List<ShopItem> GetRoleShopItems()
	{
		List<ShopItem> list = new List<ShopItem>();

		foreach (ShopItem shopitem in this.m_BoyLst) {
			list.Add(shopitem);
		}

		foreach (ShopItem shopitem in this.m_GirlLst) {
			list.Add(shopitem);
		}

		foreach (ShopItem shopitem in this.m_OtherLst) {
			list.Add(shopitem);
		}

        return list;
	}
    
    /// <summary>
    /// Linear scan over every product. If several products sell the same item, whichever one the
    /// dictionary enumerates first is returned.
    /// </summary>
    public ShopItem GetShopItemByItemId(int item_id) 
    {
        foreach (KeyValuePair<int, ShopItem> pair in this.m_ShopItemDic) {
            if (item_id == pair.Value.itemId) {
                return pair.Value;
            }
        }
        return null;
    }
	
    /// <summary>
    /// Returns the stored lists themselves, so callers that change them change the catalogue. Types
    /// without a list, such as the limit types, give null.
    /// </summary>
    public List<ShopItem> GetShopItemsByType(ITEM_TYPE type)
	{
		switch(type)
		{
		case ITEM_TYPE.ENGINE:return m_EngineLst;
		case ITEM_TYPE.BODY:return m_BodyLst;
		case ITEM_TYPE.TIRE:return m_TireLst;
		case ITEM_TYPE.BOY:return m_BoyLst;
		case ITEM_TYPE.GIRL:return m_GirlLst;
		case ITEM_TYPE.OTHER:return m_OtherLst;
		case ITEM_TYPE.MATCH_ITEM:return m_match_item;
		case ITEM_TYPE.LucciTreasure:return m_LucciTreasure_item;
		case ITEM_TYPE.MATCH_DISPOSABLE_ITEM:return m_Disposable_item;
		}
		
		return null;
	}


	private void Init() {
        this.RegisteEvents();
    }


	/// <summary>
	/// Ownership is checked first, so a limited item the garage already holds reports HASBUY
	/// whatever the balance. Price type 2 is checked against Silver and type 3 against Lucci, which
	/// reports GOLD; any other price type counts as affordable.
	/// </summary>
	public LIMIT_TYPE isCanBuy(ShopItem item)
	{
        if (item.isLimited && GarageManager.Instance.HasItem(item.itemId)) {
            return LIMIT_TYPE.HASBUY;
        }
        if (item.priceType == 2) {
            if ((int)KartOptions.Instance.Silver < item.price)
            {
                return LIMIT_TYPE.SILVER;
            }
        }
        else if (item.priceType == 3) {
            if ((int)KartOptions.Instance.Lucci < item.price)
            {
                return LIMIT_TYPE.GOLD;
            }
        }
        return LIMIT_TYPE.NONE;
    }
	
	private void OnDestroy()
	{
		this.UnRegisteEvents();
	}
	
	private void RegisteEvents()
	{
	}
	
	public void RemoveBuyId(int id)
	{
		foreach(int n in quickstart_Buy)
		{
			if(n==id)
			{
				// Leaving the loop straight after Remove keeps the foreach from advancing over a
				// list it has just changed, which would throw.
				quickstart_Buy.Remove(id);
				break;
			}
		}
	}
	
	public void StrengthItem(long uniqueId)
	{
		KartPacketRequest.RushStrengthItemRequest(uniqueId);
	}
	
	private void UnRegisteEvents()
	{
	}
	
	/// <summary>
	/// Created lazily on first access, with Init run once before the instance is returned.
	/// </summary>
	public static ShopItemManager Instance
	{
		get
		{
			if(instance == null) {
                instance = new ShopItemManager();
                instance.Init();
            }
            return instance;
		}
	}
}
