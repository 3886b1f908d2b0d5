/*
 * Sends a store purchase for server verification and reads back what was granted. WriteTo picks
 * the receipt layout by iOSUtil.STORE_TYPE, then appends ProductID as an int and BuyingTime as raw
 * bytes. ReadFrom reads an int response and, only on Const.SUCCESS, the purchase id, product id,
 * asset type and asset id. Receipt and BuyingTime must be set before WriteTo.
 */
using System.Text;
using System.IO;

public class PurchaseItemPacket : RushPacket
{
    public int Response;
    public string Receipt;
    public int ProductID, PurchaseID, product_id;
    public string BuyingTime;
    public int asset_type;
    public int asset_id;

    public PurchaseItemPacket()
    {
        
        
		
    }
	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		this.Response = reader.ReadInt32();

        if (this.Response == (int)Const.SUCCESS)
        {            
            PurchaseID = reader.ReadInt32();
            product_id = reader.ReadInt32();            
            asset_type = reader.ReadInt32();
            asset_id = reader.ReadInt32();
        }

        WriteLogToFile.Instance.ReceiveMessage(this);
	}
		
	public override string ToString () {
		return string.Format ("<PurchaseItemPacket>", 
			new object[] {
			
		});
	}
	
	public override void WriteTo(BinaryWriter writer)
	{
        base.WriteTo(writer);

        byte[] pBuffer = null;

        // STORE_OWN sends two length-prefixed strings: the literal "ios" and then the receipt.
        if (iOSUtil.STORE_TYPE == (int)SHOPPING_PLATFORM.STORE_OWN) 
        {
            string strTemp = "ios";
            writer.Write((short)strTemp.Length);

            pBuffer = Encoding.Default.GetBytes(strTemp.Trim());
            writer.Write(pBuffer, 0, strTemp.Length);

            writer.Write((short)Receipt.Length);

            pBuffer = Encoding.Default.GetBytes(Receipt.Trim());
            writer.Write(pBuffer, 0, Receipt.Length);
        }
        else if (iOSUtil.STORE_TYPE == (int)SHOPPING_PLATFORM.STORE_TSTORE ||
            iOSUtil.STORE_TYPE == (int)SHOPPING_PLATFORM.STORE_TSTORE_AMAZON)
        {
            char []delimiterChars = {'/'};
            // For the T store types, Receipt must hold two Base64 parts joined by '/'. The first
            // decodes to purchase data and the second to a signature, so a Receipt without '/' has
            // no receipt[1].
            string []receipt = Receipt.Split(delimiterChars);
            string signature = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(receipt[1]));
            string purchaseData = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(receipt[0]));
			
            // The signature goes first and the purchase data second, each with a short length
            // prefix.
            writer.Write((short)signature.Length);

            pBuffer = Encoding.Default.GetBytes(signature.Trim());
            writer.Write(pBuffer, 0, signature.Length);

            writer.Write((short)purchaseData.Length);

            pBuffer = Encoding.Default.GetBytes(purchaseData.Trim());
            writer.Write(pBuffer, 0, purchaseData.Length);
        }
        else
        {
            // Other stores send the same receipt twice, as two length-prefixed fields, keeping the
            // two-field layout of the branches above.
            writer.Write((short)Receipt.Length);

            pBuffer = Encoding.Default.GetBytes(Receipt.Trim());
            writer.Write(pBuffer, 0, Receipt.Length);

            writer.Write((short)Receipt.Length);

            pBuffer = Encoding.Default.GetBytes(Receipt.Trim());
            writer.Write(pBuffer, 0, Receipt.Length);
        }

        

        // Written for every store type, after the receipt fields.
        writer.Write(ProductID);
        
		// 구매일 (서버시간 gmt)
		pBuffer = Encoding.Default.GetBytes(BuyingTime.Trim());
        // BuyingTime has no length prefix and is the last field of the body.
        writer.Write(pBuffer, 0, BuyingTime.Length);

        WriteLogToFile.Instance.SendMessage(this);
	}
}
