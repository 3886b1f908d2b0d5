/// <summary>
/// A plain data record for one store product: price, display order, a sale flag, and display
/// markers that default to false. ToString prints the main fields, one per line.
/// </summary>
public class ShopItem
{
	public int productId;
	public byte platFormId;
	public int itemId;
	public byte priceType;
	public int price;
	public int viewOrer;//界面显示顺序
	public bool onSale;//这个决定商品是否可以购买


	//下面是构造字段
	public bool isDiscount = false;
	public bool isNew = false;
	public bool isHot = false;
	public bool isActive = false;
	public bool isShow = false;
	public bool isLimited = false;


	public override string ToString ()
	{
		return string.Format ("productid : {0} \n price : {1}\n priceType : {2}\n itemid : {3}\n storeid : {4}\n vieworder : {5}\n onsale : {6}\n", 
		                      productId, price, priceType, itemId, platFormId, viewOrer, onSale);
	}
}
