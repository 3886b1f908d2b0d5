/*
 * Carries one slot number as a single byte, with no base header read or written.
 */
using System.IO;
using UnityEngine;

public class ShieldEffectPacket : Packet
{
    public int slot_;

    public ShieldEffectPacket()
    {
    }

    public ShieldEffectPacket(int slot)
    {
        slot_ = slot;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        slot_ = reader.ReadByte();
    }

    public override string ToString()
    {
        return string.Format(
            "<ShieldEffectPacket> slot_={0}",
            slot_);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        // The byte cast keeps only the low 8 bits, so slot 256 goes out as 0.
        writer.Write((byte)slot_);
    }
}
