/*
 * Quick-join request and reply. WriteTo sends a create-new-room flag and a room type after the
 * base header. ReadFrom, only when Response is 0, reads a type byte, an int16-prefixed UTF-8 IP,
 * an int32 port, then ticket before number, both int64.
 */
using System;
using System.IO;

public class GQucikInPacket : RushPacket
{
	public int Response;
	public string IP;
	public int Port;
	public byte type;
	public long number;
	public long ticket;
	public bool create_new_room;
	public byte roomType;
	public GQucikInPacket()
	{
	}
	
	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		if (Response == 0)
		{
			type = reader.ReadByte();
			short IPLength = reader.ReadInt16();
			IP = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(IPLength));
			Port = reader.ReadInt32();
			ticket = reader.ReadInt64();
			number = reader.ReadInt64();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo (BinaryWriter writer)
	{
		base.WriteTo (writer);

		writer.Write(create_new_room);
		writer.Write(roomType);
		WriteLogToFile.Instance.SendMessage(this);
	}
	public override string ToString() 
	{
		return String.Format("<GQucikInPacket>");
	}
}
