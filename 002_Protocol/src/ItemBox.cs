using UnityEngine;

/// <summary>
/// An item box on the track. The kart that drives through it gets an item drawn for its rank
/// (GameItemManager); the box is empty (Item is NONE) until it comes back RESPAWN_TIME later.
/// </summary>
public class ItemBox : MonoBehaviour
{
	public const float RESPAWN_TIME = 3f;

	private float respawn_ = -1f;

	public GameItem Item
	{
		get { return respawn_ < 0f ? GameItem.ITEM_QUESTION : GameItem.NONE; }
	}

	void Update()
	{
		if (respawn_ >= 0f && Time.time >= respawn_)
		{
			respawn_ = -1f;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (Item == GameItem.NONE)
		{
			return;
		}
		KartBasicController kart = other.GetComponent<KartBasicController>();
		if (kart == null || KartManager.Instance.goCourse_ == null)
		{
			return;
		}
		respawn_ = Time.time + RESPAWN_TIME;
		GameItem item = GameItemManager.Instance.GenerateItem(kart.kartIndex_);
		if (item != GameItem.NONE)
		{
			kart.ObtainItem(item, 1);
		}
	}
}
