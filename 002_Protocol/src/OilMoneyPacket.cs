/*
 * Sends an exchange request and reads back the outcome. Writing puts only the id after the base
 * fields. Reading parses four Int32 values in a fixed order: result, oil, gold and diamond counts.
 * The id is never read back.
 */
using System.IO;

public class OilMoneyPacket : RushPacket
{
	public int Result;

	public int OilmoneyId;

	public int OilNum;

	public int GoldNum;

	public int DiamondNum;

	public OilMoneyPacket()
	{
	}

	public OilMoneyPacket(int oilmoneyId)
	{
		this.OilmoneyId = oilmoneyId;
	}
    public override void ReadFrom(BinaryReader reader)
    {
        this.Result = reader.ReadInt32();
        this.OilNum = reader.ReadInt32();
        this.GoldNum = reader.ReadInt32();
        this.DiamondNum = reader.ReadInt32();
    }

	public override string ToString()
	{
		return string.Format("<OilMoneyPacket>", new object[0]);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(this.OilmoneyId);
	}
}
