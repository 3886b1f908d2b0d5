/*
 * Fills one inventory cell from a DecomposeItemInfo: it looks up the item definition, sets the
 * icon and count text, lights a single quality frame, and shows the coupon marker for type 18.
 */
using UnityEngine;

public class BagItem : MonoBehaviour
{
	public UISprite icon;

	public GameObject[] quality;

	public GameObject isnew;

	public GameObject select;

	public UILabel count;

	public GameObject juan;

	public UISprite frameIcon;

	public UILabel labelname;

	public Item item;

	public DecomposeItemInfo info;

	public void init(DecomposeItemInfo info_, bool showCount = true)
	{
		info = info_;
		item = ItemManager.Instance.GetItemById(info.iItemId);
		icon.spriteName = item.asset;
		isnew.SetActive(false);
		count.text = info.iCount + string.Empty;
		if (showCount)
		{
			count.gameObject.SetActive(true);
		}
		else
		{
			count.gameObject.SetActive(false);
		}
		for (int i = 0; i < quality.Length; i++)
		{
			quality[i].SetActive(false);
		}
		// Ranks 1, 3 and 4 pick frames 0, 2 and 3; any other rank, 2 included, uses frame 1.
		switch (item.m_Rank)
		{
		case 1:
			quality[0].SetActive(true);
			break;
		case 3:
			quality[2].SetActive(true);
			break;
		case 4:
			quality[3].SetActive(true);
			break;
		default:
			quality[1].SetActive(true);
			break;
		}
		if (item.item_type == 18)
		{
			juan.SetActive(true);
		}
		else
		{
			juan.SetActive(false);
		}
	}
}
