/*
 * Each time the object is enabled, fills the display slots with MATCH_ITEM shop items, showing
 * each one's price, icon and the owned chip count.
 */
using System.Collections.Generic;
using UnityEngine;

public class pvp_match_item : MonoBehaviour
{
	private List<GameObject> match_item = new List<GameObject>();

	public pvp_match_item_list[] match_item_list = new pvp_match_item_list[1];

	private void Awake()
	{
	}

	private void OnDisable()
	{
	}

	private void OnEnable()
	{
		show_match_item();
	}

	private void show_match_item()
	{
		List<ShopItem> shopItemsByType = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_ITEM);
		if (shopItemsByType != null)
		{
			int num = 0;
			foreach (ShopItem item in shopItemsByType)
			{
				// The loop stops once two items have been shown.
				if (num > 1)
				{
					break;
				}
				Item itemById = ItemManager.Instance.GetItemById(item.itemId);
				match_item_list[num].show(item.productId, item.priceType, item.price, itemById.item_name, itemById.asset, ChipsManager.Instance.getCountById(itemById.idx));
				num++;
			}
		}
	}
}
