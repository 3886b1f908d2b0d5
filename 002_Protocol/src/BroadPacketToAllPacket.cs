/*
 * Carries an opaque game payload between players. Sending writes the caller's byte array right
 * after the base header. Receiving reads a length-prefixed sender ID, then the rest of the stream,
 * and passes both to RushNetworkManager.ProcessGamePacket from inside ReadFrom, so parsing and
 * dispatch happen together.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System;

public class BroadPacketToAllPacket : RushPacket
{
    private byte[] values;

    private byte[] packet;
    private string mySenderID;
    public BroadPacketToAllPacket() { }

    public BroadPacketToAllPacket(byte[] packets)
    {
        packet = packets;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        Int16 len = reader.ReadInt16();
        string strSenderID = Encoding.Default.GetString(reader.ReadBytes(len));
        this.mySenderID = strSenderID;
        // Asks for the whole stream length, but ReadBytes stops at the end of the stream, so this
        // takes every byte left after the sender ID.
        values = reader.ReadBytes((int)reader.BaseStream.Length);

        RushNetworkManager.Inst.ProcessGamePacket(this.values, strSenderID);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
       
        sb.Append("<BroadPacketToAllPacket>");
        sb.Append("mySenderID=");
        sb.Append(this.mySenderID + "\n");
        if (values != null)
        {
            foreach (byte value in values)
            {
                sb.Append("<values>");
                sb.Append(value);
                sb.Append("</values>");
            }
        }
        sb.Append("\n");
        if (packet != null)
        {
            foreach (byte value in packet)
            {
                sb.Append("<packet>");
                sb.Append(value);
                sb.Append("</packet>");
            }
        }
        return sb.ToString();
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        // No length prefix is written, so the payload is the last thing after the header.
        writer.Write(packet);
    }
}
