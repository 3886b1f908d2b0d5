/*
 * Shows one shop item in a slot: stores its product id and writes the owned count, price and icon
 * sprite into the bound widgets.
 */
using UnityEngine;

public class pvp_match_item_list : MonoBehaviour
{
	public UISprite item_icon;

	public UILabel item_number;

	public UILabel item_price;

	public UISprite price_icon;

	public int prudut_id;

	public void show(int product_id, byte price_icon, int price, string name, string icon, int count)
	{
		prudut_id = product_id;
		item_number.text = count.ToString();
		item_price.text = price.ToString();
		item_icon.spriteName = icon;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
