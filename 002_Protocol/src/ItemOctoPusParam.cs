/*
 * Serializes an octopus use as source then target kart, one byte each, with matching
 * BinaryReader/Writer and DataStreamReader/Writer overloads. Each reader must consume exactly the
 * two bytes its writer emits.
 */
using System.IO;
using SelriRex;

/// <summary>
/// Source kart (iFrom) and target kart (iDest), one byte each.
/// </summary>
public class ItemOctoPusParam : ItemParam
{
	public int iFrom;
	public int iDest;

	public ItemOctoPusParam() {}
	public ItemOctoPusParam(int src, int dst)
	{
		iFrom = src;
		iDest = dst;
	}
	public override void ReadFrom(BinaryReader reader)
	{
		iFrom = reader.ReadByte();
		iDest = reader.ReadByte();
	}
	public override void WriteTo(BinaryWriter writer)
	{
		writer.Write((byte)iFrom);
		writer.Write((byte)iDest);
	}
	public override void ReadFrom(DataStreamReader reader)
	{
		iFrom = reader.ReadByte();
		iDest = reader.ReadByte();
	}
	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)iFrom);
		writer.Write((byte)iDest);
	}
	public override string ToString()
	{
		return iFrom + " " + iDest;
	}
}
