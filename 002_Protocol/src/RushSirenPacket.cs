/*
 * Carries two 4-byte Int32 indices, source then destination, for 8 bytes after any base fields,
 * and logs each packet read or written.
 */
using System.IO;
using UnityEngine;

public class RushSirenPacket : RushPacket
{
    public int srcIdx_;
    public int decIdx_;

    public RushSirenPacket() { }

    public RushSirenPacket(int src, int dec)
    {
        this.srcIdx_ = src;
        this.decIdx_ = dec;
    }

    /// <summary>
    /// Fields must be read in the same order WriteTo writes them: srcIdx_ then decIdx_.
    /// </summary>
    public override void ReadFrom(System.IO.BinaryReader reader)
    {
        this.srcIdx_ = reader.ReadInt32();
        this.decIdx_ = reader.ReadInt32();
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<RushSirenPacket> srcIdx_={0} decIdx_={1}", srcIdx_, decIdx_);
    }

    public override void WriteTo(System.IO.BinaryWriter writer)
    {
        writer.Write(srcIdx_);
        writer.Write(decIdx_);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
