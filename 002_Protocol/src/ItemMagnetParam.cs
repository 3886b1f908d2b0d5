/*
 * Serializes a magnet use as two bytes, source kart then target kart, the same way over
 * BinaryReader/Writer and DataStreamReader/Writer. Indices outside 0 to 255 lose their high bits
 * in the byte cast.
 */
using System.IO;
using SelriRex;

/// <summary>
/// Source kart (iFrom) and target kart (iDest), one byte each.
/// </summary>
public class ItemMagnetParam : ItemParam
{
	public int iFrom;
	public int iDest;

	public ItemMagnetParam() {}
	public ItemMagnetParam(int src, int dst)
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
