/*
 * Serializes a teleport gate as a signed byte for srcUserId_, then position and forward as three
 * floats each. The BinaryReader/Writer and DataStreamReader/Writer overloads mirror each other
 * field for field.
 */
using System.IO;
using UnityEngine;
using SelriRex;

/// <summary>
/// The teleport gate left behind: the user's kart index (sbyte, -1 for none), then position and
/// forward as three floats each.
/// </summary>
public class ItemTeleportParam : ItemParam
{
	public int srcUserId_;
	public Vector3 pos_;
	public Vector3 forward_;

	public ItemTeleportParam() {}
	public ItemTeleportParam(int src, Vector3 pos, Vector3 forward)
	{
		srcUserId_ = src;
		pos_ = pos;
		forward_ = forward;
	}
	public override void ReadFrom(BinaryReader reader)
	{
		// ReadSByte sign-extends, so -1 written as a signed byte comes back as -1. The usable
		// range is -128 to 127.
		srcUserId_ = reader.ReadSByte();
		pos_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		forward_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
	public override void WriteTo(BinaryWriter writer)
	{
		// Through BinaryWriter the record is 25 bytes: 1 + 12 + 12.
		writer.Write((sbyte)srcUserId_);
		writer.Write(pos_.x); writer.Write(pos_.y); writer.Write(pos_.z);
		writer.Write(forward_.x); writer.Write(forward_.y); writer.Write(forward_.z);
	}
	public override void ReadFrom(DataStreamReader reader)
	{
		srcUserId_ = reader.ReadSByte();
		pos_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		forward_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((sbyte)srcUserId_);
		writer.Write(pos_.x); writer.Write(pos_.y); writer.Write(pos_.z);
		writer.Write(forward_.x); writer.Write(forward_.y); writer.Write(forward_.z);
	}
	public override string ToString()
	{
		// Leaves forward_ out of the text.
		return srcUserId_ + " " + pos_;
	}
}
