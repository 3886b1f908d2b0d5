/*
 * Notification that a check-in was rejected. ReadFrom reads an int16 byte count, that many UTF-8
 * bytes of user name, and a type byte. WriteTo sends only the base header.
 */
using System;
using System.IO;
using System.Text;


public class GRejectCheckInNotifyPacket : RushPacket
{
	public string username;
	public byte type;

	public GRejectCheckInNotifyPacket() {
	}

	public override void ReadFrom(BinaryReader reader) {
		base.ReadFrom (reader);
		int strLength = reader.ReadInt16();
		username = Encoding.UTF8.GetString(reader.ReadBytes(strLength));
		type = reader.ReadByte();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}
	
	public override void WriteTo (BinaryWriter writer) 
	{
		base.WriteTo (writer);
		WriteLogToFile.Instance.SendMessage(this);
	}
	public override string ToString() 
	{
		return String.Format("<GRejectCheckInNotifyPacket>");
	}
	
}
