/*
 * Wraps a relayed game packet. WriteTo appends the raw bytes after the base header, and ReadFrom
 * takes a length-prefixed server id and hands the rest to ProcessGamePacket.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class SocketPacketToAllPacket : RushPacket
{
    private byte[] values;
    private byte[] packet;

    public SocketPacketToAllPacket()
    {
    }

    public SocketPacketToAllPacket(byte[] packets)
    {
        packet = packets;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        short length = reader.ReadInt16();
        string ServerId = Encoding.Default.GetString(reader.ReadBytes(length));
        // Asks for the whole stream length; BinaryReader.ReadBytes returns fewer bytes at the end
        // of the stream, so this takes whatever remains.
        values = reader.ReadBytes((int)reader.BaseStream.Length);
        RushNetworkManager.Inst.ProcessGamePacket(values, ServerId);
    }

    public override string ToString()
    {
        return string.Format("<SocketPacketToAllPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(packet);
    }
}
