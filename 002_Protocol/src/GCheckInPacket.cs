/*
 * Sends a RoomKey to check in. On a zero Response it reads back the room key with an IP, a port
 * and a ticket.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Log;

public class GCheckInPacket : RushPacket
{
	public int	Response;

	public String IP;
	public Int32 Port;
	public Int64 Ticket;

	public Int64 RoomKey;

    public GCheckInPacket() : base()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
		Response = reader.ReadInt32();
		
		// On success the fields come in this order: Int64 RoomKey, Int16-length UTF-8 IP, Int32
		// Port, Int64 Ticket. A nonzero Response leaves them unchanged.
		if ( 0 == Response )
		{
		    RoomKey = reader.ReadInt64();
		    
			Int16 length = reader.ReadInt16();
			IP = UTF8Encoding.UTF8.GetString(reader.ReadBytes(length));
			Port = reader.ReadInt32();
			Ticket = reader.ReadInt64();
		}

		WriteLogToFile.Instance.ReceiveMessage(this);
    }

	public override void WriteTo( BinaryWriter writer )
	{
		// RoomKey must be set before sending.
		base.WriteTo( writer );
		writer.Write(RoomKey);

		WriteLogToFile.Instance.SendMessage(this);
	}


	public override string ToString()
	{
		return string.Format("<GCheckInPacket>");
	}
}
