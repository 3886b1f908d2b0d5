using System.IO;

/// <summary>
/// Accepts the challenge held by RushPacketFactory; the reply is the result code.
/// </summary>
public class AcceptChallengePacket : RushPacket
{
	public int result;

	public AcceptChallengePacket()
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
		return string.Format("<AcceptChallengePacket> result={0}", result);
	}
}
