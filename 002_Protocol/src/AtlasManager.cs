using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The icon of an item: the atlas its kind is drawn from (karts, driver heads, other items) and
/// the item's asset as the sprite name.
/// </summary>
public class AtlasManager
{
	private static AtlasManager instance_;

	private Dictionary<string, UIAtlas> atlases_ = new Dictionary<string, UIAtlas>();

	public static AtlasManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new AtlasManager();
			}
			return instance_;
		}
	}

	/// <summary>
	/// An unknown item leaves the sprite as it is.
	/// </summary>
	public void SetSprite(ref UISprite sprite, int itemId)
	{
		Item item = ItemManager.Instance.GetItemById(itemId);
		if (sprite == null || item == null)
		{
			return;
		}
		sprite.atlas = GetAtlas(AtlasName(item.item_type));
		sprite.spriteName = item.asset;
	}

	private static string AtlasName(byte itemType)
	{
		if (itemType == (byte)ITEM_TYPE.BODY || itemType == (byte)ITEM_TYPE.KartChips)
		{
			return "KartAtlas";
		}
		if (itemType >= (byte)ITEM_TYPE.BOY && itemType <= (byte)ITEM_TYPE.OTHER || itemType == (byte)ITEM_TYPE.CharChips)
		{
			return "HeadAtlas";
		}
		return "ItemAtlas";
	}

	private UIAtlas GetAtlas(string name)
	{
		UIAtlas atlas;
		if (!atlases_.TryGetValue(name, out atlas) || atlas == null)
		{
			atlas = Resources.Load("Atlas/" + name, typeof(UIAtlas)) as UIAtlas;
			atlases_[name] = atlas;
		}
		return atlas;
	}
}
