/*
 * Saves the outcome of a mission race. WriteTo sends the track, mode, clear flag, ranking,
 * character, kart, record time and a list of item type and id pairs after the base data. ReadFrom
 * reads back a single int response code.
 */
using SelriRex;
using System.IO;
using System.Text;
using System.Collections.Generic;


public class MissionDataSave2Packet : RushPacket
{
	#region Property
	
	public int Response;

	public short Track;
    public byte GameMode;
    public byte MissionCleared;
    public byte Ranking;
    public short Kart;
    public short Character;
    public int Record;

	public short ItemCount;
	/// <summary>
	/// The constructor does not create these lists, so the caller must assign both before WriteTo.
	/// </summary>
	public List<short> ItemType;
	public List<short> ItemID;



	#endregion Property

	#region Constructors

	public MissionDataSave2Packet()
	{
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		
		Response = reader.ReadInt32();

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	

    public override string ToString()
	{
		StringBuilder builder = new StringBuilder();

		builder.Append(string.Format("<SingleCompensationPacket>"));
		
		return builder.ToString();
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		
		writer.Write(Track);
		writer.Write(GameMode);
		writer.Write(MissionCleared);
        writer.Write(Ranking);
		// The wire order is fixed by these writes, not by field order: Character goes out before
		// Kart.
		writer.Write(Character);
		writer.Write(Kart);

		writer.Write(Record);

		writer.Write(ItemCount);

		// The loop is bounded by ItemCount, not by the list sizes, so both lists need at least
		// ItemCount entries. With ItemCount 2, the writes are type0, id0, type1, id1.
		for (int i = 0; i < ItemCount; i++) 
        {
			writer.Write (ItemType[i]);
			writer.Write (ItemID[i]);
		}

		WriteLogToFile.Instance.SendMessage(this);
	}

	#endregion Methods
}
