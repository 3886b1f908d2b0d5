using System.IO;

/// <summary>
/// Asks for the friend limit; the reply is the result code.
/// </summary>
public class AddFriendLimitPacket : RushPacket
{
	public int result;

	public AddFriendLimitPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		result = reader.ReadInt32();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<AddFriendLimitPacket> result={0}", result);
	}
}
