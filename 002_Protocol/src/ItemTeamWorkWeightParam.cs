/*
 * Serializes a teamwork weight use as two single bytes, source kart then target kart, with the
 * same layout over both reader/writer pairs. The reads must stay in the order the writes use.
 */
using System.IO;
using SelriRex;

/// <summary>
/// Source kart byte, then target kart byte.
/// </summary>
public class ItemTeamWorkWeightParam : ItemParam
{
	public int srcKartIndex_;
	public int targetKartIndex_;

	public ItemTeamWorkWeightParam() {}
	public ItemTeamWorkWeightParam(int src, int target)
	{
		srcKartIndex_ = src;
		targetKartIndex_ = target;
	}
	public override void ReadFrom(BinaryReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		targetKartIndex_ = reader.ReadByte();
	}
	public override void WriteTo(BinaryWriter writer)
	{
		// Indices above 255 keep only their low eight bits.
		writer.Write((byte)srcKartIndex_);
		writer.Write((byte)targetKartIndex_);
	}
	public override void ReadFrom(DataStreamReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		targetKartIndex_ = reader.ReadByte();
	}
	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)srcKartIndex_);
		writer.Write((byte)targetKartIndex_);
	}
	public override string ToString()
	{
		return srcKartIndex_ + " " + targetKartIndex_;
	}
}
