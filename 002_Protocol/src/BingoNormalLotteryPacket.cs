using System.IO;

/// <summary>
/// A normal bingo draw; the reply is the result code.
/// </summary>
public class BingoNormalLotteryPacket : RushPacket
{
	public int result;

	public BingoNormalLotteryPacket()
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
		return string.Format("<BingoNormalLotteryPacket> result={0}", result);
	}
}
