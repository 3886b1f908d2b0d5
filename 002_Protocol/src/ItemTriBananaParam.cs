/*
 * Serializes a triple banana drop as a source kart byte followed by the x, y and z of the drop
 * position. Both reader/writer pairs use the same order, and through BinaryWriter that is 13
 * bytes.
 */
using System.IO;
using UnityEngine;
using SelriRex;

/// <summary>
/// Source kart byte, then the drop position as three floats.
/// </summary>
public class ItemTriBananaParam : ItemParam
{
	public int srcKartIndex_;
	public Vector3 pos_;

	public ItemTriBananaParam() {}
	public ItemTriBananaParam(int src, Vector3 pos)
	{
		srcKartIndex_ = src;
		pos_ = pos;
	}
	public override void ReadFrom(BinaryReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		pos_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
	public override void WriteTo(BinaryWriter writer)
	{
		// The byte cast keeps only 0 to 255, and the reader returns the value unsigned.
		writer.Write((byte)srcKartIndex_);
		writer.Write(pos_.x); writer.Write(pos_.y); writer.Write(pos_.z);
	}
	public override void ReadFrom(DataStreamReader reader)
	{
		srcKartIndex_ = reader.ReadByte();
		pos_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)srcKartIndex_);
		writer.Write(pos_.x); writer.Write(pos_.y); writer.Write(pos_.z);
	}
	public override string ToString()
	{
		return srcKartIndex_ + " " + pos_;
	}
}
