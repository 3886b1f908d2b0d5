using System.IO;

/// <summary>
/// Ten advanced bingo draws; the reply is the result code.
/// </summary>
public class BingoTenAdvancedLotteryPacket : RushPacket
{
	public int result;

	public BingoTenAdvancedLotteryPacket()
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
		return string.Format("<BingoTenAdvancedLotteryPacket> result={0}", result);
	}
}
