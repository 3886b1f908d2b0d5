/*
 * Reports the end of a single-player run by writing the map as int16, then mode and level bytes,
 * four bytes in all after the base header. The reply carries nothing beyond the header.
 */
using System;
using System.IO;


public class GSingleEndPacket : RushPacket {
	
	
	public short Map;
	public byte Mode;
	public byte Level;
	public GSingleEndPacket()
	{
	}
	
	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo (BinaryWriter writer)
	{
		base.WriteTo (writer);
		writer.Write(Map);
		writer.Write(Mode);
		writer.Write(Level);
		WriteLogToFile.Instance.SendMessage(this);
	}
	
	public override string ToString() 
	{
		return String.Format("<GSingleEndPacket>");
	}
}
