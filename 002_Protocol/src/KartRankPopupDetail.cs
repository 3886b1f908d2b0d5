/*
 * Fills one reward slot with gem, coin and item counts, an item icon taken from one of several
 * atlases, a grade frame and the rank range text. Init asks GetItemAtlas for the atlas and icon
 * name that match the reward type and item, and shows the quan object when that lookup sets
 * needTicket.
 */
using UnityEngine;

public class KartRankPopupDetail : MonoBehaviour
{
	public UISprite reward;

	public UILabel diamond;

	public UILabel money;

	public UILabel labelcount;

	public GameObject quan;

	public UISprite itemback;

	public UISprite carAtlas;

	public UISprite partAtlas;

	public UISprite itemAtlas;

	public UISprite moneyAtlas;

	public UISprite headAtlas;

	public UISprite quanAtlas;

	public UILabel labellevel;

	/// <summary>
	/// Types 1, 2 and 3 use the money atlas with fixed icons. Type 4 picks the head or car atlas by
	/// the item's own type, type 6 picks the item, car or part atlas, and type 8 uses quanAtlas.
	/// Other item types still set the icon name but keep a null atlas. Unknown reward types or
	/// unknown items return null and leave iconName as given. needTicket is set only for type 6
	/// with item type 18.
	/// </summary>
	public UIAtlas GetItemAtlas(int type, int itemId, ref string iconName, ref bool needTicket)
	{
		needTicket = false;
		UIAtlas uIAtlas = null;
		if (type == 1 || type == 3 || type == 2)
		{
			uIAtlas = this.moneyAtlas.atlas;
			if (type == 1)
			{
				iconName = "qian";
			}
			else if (type == 3)
			{
				iconName = "zhuans";
			}
			else if (type == 2)
			{
				iconName = "xin";
			}
		}
		else if (type == 4)
		{
			Item itemById = ItemManager.Instance.GetItemById(itemId);
			if (itemById == null)
			{
				return uIAtlas;
			}
			int item_type = itemById.item_type;
			if (item_type == 3 || item_type == 4)
			{
				uIAtlas = this.headAtlas.atlas;
			}
			else if (item_type == 1)
			{
				uIAtlas = this.carAtlas.atlas;
			}
			iconName = itemById.asset;
		}
		else if (type == 6)
		{
			Item itemById = ItemManager.Instance.GetItemById(itemId);
			if (itemById == null)
			{
				return uIAtlas;
			}
			switch (itemById.item_type)
			{
			case 6:
				uIAtlas = this.itemAtlas.atlas;
				break;
			case 18:
				needTicket = true;
				uIAtlas = this.carAtlas.atlas;
				break;
			case 22:
				uIAtlas = this.partAtlas.atlas;
				break;
			case 23:
				uIAtlas = this.itemAtlas.atlas;
				break;
			}
			iconName = itemById.asset;
		}
		else if (type == 8)
		{
			uIAtlas = this.quanAtlas.atlas;
			iconName = "new quan";
		}
		return uIAtlas;
	}

	/// <summary>
	/// Idx 0 means no item, so the icon is hidden and the grade frame is left untouched. Otherwise
	/// the icon is shown even if the atlas lookup returned null, and the frame is set only when the
	/// item exists.
	/// </summary>
	public void Init(int diamondNum, int moneyNum, int type, int idx, string showlevel, int count)
	{
		this.diamond.text = diamondNum.ToString();
		this.money.text = moneyNum.ToString();
		this.labelcount.text = count.ToString();
		if (idx != 0)
		{
			Item itemById = ItemManager.Instance.GetItemById(idx);
			string empty = string.Empty;
			bool flag = false;
            this.reward.atlas = this.GetItemAtlas(type, idx, ref empty, ref flag);
			this.reward.spriteName = empty;
			this.quan.SetActive(flag);
			this.reward.gameObject.SetActive(true);
			if (itemById != null)
			{
				this.SetRank((KART_RANK)itemById.m_Rank, ref this.itemback);
			}
		}
		else
		{
			this.reward.gameObject.SetActive(false);
		}
		this.labellevel.text = showlevel;
	}

	/// <summary>
	/// Uses letter frames for the four grades; any other value leaves the sprite unchanged.
	/// </summary>
	private void SetRank(KART_RANK rank, ref UISprite sprite)
	{
		switch (rank)
		{
		case KART_RANK.C:
			sprite.spriteName = "C";
			return;
		case KART_RANK.B:
			sprite.spriteName = "B";
			return;
		case KART_RANK.A:
			sprite.spriteName = "A";
			return;
		case KART_RANK.S:
			sprite.spriteName = "S";
			return;
		default:
			return;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

}
