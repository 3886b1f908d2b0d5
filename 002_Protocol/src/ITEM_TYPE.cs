/// <summary>
/// item_type of the item config. The numbers are those the screens also test directly: 0 engine,
/// 1 kart body, 2 tire, 3 to 5 characters, 6 one-race items, 18 kart cards, 19 parts,
/// 20 character cards, 22 lucci treasure boxes, 23 race items.
/// Vehicle and TypeA..TypeC name the same values when the item is a product that chips compose
/// into: a kart body, or one of the three character types.
/// </summary>
public enum ITEM_TYPE
{
	ENGINE = 0,
	BODY = 1,
	Vehicle = 1,
	TIRE = 2,
	BOY = 3,
	TypeA = 3,
	GIRL = 4,
	TypeB = 4,
	OTHER = 5,
	TypeC = 5,
	MATCH_DISPOSABLE_ITEM = 6,
	KartChips = 18,
	SystemChips = 19,
	CharChips = 20,
	LucciTreasure = 22,
	MATCH_ITEM = 23,
	// Shop entries that buy one more character or kart slot.
	CHAR_LIMIT = 24,
	KART_LIMIT = 25
};
