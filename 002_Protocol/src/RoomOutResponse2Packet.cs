/*
 * Parses a notice naming the user who left a room and the current moderator. Each id is a 16-bit
 * byte length followed by that many bytes, decoded with Encoding.Default, the platform's default
 * encoding. WriteTo sends only the base header.
 */
using System.IO;
using System.Text;

public class RoomOutResponse2Packet : RushPacket
{
	public string OutUserID;

	public string ModeratorsUserID;

	public RoomOutResponse2Packet()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		short num = reader.ReadInt16();
		OutUserID = Encoding.Default.GetString(reader.ReadBytes(num));
		num = reader.ReadInt16();
		ModeratorsUserID = Encoding.Default.GetString(reader.ReadBytes(num));
	}

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("<RoomOutResponse2Packet>");
		stringBuilder.Append("OutUserID=");
		stringBuilder.Append(OutUserID + "\t");
		stringBuilder.Append("ModeratorsUserID=");
		stringBuilder.Append(ModeratorsUserID + "\t");
		stringBuilder.Append("</>");
		return stringBuilder.ToString();
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
	}
}
