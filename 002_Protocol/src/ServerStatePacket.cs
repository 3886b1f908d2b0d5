/*
 * Carries a single ServerState value, read and written as one byte after the base Packet header.
 */
using System.IO;
using UnityEngine;

public class ServerStatePacket : Packet
{
    private ServerState state_;

    public ServerStatePacket()
    {
    }

    public ServerStatePacket(ServerState state)
    {
        state_ = state;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        state_ = (ServerState)reader.ReadByte();
    }

    public override string ToString()
    {
        return string.Format(
            "<ServerStatePacket> state_={0}",
            state_);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write((byte)state_);
    }
}
