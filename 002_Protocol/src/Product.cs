/// <summary>
/// A product as the platform store describes it: its id (the billing code), and its price as
/// the store shows it and in the store's locale.
/// </summary>
public class Product
{
	public string ID = string.Empty;
	public string PriceString = string.Empty;
	public string PriceLocale = string.Empty;
}
