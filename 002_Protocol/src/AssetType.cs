/// <summary>
/// Kind of asset a definition, product or purchase is about.
/// </summary>
public enum AssetType
{
	ITEM = 0,
	SHOP,
	RACEITEM,
	CHARACTER,
	KART
};
