/*
 * Carries a slot number as a single byte on the plain Packet base, with no header of its own.
 */
using System;
using System.IO;

public class GuardEffectPacket : Packet
{
	public Int32 slot_;

	public GuardEffectPacket()
	{
        
	}
	public GuardEffectPacket(Int32 slot)
	{
        this.slot_ = slot;
	}

	override public void ReadFrom( BinaryReader reader )
	{
		slot_ = reader.ReadByte();
	}

	public override string ToString()
	{
        return string.Format("<GuardEffectPacket> slot_={0}", slot_);
	} // public override string ToString()


	override public void WriteTo( BinaryWriter writer )
	{
        // The cast truncates values above 255, so only 0 to 255 come back unchanged through
        // ReadFrom.
        writer.Write((Byte)slot_);
	} // override public void WriteTo( BinaryWriter writer )
}
