/*
 * Requests a room list of a given type and parses the reply into per-room parallel lists. WriteTo
 * sends RoomType after the base header. ReadFrom reads a response code and, only when it is zero,
 * a count-prefixed sequence of room records, each optionally followed by friend entries, then the
 * player's own win and loss totals. Both directions pass the packet to WriteLogToFile.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

public class RoomListPacket : RushPacket
{
	/// <summary>
	/// One friend entry inside a room record. Its name is a 16-bit byte length followed by UTF-8
	/// bytes.
	/// </summary>
	public struct User
	{
		public int CID;

		public string Name;

		public int RP;

		public int Lucci;

		public int Win;

		public int Lose;

		public byte IsFriend;
	}

	public int Response;

	public byte RoomType;

	public short RoomListCount;

	public List<long> RoomNumber;

	public List<string> Name;

	public List<int> RushPoint;

	public List<short> TrackNumber;

	public List<byte> GameMode;

	public List<byte> UserCount;

	public List<byte> MaxuserCount;

	public List<int> UserWin;

	public List<int> UserLose;

	/// <summary>
	/// Holds friend arrays only for rooms whose FriendCnt is positive, so its indexes do not line
	/// up with room indexes. With counts 0, 2, 1, Friend[0] belongs to room 1 and Friend[1] to room
	/// 2. Walk FriendCnt to map them.
	/// </summary>
	public List<User[]> Friend;

	public List<short> FriendCnt;

	public int MyWin;

	public int MyLose;

	public RoomListPacket()
	{
	}

	/// <summary>
	/// The argument becomes RoomType, the one byte that WriteTo sends.
	/// </summary>
	public RoomListPacket(byte Friend)
	{
		RoomType = Friend;
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		if (Response == 0)
		{
			RoomListCount = reader.ReadInt16();
			RoomNumber = new List<long>();
			Name = new List<string>();
			RushPoint = new List<int>();
			TrackNumber = new List<short>();
			GameMode = new List<byte>();
			UserCount = new List<byte>();
			MaxuserCount = new List<byte>();
			UserWin = new List<int>();
			UserLose = new List<int>();
			FriendCnt = new List<short>();
			Friend = new List<User[]>();
			for (int i = 0; i < RoomListCount; i++)
			{
				RoomNumber.Add(reader.ReadInt64());
				short nameLen = reader.ReadInt16();
				// Room names are a 16-bit byte length followed by that many UTF-8 bytes.
				Name.Add(Encoding.UTF8.GetString(reader.ReadBytes(nameLen)));
				RushPoint.Add(reader.ReadInt32());
				TrackNumber.Add(reader.ReadInt16());
				GameMode.Add(reader.ReadByte());
				UserCount.Add(reader.ReadByte());
				MaxuserCount.Add(reader.ReadByte());
				UserWin.Add(reader.ReadInt32());
				UserLose.Add(reader.ReadInt32());
				FriendCnt.Add(reader.ReadInt16());
				if (FriendCnt[i] <= 0)
				{
					continue;
				}
				Friend.Add(new User[FriendCnt[i]]);
				// The element array is the same object stored in Friend, and writing through
				// friends[j] changes the structs in place, so the stored entries are filled.
				User[] friends = Friend[Friend.Count - 1];
				for (int j = 0; j < FriendCnt[i]; j++)
				{
					friends[j].CID = reader.ReadInt32();
					short nickLen = reader.ReadInt16();
					friends[j].Name = Encoding.UTF8.GetString(reader.ReadBytes(nickLen));
					friends[j].RP = reader.ReadInt32();
					friends[j].Lucci = reader.ReadInt32();
					friends[j].Win = reader.ReadInt32();
					friends[j].Lose = reader.ReadInt32();
					friends[j].IsFriend = reader.ReadByte();
				}
			}
			MyWin = reader.ReadInt32();
			MyLose = reader.ReadInt32();
		}
		// Logging happens even on a non-zero response, when the lists stay null.
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<RoomListPacket>");
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(RoomType);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
