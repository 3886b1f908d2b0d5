/*
 * Asks for a quick match and reads back whether one was found. Both directions carry only the base
 * fields plus the single byte in m_bMatched; m_Result is neither read nor written here.
 */
using System.IO;

public class QuickMatchGamePacket : RushPacket
{
    public int m_Result;
    public byte m_bMatched;

    public QuickMatchGamePacket() { }

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
        m_bMatched = reader.ReadByte();

        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("[QuickMatchGamePacket]");
    }

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
        writer.Write(m_bMatched);

        WriteLogToFile.Instance.SendMessage(this);
    }
}
