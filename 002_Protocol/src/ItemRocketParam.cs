/*
 * Serializes a rocket shot as source kart byte, attack float, target kart byte and golden flag.
 * The layout is identical for the BinaryReader/Writer and DataStreamReader/Writer overloads, so
 * all four methods must change together.
 */
using System.IO;
using SelriRex;

/// <summary>
/// One rocket: source kart byte, attack float, target kart byte, golden flag.
/// </summary>
public class ItemRocketParam : ItemParam
{
	public int srcKartIndex_;
	public float srcAttack_;
	public int targetKartIndex_;
	public bool golden;

	public ItemRocketParam() {}
	public ItemRocketParam(int src, float attack, int target, bool golden)
	{
		srcKartIndex_ = src;
		srcAttack_ = attack;
		targetKartIndex_ = target;
		this.golden = golden;
	}
	public override void ReadFrom(BinaryReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		targetKartIndex_ = reader.ReadByte();
		golden = reader.ReadBoolean();
	}
	public override void WriteTo(BinaryWriter writer)
	{
		// Both kart indices must fit a byte (0 to 255). Through BinaryWriter the record is 7
		// bytes: 1 + 4 + 1 + 1.
		writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
		writer.Write((byte)targetKartIndex_);
		writer.Write(golden);
	}
	public override void ReadFrom(DataStreamReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		targetKartIndex_ = reader.ReadByte();
		golden = reader.ReadBoolean();
	}
	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
		writer.Write((byte)targetKartIndex_);
		writer.Write(golden);
	}
	public override string ToString()
	{
		// Shows only the two kart indices, not the attack or the golden flag.
		return srcKartIndex_ + " " + targetKartIndex_;
	}
}
