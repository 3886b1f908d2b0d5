/*
 * Changes the game mode. The byte constructor sets the mode to send, and WriteTo writes it after
 * the base header. ReadFrom reads Response and, only when it is 0, the mode the server returns.
 */
using System;
using System.IO;

public class GameModeChangePacket : RushPacket 
{
	public int Response;

	public byte GameMode;

	public GameModeChangePacket()
	{
	}

	public GameModeChangePacket(byte gamemode)
	{
		GameMode = gamemode;
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		if (Response == 0)
		{
			GameMode = reader.ReadByte();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString() 
	{
		return String.Format("<GameModeChangePacket>");
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(GameMode);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
