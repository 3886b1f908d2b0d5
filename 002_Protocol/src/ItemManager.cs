using System.Collections.Generic;

/// <summary>
/// The item config by idx, and the values computed from it: an item's attribute at a level, its
/// speed, attack and defence with level and attribute points, the strengthen limits, and the
/// kart levels' experience. Filled from the config reply (ConfigPacket or the config tables).
/// </summary>
public class ItemManager
{
	private static ItemManager instance_;

	// Set when a kart or driver is added to the garage, cleared when its screen has shown it.
	public static bool haveNewCar = false;
	public static bool haveNewChar = false;

	// The N2O attribute lengthens the base sprint by its share: 0.2 makes 3 s into 3.6 s.
	private const float BASE_SPRINT_TIME = 3f;

	private Dictionary<int, Item> items_ = new Dictionary<int, Item>();
	private SortedDictionary<float, int> speedForce_ = new SortedDictionary<float, int>();
	private Dictionary<int, int> kartLevelExp_ = new Dictionary<int, int>();

	public static ItemManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new ItemManager();
			}
			return instance_;
		}
	}

	/// <summary>
	/// A later row with the same idx replaces the earlier one.
	/// </summary>
	public void AddItem(Item item)
	{
		items_[item.idx] = item;
	}

	/// <summary>
	/// Null for an idx the config does not have.
	/// </summary>
	public Item GetItemById(int idx)
	{
		Item item;
		items_.TryGetValue(idx, out item);
		return item;
	}

	public List<Item> GetItemsByType(ITEM_TYPE type)
	{
		List<Item> list = new List<Item>();
		foreach (Item item in items_.Values)
		{
			if (item.item_type == (byte)type)
			{
				list.Add(item);
			}
		}
		return list;
	}

	/// <summary>
	/// Drivers are item types 3 to 5.
	/// </summary>
	public bool IsCharacter(int idx)
	{
		Item item = GetItemById(idx);
		return item != null && item.item_type >= (byte)ITEM_TYPE.BOY && item.item_type <= (byte)ITEM_TYPE.OTHER;
	}

	/// <summary>
	/// Adds the driver's model to the assets a race must load.
	/// </summary>
	public void GetCharacterAssetList(int idx, ref List<string> assets)
	{
		Item item = GetItemById(idx);
		if (item != null && !string.IsNullOrEmpty(item.model))
		{
			assets.Add(item.model);
		}
	}

	#region 等级与属性
	public int MaxLevelOfItem(int idx)
	{
		Item item = GetItemById(idx);
		return item == null ? 0 : item.max_level;
	}

	/// <summary>
	/// The attribute at a level: attri_value at level 1, plus strengthen_value for each level
	/// above it.
	/// </summary>
	public float GetItemValueByLevel(int idx, int level)
	{
		Item item = GetItemById(idx);
		if (item == null)
		{
			return 0f;
		}
		return item.attri_value + item.strengthen_value * (level - 1);
	}

	/// <summary>
	/// LEVEL when the item is at its level cap, GOLD when the money does not cover the next
	/// strengthen, else NONE.
	/// </summary>
	public LIMIT_TYPE CheckStrenLimit(int idx, int level)
	{
		Item item = GetItemById(idx);
		if (item == null || level >= item.max_level)
		{
			return LIMIT_TYPE.LEVEL;
		}
		if ((int)KartOptions.Instance.Lucci < ShopItemManager.Instance.GetPriceOfStrength(level, (KART_RANK)item.m_Rank))
		{
			return LIMIT_TYPE.GOLD;
		}
		return LIMIT_TYPE.NONE;
	}

	public float GetMaxSpeedOfAllKart()
	{
		return MaxValueOfAttribute(1);
	}

	public float GetMaxN2OOfAllKart()
	{
		return MaxValueOfAttribute(2);
	}

	public float GetMaxHandleOfAllKart()
	{
		return MaxValueOfAttribute(3);
	}

	/// <summary>
	/// The highest value any item of this attri_type reaches at its level cap (1 when there is
	/// none, so the screens can divide by it).
	/// </summary>
	private float MaxValueOfAttribute(byte attriType)
	{
		float max = 0f;
		foreach (Item item in items_.Values)
		{
			if (item.attri_type == attriType)
			{
				float value = GetItemValueByLevel(item.idx, item.max_level);
				if (value > max)
				{
					max = value;
				}
			}
		}
		return max > 0f ? max : 1f;
	}

	/// <summary>
	/// Base value, plus the per-level gain for each level above 1, plus the gain of each
	/// attribute point put in it.
	/// </summary>
	public float TotalSpeed(int idx, int level, int point)
	{
		Item item = GetItemById(idx);
		return item == null ? 0f : item.m_Speed + item.m_SpeedBaseAdd * (level - 1) + item.speed_increment_point * point;
	}

	public float TotalAttack(int idx, int level, int point)
	{
		Item item = GetItemById(idx);
		return item == null ? 0f : item.m_Attack + item.m_AttackBaseAdd * (level - 1) + item.attack_increment_point * point;
	}

	public float TotalDefence(int idx, int level, int point)
	{
		Item item = GetItemById(idx);
		return item == null ? 0f : item.m_Defence + item.m_DefenceBaseAdd * (level - 1) + item.defense_increment_point * point;
	}

	/// <summary>
	/// The kart levels' experience: level to the experience needed to leave it.
	/// </summary>
	public void SetKartLevel(int level, int exp)
	{
		kartLevelExp_[level] = exp;
	}

	/// <summary>
	/// The experience a kart needs to leave this level; int.MaxValue past the table, so a kart at
	/// the top level does not level up.
	/// </summary>
	public int GetKartMaxExpByLevel(int level)
	{
		int exp;
		return kartLevelExp_.TryGetValue(level, out exp) ? exp : int.MaxValue;
	}
	#endregion

	#region 速度与推力
	/// <summary>
	/// The speed steps and the force each needs, as the config sends them.
	/// </summary>
	public void SetSpeedForce(Dictionary<float, int> speedForce)
	{
		speedForce_.Clear();
		foreach (KeyValuePair<float, int> pair in speedForce)
		{
			speedForce_[pair.Key] = pair.Value;
		}
	}

	/// <summary>
	/// The force of the highest step at or below speed; the lowest step's below all of them.
	/// </summary>
	public float GetForceBySpeed(float speed)
	{
		float force = 0f;
		bool first = true;
		foreach (KeyValuePair<float, int> pair in speedForce_)
		{
			if (first || pair.Key <= speed)
			{
				force = pair.Value;
				first = false;
			}
		}
		return force;
	}

	public float GetSprintTimeByN2O(float n2o)
	{
		return BASE_SPRINT_TIME * (1f + n2o);
	}
	#endregion
}
