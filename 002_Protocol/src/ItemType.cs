/// <summary>
/// Ranges of item_type: the summoned drivers run from the attacker type (3) to the supporter
/// type (5).
/// </summary>
public enum ItemType
{
	SPECIAL_SUMON_ATTACKER = 3,
	SPECIAL_SUMON_SUPPORTER = 5
};
