/*
 * Reply to a power purchase: after the base header it reads a result code, the current power as
 * one byte, then buypowers and silver as Int32; the request sends only the base header.
 */
using UnityEngine;
using System.IO;

public class BuyPowerPacket : RushPacket
{
    public int m_result;
    public byte current_power;
    public int buypowers;
    public int silver;

    public BuyPowerPacket() { }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);

        m_result = reader.ReadInt32();
        current_power = reader.ReadByte();
        buypowers = reader.ReadInt32();
        silver = reader.ReadInt32();
    }

    public override string ToString()
    {
        return string.Format("<BuyPowerPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
    }
}
