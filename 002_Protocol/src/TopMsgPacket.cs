using System.IO;

/// <summary>
/// Asks for the top-of-screen message; the reply is the result code.
/// </summary>
public class TopMsgPacket : RushPacket
{
	public int result;

	public TopMsgPacket()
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
		return string.Format("<TopMsgPacket> result={0}", result);
	}
}
