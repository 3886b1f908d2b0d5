/*
 * Sends a treasure id after the base header and reads back a single int32 result code; both
 * directions are logged through WriteLogToFile.
 */
using System;
using System.IO;

/// <summary>
/// Saves the treasure found; the reply is the result code.
/// </summary>
public class TreasureSavePacket : RushPacket
{
	public int TreasureId;
	public int Response;

	/// <summary>
	/// Leaves TreasureId at 0, and WriteTo sends that value as it is.
	/// </summary>
	public TreasureSavePacket()
	{
	}

	public TreasureSavePacket(int treasureId)
	{
		TreasureId = treasureId;
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(TreasureId);
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<TreasureSavePacket> TreasureId={0}, Response={1}", TreasureId, Response);
	}
}
