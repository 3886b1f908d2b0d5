/*
 * Announces the start of a single-player run with the same four-byte body as GSingleEndPacket: an
 * int16 map followed by mode and level bytes. Reading handles only the base header before logging.
 */
using System;
using System.IO;


public class GSingleStartPacket : RushPacket {

    public short Map;
    public byte Mode;
    public byte Level;

    public GSingleStartPacket()
	{
	}
	
	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

    public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo (writer);
		writer.Write(Map);
		writer.Write(Mode);
		writer.Write(Level);
		WriteLogToFile.Instance.SendMessage(this);
	}

    public override string ToString() 
	{
		return String.Format("<GSingleStartPacket>");
	}
}
