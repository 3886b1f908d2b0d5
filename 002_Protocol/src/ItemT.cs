/// <summary>
/// item_type values of the item config; 1 is a kart body.
/// </summary>
public enum ItemT
{
	KART = 1
};
