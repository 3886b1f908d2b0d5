/*
 * Asks to leave a room. WriteTo sends RoomNumber, set by the one-argument constructor, after the
 * base header, and ReadFrom reads back only a 32-bit response code.
 */
using System.IO;

public class RoomOutPacket : RushPacket
{
	public int Response;

	public long RoomNumber;

	public RoomOutPacket()
	{
	}

	public RoomOutPacket(long roomNumber)
	{
		RoomNumber = roomNumber;
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
	}

	public override string ToString()
	{
		return string.Format("<RoomOutPacket>");
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(RoomNumber);
	}
}
