/*
 * Sends the current kart selection from KartOptions.Instance and parses the reply. The reply
 * carries four 64-bit values only when result is zero, and otherwise those fields keep their
 * previous values.
 */
using System.IO;

public class RushChangeKartCharacter : RushPacket
{
	public int result;

	public long character;

	public long body;

	public long engine;

	public long tire;

	public RushChangeKartCharacter()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		result = reader.ReadInt32();
		if (result == 0)
		{
			character = reader.ReadInt64();
			body = reader.ReadInt64();
			engine = reader.ReadInt64();
			tire = reader.ReadInt64();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<RushChallengeRanking>");
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		// WriteTo ignores this packet's own fields and writes the four KartOptions values in the
		// order character, body, engine, tire.
		writer.Write(KartOptions.Instance.Character);
		writer.Write(KartOptions.Instance.KartBody);
		writer.Write(KartOptions.Instance.KartEngine);
		writer.Write(KartOptions.Instance.KartTire);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
