using System.IO;

/// <summary>
/// An advanced bingo draw; the reply is the result code.
/// </summary>
public class BingoAdvancedLotteryPacket : RushPacket
{
	public int result;

	public BingoAdvancedLotteryPacket()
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
		return string.Format("<BingoAdvancedLotteryPacket> result={0}", result);
	}
}
