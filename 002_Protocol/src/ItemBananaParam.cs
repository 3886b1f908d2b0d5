/*
 * Serializes one banana drop in a fixed order: kart index, x/y/z position, random, then giant. The
 * BinaryReader/BinaryWriter pair and the DataStreamReader/DataStreamWriter pair use the same
 * fields in the same order, so a change to one method must be copied to the other three.
 */
using System.IO;
using UnityEngine;
using SelriRex;

/// <summary>
/// One banana: source kart byte, position (three floats), a random float that turns the peel,
/// and the giant flag.
/// </summary>
public class ItemBananaParam : ItemParam
{
	public int srcKartIndex_;
	public Vector3 pos_;
	public float random_;
	public bool giant_;

	public ItemBananaParam() {}
	public ItemBananaParam(int src, Vector3 pos, float random, bool giant)
	{
		srcKartIndex_ = src;
		pos_ = pos;
		random_ = random;
		giant_ = giant;
	}
	public override void ReadFrom(BinaryReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		pos_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		random_ = reader.ReadSingle();
		giant_ = reader.ReadBoolean();
	}
	public override void WriteTo(BinaryWriter writer)
	{
		// The index travels as one byte, so only 0 to 255 round-trip. Through BinaryWriter the
		// whole record is 18 bytes: 1 + 12 + 4 + 1.
		writer.Write((byte)srcKartIndex_);
		writer.Write(pos_.x); writer.Write(pos_.y); writer.Write(pos_.z);
		writer.Write(random_);
		writer.Write(giant_);
	}
	public override void ReadFrom(DataStreamReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		pos_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		random_ = reader.ReadSingle();
		giant_ = reader.ReadBoolean();
	}
	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)srcKartIndex_);
		writer.Write(pos_.x); writer.Write(pos_.y); writer.Write(pos_.z);
		writer.Write(random_);
		writer.Write(giant_);
	}
	public override string ToString()
	{
		return srcKartIndex_ + " " + pos_;
	}
}
