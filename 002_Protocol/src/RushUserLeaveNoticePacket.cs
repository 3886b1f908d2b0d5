/*
 * Notice that a user left, carrying the user id and a session mode. ReadFrom and WriteTo mirror
 * each other after the base header, and both log the packet.
 */
using System.IO;
using UnityEngine;

public class RushUserLeaveNoticePacket : RushPacket
{
    public string id_;

    public RushSessionMode mode_;

    public RushUserLeaveNoticePacket()
    {
    }

    public RushUserLeaveNoticePacket(string id, RushSessionMode mode)
    {
        id_ = id;
        mode_ = mode;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        id_ = reader.ReadString();
        // The mode travels as a single byte, matching the byte cast in WriteTo.
        mode_ = (RushSessionMode)reader.ReadByte();
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format(
            "<RushUserLeaveNoticePacket> id_={0}, mode_={1}",
            id_, mode_);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(id_);
        writer.Write((byte)mode_);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
