/*
 * Reads an attendance reward reply: a response code, up to seven item type and value pairs, the
 * event day, and the resulting RP and Lucci. The request carries only the base header.
 */
using System.IO;

public class RushAttendPacket : RushPacket
{
	public enum tagAttendType
	{
		AttendType_None = 0,
		AttendType_Luzzi = 1,
		AttendType_RP = 2,
		AttendType_Item = 3
	}

	public int Response;

	public short ItemCount;

	/// <summary>
	/// These fixed arrays cap how many pairs are kept. Only the first ItemCount slots are filled by
	/// a read.
	/// </summary>
	public short[] ItemType = new short[7];

	public int[] ItemValue = new int[7];

	public short EventDay;

	public int RP;

	public int Lucci;

	public RushAttendPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		short count = reader.ReadInt16();
		// Clamps the wire count to 0 through 7 for storage. With a count of 9, ItemCount becomes
		// 7, yet the loop still reads all nine pairs and keeps only the first seven, so EventDay
		// is read from the right place. A negative count reads no pairs.
		ItemCount = System.Math.Max((short)0, System.Math.Min(count, (short)ItemType.Length));
		for (int i = 0; i < count; i++)
		{
			short itemType = reader.ReadInt16();
			int itemValue = reader.ReadInt32();
			if (i < ItemCount)
			{
				ItemType[i] = itemType;
				ItemValue[i] = itemValue;
			}
		}
		EventDay = reader.ReadInt16();
		RP = reader.ReadInt32();
		Lucci = reader.ReadInt32();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<RushAttendPacket>");
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
