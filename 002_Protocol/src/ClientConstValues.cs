/// <summary>
/// Constants shared with the server.
/// </summary>
public static class ClientConstValues
{
	/// <summary>
	/// Where an item in a sweep result came from: merged from chips, or a shop gift.
	/// </summary>
	public enum BI_TYPE
	{
		TYPE_CHIP_MERGE = 1,
		TYPE_SHOP_GIFT = 2
	}
}
