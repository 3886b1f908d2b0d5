/*
 * Holds one store product's data. The full constructor sets every property except ForSale,
 * PriceLocal and storeID, which keep their defaults (false, null and the enum's zero value) until
 * set directly. The price is kept as a string.
 */
using UnityEngine;

public class RushProduct
{
	public RushProduct()
	{
	}

  /// <summary>
  /// Each argument fills the property of the same name, with Billingcode_ going to BillingCode; the
  /// argument order differs from the property order below.
  /// </summary>
  public RushProduct(AssetType assetType_, int Id_, int ProductId_, string Asset_, RushItemUseType ItemType_, int Cnt_, int Period_, RushCurrencyType Currency_, string Price_, string Billingcode_ , int Display_)
	{
      assetType = assetType_;
		Id = Id_;
		ProductId = ProductId_;
		Asset = Asset_;
		ItemType = ItemType_;
		Cnt = Cnt_;
		Period = Period_;
		Currency = Currency_;
		Price = Price_;
        BillingCode = Billingcode_;
        Display = Display_;
	}

	public string Asset { get; set; }

    public AssetType assetType { get; set; }
	public string BillingCode { get; set; }

    public int Cnt { get; set; }

	public RushCurrencyType Currency { get; set; }

    public int Display { get; set; }

	public bool ForSale { get; set; }

	public int Id { get; set; }

	public RushItemUseType ItemType { get; set; }

	public int Period { get; set; }

	public string Price { get; set; }

    public string PriceLocal { get; set; }
	public int ProductId { get; set; }

    public StoredType storeID { get; set; }
}
