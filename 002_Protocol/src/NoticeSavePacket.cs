/*
 * Carries a text notice plus a type byte. Reading takes the type byte, a 16-bit length and that
 * many UTF-8 bytes. Writing sends the base fields and then the content string. Both directions are
 * logged.
 */
using System.IO;
using System.Text;

public class NoticeSavePacket : RushPacket
{
	public string Content;

	public byte cType;

	public NoticeSavePacket()
	{
	}

	public NoticeSavePacket(string content)
	{
		this.Content = content;
	}

	public override void ReadFrom(BinaryReader reader)
	{
        cType = reader.ReadByte();
		// Length is a signed 16-bit byte count; ReadBytes returns fewer bytes if the stream ends
		// early.
		short count = reader.ReadInt16();
		this.Content = Encoding.UTF8.GetString(reader.ReadBytes((int)count));
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<NoticeSavePacket>", new object[0]);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(this.Content);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
