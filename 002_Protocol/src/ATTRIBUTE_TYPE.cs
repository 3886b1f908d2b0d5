/// <summary>
/// The attribute an item leans to, as Item.attri_desc holds it.
/// </summary>
public enum ATTRIBUTE_TYPE
{
	SPEED_ATTRIBUTE = 0,
	ATTACK_ATTRIBUTE,
	DEFENCE_ATTRIBUTE,
	BALANCE_ATTRIBUTE
};
