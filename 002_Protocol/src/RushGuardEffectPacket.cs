/*
 * Carries a slot and a golden flag over the SelriRex data stream. The slot is written as one byte
 * and then the boolean, and both are read back in that same order.
 */
using System;
using UnityEngine;
using Utils;

public class RushGuardEffectPacket : RushPacket
{

    public int slot_;
    public bool isGolden_;
    public RushGuardEffectPacket()
    {
    }

    public RushGuardEffectPacket(int slot ,bool isGolden)
    {
        slot_=slot;
        isGolden_ = isGolden;
    }

    public override string ToString()
    {
        return string.Format("<RushGuardEffectPacket> slot_={0}, isGolden_={1}",  slot_, isGolden_);
    }

   
    
   
    public override void  ReadFrom(SelriRex.DataStreamReader reader)
    {
        slot_ = (int)reader.ReadByte();
        isGolden_ = reader.ReadBoolean();
        
        
    }

    public override void  WriteTo(SelriRex.DataStreamWriter writer)
    {
        // The byte cast keeps only the low eight bits, so a slot above 255 arrives as a different
        // value. Reading widens the byte back to an int in 0–255.
        writer.Write((Byte)slot_);
        writer.Write(isGolden_);
    }
}
