/// <summary>
/// Coarse item kind: kart parts (engine, body, tire) or characters.
/// </summary>
public enum ITEM_COMMON_TYPE
{
	NONE = 0,
	KARTPART,
	CHARACTER
};
