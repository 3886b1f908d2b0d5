/*
 * Builds request 3332, which reports the outcome of a diamond purchase: a status int followed by
 * four strings for product, item index, order id and error message.
 */
using Protocol;
using SelriRex;

public class BuyDiamondRequest : AbstrGameRequest
{
	int isSuccess = 0;
	string productId = string.Empty;
	string itemidx = string.Empty;
	string orderId = string.Empty;
	string errorMsg = string.Empty;

	public BuyDiamondRequest() : base( 3332 ) {}

	/// <summary>
	/// The write order is the payload layout: the int status first, then the four strings in this
	/// sequence, each through WriteString16.
	/// </summary>
	override protected void WriteToEntity(DataStreamWriter writer)
	{
		writer.Write( isSuccess );
		writer.WriteString16( productId );
		writer.WriteString16( itemidx );
		writer.WriteString16( orderId );
		writer.WriteString16( errorMsg );
	}

	#region Get/Set
	public int IsSuccess
	{
		get { return isSuccess; }
		set { isSuccess = value; }
	}

	public string ProductId
	{
		get { return productId; }
		set { productId = value; }
	}

	public string Itemidx
	{
		get { return itemidx; }
		set { itemidx = value; }
	}

	public string OrderId
	{
		get { return orderId; }
		set { orderId = value; }
	}

	public string ErrorMsg
	{
		get { return errorMsg; }
		set { errorMsg = value; }
	}
	#endregion
}
