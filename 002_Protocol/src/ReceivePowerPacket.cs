/*
 * Carries a power transfer. The outgoing form sends only messageidx, and the reply is read as a
 * result code, a message index, a sender id and a one-byte power value, in that order.
 */
using System.IO;
public class ReceivePowerPacket : RushPacket
{
    public int m_result;
    public long messageidx;
    public int from_userid;
    public byte power;

    public ReceivePowerPacket()
    {
    }

    public ReceivePowerPacket(long _messageIdx)
    {
        this.messageidx = _messageIdx;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        this.m_result = reader.ReadInt32();
        this.messageidx = reader.ReadInt64();
        this.from_userid = reader.ReadInt32();
        this.power = reader.ReadByte();
    }

    public override string ToString()
    {
        return string.Format("<ReceivePowerPacket>", new object[0]);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        // Only the message index follows the base part; the other fields are filled only by
        // reading a reply.
        writer.Write(this.messageidx);
    }
}
