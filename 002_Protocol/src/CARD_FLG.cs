/// <summary>
/// Badge of a money-shop card, from the offer's event_type.
/// </summary>
public enum CARD_FLG
{
	NONE = 0,
	HOT_SALE,
	CHEAP_BUY
};
