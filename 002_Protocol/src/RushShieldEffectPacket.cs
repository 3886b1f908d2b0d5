/*
 * Carries one slot number as a single byte through the DataStream reader and writer, with no base
 * fields and no logging.
 */
using UnityEngine;
using SelriRex;

public class RushShieldEffectPacket : RushPacket
{
    public int slot_;

    public RushShieldEffectPacket() { }

    public RushShieldEffectPacket(int slot){
        this.slot_ = slot;
    }

    public override string ToString()
    {
        return string.Format("<RushShieldEffectPacket> slot_={0}", slot_);
    }

    /// <summary>
    /// One byte in each direction, so slots above 255 wrap when written.
    /// </summary>
    public override void ReadFrom(DataStreamReader reader)
    {
        this.slot_ = reader.ReadByte();
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        writer.Write((byte)this.slot_);
    }
}
