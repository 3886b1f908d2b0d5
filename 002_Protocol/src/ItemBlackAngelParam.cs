/*
 * Carries the index of the kart using the angel item and serializes it as a single byte in both
 * stream formats.
 */
using System.IO;
using System.Collections.Generic;	// List使用
using SelriRex;	// DataStreamReader, Writer

public class ItemBlackAngelParam : ItemParam
{
	public int iFrom;

	public ItemBlackAngelParam() {}
	public ItemBlackAngelParam(int src)
	{
		iFrom = src;
	}
	public override void ReadFrom(BinaryReader reader)
	{
		iFrom = reader.ReadByte();
	}
	public override string ToString()
	{
		return iFrom.ToString() + "<--ItemBlackAngelParam";
	}
	public override void WriteTo(BinaryWriter writer)
	{
		// The unchecked cast keeps only the low 8 bits, so indices must stay within 0 to 255; 300
		// would be read back as 44.
		writer.Write((byte)iFrom);
	}


	public override void ReadFrom(DataStreamReader reader)
	{
		iFrom = reader.ReadByte();
	}
	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)iFrom);
	}
}
