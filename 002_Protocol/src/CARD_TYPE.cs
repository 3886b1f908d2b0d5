/// <summary>
/// What a money-shop card sells. The values follow the item_type of the oil/money offers
/// (ConfigPacket.eOilMoneyItemType: Silver is shown as diamonds, Lucci as money). GOLD asks for
/// the gold tab when a price in gold cannot be paid.
/// </summary>
public enum CARD_TYPE
{
	NONE = 0,
	DIAMOND,
	MONEY,
	OIL,
	RANK_GEM,
	GOLD
};
