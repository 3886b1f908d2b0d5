using System.Collections.Generic;

/// <summary>
/// One row of the item config: karts, parts, drivers, cards and race items, with the values
/// their level, rank and attribute points build on. ItemManager holds them by idx.
/// </summary>
public class Item
{
	/// <summary>
	/// item_type values of the chips of the old login reply.
	/// </summary>
	public static class ITEM_TYPE
	{
		public const byte CHIP_ENGINE = 16;
		public const byte CHIP_TYRE = 17;
		public const byte CHIP_KARTBODY = 18;
		public const byte CHIP_PARTS = 19;
		public const byte CHIP_HAND = 20;
		public const byte CHIP_HEALTH = 21;
	}

	/// <summary>
	/// attri_type values: 1 top speed, 2 N2O, 3 handling, 5 soul, 6 speed-up.
	/// </summary>
	public static class ItemAttriTypes
	{
		public const byte ItemAttri_SpeedUp = 6;
	}

	public int idx;
	public int serial_id;
	public byte item_type;
	public string item_name = string.Empty;
	public string item_desc = string.Empty;
	public string asset = string.Empty;
	public string model = string.Empty;
	public byte attri_type;
	public float attri_value;
	public byte attri_desc;
	public byte max_level;
	public float strengthen_value;
	public string level_model = string.Empty;
	public List<int> m_skillList = new List<int>();
	public byte max_skill_level;

	public byte m_Rank;
	public float m_Speed;
	public float m_SpeedBaseAdd;
	public float m_Attack;
	public float m_AttackBaseAdd;
	public float m_Defence;
	public float m_DefenceBaseAdd;
	public int attri_point_group;
	public int speed_increment_point;
	public int attack_increment_point;
	public int defense_increment_point;

	public int upgrade_lucci;
	public int upgrade_gem;
	public byte upgrade_success_probability;
	public int salePrice;
	public bool isCanUse;

	/// <summary>
	/// The letter of a rank number: 1 C, 2 B, 3 A, 4 S; anything else is empty.
	/// </summary>
	public static string RankToString(int rank)
	{
		switch ((KART_RANK)rank)
		{
			case KART_RANK.C: return "C";
			case KART_RANK.B: return "B";
			case KART_RANK.A: return "A";
			case KART_RANK.S: return "S";
		}
		return string.Empty;
	}
}
