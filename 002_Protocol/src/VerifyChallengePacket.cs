using System.IO;

/// <summary>
/// Checks a challenge before it starts; type 1 is the check the player waits for (a loading
/// screen shows). The reply is the result code.
/// </summary>
public class VerifyChallengePacket : RushPacket
{
	public int type;
	public int result;

	public VerifyChallengePacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		result = reader.ReadInt32();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(type);
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<VerifyChallengePacket> type={0}, result={1}", type, result);
	}
}
