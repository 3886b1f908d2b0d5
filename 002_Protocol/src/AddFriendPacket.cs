/*
 * Carries one add-friend exchange. The client sets userId, usually through the one-argument
 * constructor, and WriteTo sends only that id after the base header. ReadFrom parses the reply
 * into the same object, and both directions log the packet through WriteLogToFile.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// Adds a friend by user id. The reply is isSuccess (0: added) and then the new friend: id,
/// name, photo, character, kart, worn items and points.
/// </summary>
public class AddFriendPacket : RushPacket
{
	public int isSuccess;
	public int userId;
	public string userName;
	public long photoid;
	public string photoImg;
	public int character;
	public int kart;
	public int itemFace;
	public int itemHand;
	public int itemHead;
	public int itemKart;
	public int point;
	public int rp;

	public AddFriendPacket()
	{
	}

	public AddFriendPacket(int userId)
	{
		this.userId = userId;
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		isSuccess = reader.ReadInt32();
		// Any non-zero result stops the read here, so the friend fields keep what they held
		// before, which is zero or null on a new packet.
		if (isSuccess == 0)
		{
			userId = reader.ReadInt32();
			// The name has a 16-bit byte-length prefix and photoImg has a 32-bit one. A prefix of
			// 5 reads the next five bytes as UTF-8.
			userName = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt16()));
			photoid = reader.ReadInt64();
			photoImg = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
			character = reader.ReadInt32();
			kart = reader.ReadInt32();
			itemFace = reader.ReadInt32();
			itemHand = reader.ReadInt32();
			itemHead = reader.ReadInt32();
			itemKart = reader.ReadInt32();
			point = reader.ReadInt32();
			rp = reader.ReadInt32();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(userId);
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<AddFriendPacket> isSuccess={0}, userId={1}, userName={2}", isSuccess, userId, userName);
	}
}
