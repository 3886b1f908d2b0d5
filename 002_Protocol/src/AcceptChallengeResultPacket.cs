using System.IO;

/// <summary>
/// Asks for the result of an accepted challenge; the reply is the result code.
/// </summary>
public class AcceptChallengeResultPacket : RushPacket
{
	public int result;

	public AcceptChallengeResultPacket()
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
		return string.Format("<AcceptChallengeResultPacket> result={0}", result);
	}
}
