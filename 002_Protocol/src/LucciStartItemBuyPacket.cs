/*
 * Buys a list of starting items in one request. WriteTo sends a short count followed by one int
 * per id. ReadFrom reads a response code and the player's Lucci and silver after the base data,
 * and keeps them on the packet.
 */
using SelriRex;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Core;

public class LucciStartItemBuyPacket : RushPacket
{
	#region Property

	public int response;
	public int lucci;
	public int silver;

	public List<int> itemIdLst;
	public short count;
	#endregion Property

	#region Constructors

	public LucciStartItemBuyPacket()
	{
		itemIdLst = new List<int> ();
	}

	/// <summary>
	/// The caller's list replaces the one created on the line before. Later changes to that list
	/// change what WriteTo sends, and a null list makes WriteTo throw on Count.
	/// </summary>
	public LucciStartItemBuyPacket(List<int> ProductIDLst)
	{
		itemIdLst = new List<int> ();
		this.itemIdLst = ProductIDLst;
	}

	#endregion Constructors

	#region Methods + RushPacket
	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);

		response  = reader.ReadInt32 ();  

		lucci = reader.ReadInt32();						
		silver = reader.ReadInt32();

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

    public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append(string.Format("<LucciStartItemBuyPacket>"));
		
		return builder.ToString();
	}

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);

		// The count is cast to short, so a list longer than 32767 entries would wrap. For example,
		// three ids write the short 3 and then three ints.
		count = (short)itemIdLst.Count;

		writer.Write(count);
		for (int i = 0; i < itemIdLst.Count; i++) 
        {
			writer.Write (itemIdLst[i]);
		}

        WriteLogToFile.Instance.SendMessage(this);
    }

	#endregion Methods
}
