/// <summary>
/// Reward types of the achievement, mission and VIP tables: 1 money, 2 diamonds, 3 badges,
/// 4 an item (kart or character), 6 a counted item such as a card or ticket.
/// </summary>
public static class TYPE
{
	public const int ITEM_TYPE_MONEY = 1;
	public const int ITEM_TYPE_DIAMOND = 2;
	public const int ITEM_TYPE_BADGE = 3;
	public const int ITEM_TYPE_CAR = 4;
	public const int ITEM_TYPE_GARAGE = 6;
}
