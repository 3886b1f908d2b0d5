/*
 * Shares an expression chosen for one kart as a kart index and an expression id, one byte each,
 * with no base header. Both stream families use the same layout, and Handle forwards to
 * KartNetEvent.RecieveExpression.
 */
using System.IO;
using SelriRex;

public class RushExpressionPacket : RushPacket
{
	public int kartIndex;

	public int expressionId;

	public RushExpressionPacket()
	{
	}

	public RushExpressionPacket(int kartIndex, int expressionId)
	{
		this.kartIndex = kartIndex;
		this.expressionId = expressionId;
	}

	public override string ToString()
	{
		return string.Format("<RushExpressionPacket> kartIndex={0}, expressionId={1}", kartIndex, expressionId);
	}

	public override void Handle()
	{
		KartNetEvent.RecieveExpression(this);
	}

	public override void ReadFrom(BinaryReader reader)
	{
		kartIndex = reader.ReadByte();
		expressionId = reader.ReadByte();
	}

	public override void WriteTo(BinaryWriter writer)
	{
		writer.Write((byte)kartIndex);
		// Expression ids above 255 lose their high bits in this byte cast and cannot round-trip.
		writer.Write((byte)expressionId);
	}

	public override void ReadFrom(DataStreamReader reader)
	{
		kartIndex = reader.ReadByte();
		expressionId = reader.ReadByte();
	}

	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)kartIndex);
		writer.Write((byte)expressionId);
	}
}
