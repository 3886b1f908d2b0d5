/*
 * Serializes a water fly shot as source kart byte, attack float and target kart byte, in the same
 * order for BinaryReader/Writer and DataStreamReader/Writer. Through BinaryWriter that is 6 bytes.
 */
using System.IO;
using SelriRex;

/// <summary>
/// One water fly: source kart byte, attack float, target kart byte.
/// </summary>
public class ItemWaterFlyParam : ItemParam
{
	public int srcKartIndex_;
	public float srcAttack_;
	public int targetKartIndex_;

	public ItemWaterFlyParam() {}
	public ItemWaterFlyParam(int src, float attack, int target)
	{
		srcKartIndex_ = src;
		srcAttack_ = attack;
		targetKartIndex_ = target;
	}
	public override void ReadFrom(BinaryReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		targetKartIndex_ = reader.ReadByte();
	}
	public override void WriteTo(BinaryWriter writer)
	{
		// Both indices must lie between 0 and 255 to survive the byte cast.
		writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
		writer.Write((byte)targetKartIndex_);
	}
	public override void ReadFrom(DataStreamReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		srcAttack_ = reader.ReadSingle();
		targetKartIndex_ = reader.ReadByte();
	}
	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)srcKartIndex_);
		writer.Write(srcAttack_);
		writer.Write((byte)targetKartIndex_);
	}
	public override string ToString()
	{
		// The attack value is not part of the text.
		return srcKartIndex_ + " " + targetKartIndex_;
	}
}
