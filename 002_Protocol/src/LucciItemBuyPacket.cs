/*
 * Buys one shop product with Lucci. WriteTo sends the product id after the base data. ReadFrom
 * reads a result code and, only on OK, the new currency totals and the stats of the bought item.
 * It then builds m_RushItem from the local shop catalogue entry for that product.
 */
using SelriRex;
using System.IO;
using System.Text;


public class LucciItemBuyPacket : RushPacket
{
	#region Property
	
	public RushPacket.Result result;
	
	public int productID;

	public long UniqueId;

	public RushItemInfo m_RushItem;

	#endregion Property

	#region Constructors

	public LucciItemBuyPacket()
	{
	}

	/// <summary>
	/// The product id given here is the only payload WriteTo adds.
	/// </summary>
	public LucciItemBuyPacket(int ProductID)
	{
		productID = ProductID;
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);

		// Only an OK result carries a payload. On any other code nothing more is read, and
		// m_RushItem keeps whatever it held before, which is null on a new packet.
		result = (RushPacket.Result)reader.ReadInt32();
		if (result == RushPacket.Result.OK)
		{
			productID = reader.ReadInt32();
			// Silver, Lucci and reputation are written into the shared KartOptions totals, not
			// kept on the packet.
			KartOptions.Instance.Silver = reader.ReadInt32();
			KartOptions.Instance.Lucci = reader.ReadInt32();
			KartOptions.Instance.Reputation = reader.ReadInt32();
			UniqueId = reader.ReadInt64();	
			int iAttackPoint = reader.ReadInt32();
			int iDefencePoint = reader.ReadInt32();
			int iSpeedPoint = reader.ReadInt32();
			int iSkill1 = reader.ReadInt32();
			int iSkill2 = reader.ReadInt32();
			int iSkill3 = reader.ReadInt32();
			byte bNew = reader.ReadByte();
			// Every payload field up to bNew has already been read at this point, so the stream is
			// fully consumed whether or not the catalogue knows the product.
			Item itemInfo = ShopItemManager.Instance.GetItemByProductId(productID);
			
			// When the product id has no catalogue entry, m_RushItem is not built.
			if (null!=itemInfo)
			{
				m_RushItem = new RushItemInfo ();
				m_RushItem.iUniqueId = UniqueId;
				m_RushItem.iItemId = itemInfo.idx;
				// A freshly bought item always starts at level 1 with a count of 1; the server
				// does not send these two values.
				m_RushItem.iItemLvl = 1;
				m_RushItem.iItemNum = 1;
				m_RushItem.iSpeedPoint = iSpeedPoint;
				m_RushItem.iAttackPoint = iAttackPoint;
				m_RushItem.iDefencePoint = iDefencePoint;
				m_RushItem.iSkill1 = iSkill1;
				m_RushItem.iSkill2 = iSkill2;
				m_RushItem.iSkill3 = iSkill3;
				// Only a byte of exactly 1 marks the item as new; 0, 2 or any other value gives
				// false.
				m_RushItem.bNew = bNew == 1;

			}



		}

		WriteLogToFile.Instance.ReceiveMessage(this);

	}

	

    public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append(string.Format("<LucciItemBuyPacket>"));
		
		return builder.ToString();
	}

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);

		writer.Write(productID);

        WriteLogToFile.Instance.SendMessage(this);
    }

	#endregion Methods
}
