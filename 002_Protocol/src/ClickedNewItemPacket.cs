/*
 * Send-only packet: it writes an item's 64-bit unique ID after the base header and logs the send;
 * it has no reply parsing.
 */
using System.IO;

public class ClickedNewItemPacket : RushPacket
{
    private long m_iUniqueId;

    public ClickedNewItemPacket(long uid)
    {
        m_iUniqueId = uid;
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(m_iUniqueId);
		WriteLogToFile.Instance.SendMessage(this);
    }

    public override string ToString()
    {
        return "<ClickedNewItemPacket> +m_iUniqueId=" + m_iUniqueId;
    }
}
