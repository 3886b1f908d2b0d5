using System;
using System.IO;
using System.Text;

/// <summary>
/// Notice that a racer of the room lost the connection: the racer's user id.
/// </summary>
public class UserDisconnectPacket : RushPacket
{
	public string UserID;

	public UserDisconnectPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		UserID = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt16()));
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<UserDisconnectPacket> UserID={0}", UserID);
	}
}
