/*
 * Carries one RushServerState as a single byte after the base RushPacket fields, and logs each
 * packet read or written.
 */
using System.IO;
using UnityEngine;

public class RushServerStatePacket : RushPacket
{
    private RushServerState state_;

    public RushServerStatePacket()
    {
    }

    public RushServerStatePacket(RushServerState state)
    {
        state_ = state;
    }

    public override void ReadFrom(System.IO.BinaryReader reader)
    {
        base.ReadFrom(reader);

        // The enum is rebuilt from one byte, so only values from 0 to 255 make the round trip
        // through WriteTo.
        state_ = (RushServerState)reader.ReadByte();

        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<RushServerStatePacket> state_={0}", state_);
    }

    public override void WriteTo(System.IO.BinaryWriter writer)
    {
        base.WriteTo(writer);

        writer.Write((byte)state_);

        WriteLogToFile.Instance.SendMessage(this);
    }
}
