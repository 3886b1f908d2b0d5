/// <summary>
/// Why a shop item cannot be bought yet (or NONE): not enough gold or silver, level too low,
/// parts or cards missing, or already bought.
/// </summary>
public enum LIMIT_TYPE
{
	NONE = 0,
	GOLD,
	SILVER,
	LEVEL,
	PART,
	CARD,
	HASBUY
};
