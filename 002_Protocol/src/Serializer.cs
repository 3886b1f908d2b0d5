/*
 * Helpers for sending vectors and rotations as raw floats. BinaryWriter stores each float as 4
 * little-endian bytes, so a Vector3 takes 12 bytes and a Quaternion 16.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// Writes and reads vectors and rotations as their float components, in x, y, z (w) order, on
/// both the BinaryReader/Writer and the SelriRex streams.
/// </summary>
public static class Serializer
{
	public static void Write(BinaryWriter writer, Vector3 v)
	{
		writer.Write(v.x);
		writer.Write(v.y);
		writer.Write(v.z);
	}

	public static void Write(BinaryWriter writer, Quaternion q)
	{
		// w goes last, matching the x, y, z, w order of the Quaternion constructor that the
		// readers call and the inline layout in RushGameKartPacket.
		writer.Write(q.x);
		writer.Write(q.y);
		writer.Write(q.z);
		writer.Write(q.w);
	}

	public static Vector3 ReadVector3(BinaryReader reader)
	{
		// C# evaluates arguments left to right, so the three reads fill x, y and z in the order
		// they were written.
		return new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}

	public static Quaternion ReadQuaternion(BinaryReader reader)
	{
		return new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}

	public static void Write(SelriRex.DataStreamWriter writer, Vector3 v)
	{
		writer.Write(v.x);
		writer.Write(v.y);
		writer.Write(v.z);
	}

	public static void Write(SelriRex.DataStreamWriter writer, Quaternion q)
	{
		writer.Write(q.x);
		writer.Write(q.y);
		writer.Write(q.z);
		writer.Write(q.w);
	}

	public static Vector3 ReadVector3(SelriRex.DataStreamReader reader)
	{
		return new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}

	public static Quaternion ReadQuaternion(SelriRex.DataStreamReader reader)
	{
		return new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}
}
