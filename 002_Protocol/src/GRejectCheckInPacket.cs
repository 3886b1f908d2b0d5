/*
 * Sends a reject request made of an int32 user id and a type byte after the base header. The reply
 * carries only an int32 result, and the type field is not refilled from it.
 */
using System;
using System.IO;

public class GRejectCheckInPacket : RushPacket
{
	public int userid;
	public byte type;
	public int result;
	public GRejectCheckInPacket() {
	}
	public override void ReadFrom (BinaryReader reader) {
		base.ReadFrom (reader);
		result = reader.ReadInt32();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}
	
	public override void WriteTo (BinaryWriter writer) 
	{
		base.WriteTo (writer);
		writer.Write (userid);
		writer.Write (type);
		WriteLogToFile.Instance.SendMessage(this);
	}
	public override string ToString() 
	{
		return String.Format("<GRejectCheckInPacket>");
	}
}
