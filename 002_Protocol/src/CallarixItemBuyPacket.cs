using System;
using System.IO;

/// <summary>
/// Reply to a shop purchase paid by the platform: the result (38: no balance) and the player's
/// diamonds and money after it.
/// </summary>
public class CallarixItemBuyPacket : RushPacket
{
	public int Response;
	public int Silver;
	public int Lucci;

	public CallarixItemBuyPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		Response = reader.ReadInt32();
		if (Response == 0)
		{
			Silver = reader.ReadInt32();
			Lucci = reader.ReadInt32();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<CallarixItemBuyPacket> Response={0}, Silver={1}, Lucci={2}", Response, Silver, Lucci);
	}
}
