/*
 * Reports that the monkey in a slot fell, and Handle raises Core.EventSystem.RaiseMonkeyFallen
 * with that slot. Both stream forms carry only the slot as one byte, without the base fields, so a
 * received slot is always in 0–255.
 */
using System;
using System.IO;
using SelriRex;

public class  RushMonkeyFallenPacket : RushPacket
{
    public Int32 slot_=0;
    public RushMonkeyFallenPacket()
    {
    }

    public RushMonkeyFallenPacket(int slot)
    {
        slot_=slot;
    }

    public override void Handle()
    {
        Core.EventSystem.RaiseMonkeyFallen(slot_);
    }

    public override void ReadFrom(System.IO.BinaryReader reader)
    {
        slot_ = (int)reader.ReadByte();
        
    }

    public override string ToString()
    {
        return string.Format("<RushMonkeyFallenPacket> slot_={0}",slot_);
    }
    
    public override void WriteTo(System.IO.BinaryWriter writer)
    {
        writer.Write((Byte)slot_);
    }
    public override void ReadFrom(SelriRex.DataStreamReader reader)
    {
        slot_ = (int)reader.ReadByte();

    }

    public override void WriteTo(SelriRex.DataStreamWriter writer)
    {
        writer.Write((Byte)slot_);
    }

}
