using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// End of a race against AI racers: the request is GameEndPacket's room and racers (id, rank,
/// character, kart, time) and the worn items; the reply is the result and, on success, each
/// racer's money and level points after the race.
/// </summary>
public class AIGameEndPacket : RushPacket
{
	public int Response;
	public long RoomNumber;
	public short UserCount;
	public List<string> UserID;
	public List<byte> Rank;
	public List<short> Character;
	public List<short> Kart;
	public List<int> Record;
	public short ItemCount;
	public List<short> UserItemType;
	public List<short> UserItemIndex;
	public List<int> Lucci = new List<int>();
	public List<int> RushPoint = new List<int>();

	public AIGameEndPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		Lucci.Clear();
		RushPoint.Clear();
		if (Response == 0)
		{
			short count = reader.ReadInt16();
			for (int i = 0; i < count; i++)
			{
				Lucci.Add(reader.ReadInt32());
				RushPoint.Add(reader.ReadInt32());
			}
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(RoomNumber);
		writer.Write(UserCount);
		for (int i = 0; i < UserCount; i++)
		{
			byte[] id = System.Text.Encoding.UTF8.GetBytes(UserID[i]);
			writer.Write((short)id.Length);
			writer.Write(id);
			writer.Write(Rank[i]);
			writer.Write(Character[i]);
			writer.Write(Kart[i]);
			writer.Write(Record[i]);
		}
		writer.Write(ItemCount);
		for (int i = 0; i < ItemCount; i++)
		{
			writer.Write(UserItemIndex[i]);
		}
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<AIGameEndPacket> Response={0}, RoomNumber={1}, UserCount={2}", Response, RoomNumber, UserCount);
	}
}
