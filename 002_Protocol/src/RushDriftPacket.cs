/*
 * Shares whether one kart is drifting as a byte kart index and a boolean. The BinaryReader/Writer
 * overloads log through WriteLogToFile while the DataStream overloads do not, and none touches the
 * base header. Handle forwards to KartNetEvent.RecieveDrift.
 */
using System.IO;
using SelriRex;

public class RushDriftPacket : RushPacket
{
	public int kartIndex;

	public bool drift;

	public RushDriftPacket()
	{
	}

	public RushDriftPacket(int kartIndex, bool drift)
	{
		this.kartIndex = kartIndex;
		this.drift = drift;
	}

	public override string ToString()
	{
		return string.Format("<RushDriftPacket> kartIndex={0}, drift={1}", kartIndex, drift);
	}

	public override void Handle()
	{
		KartNetEvent.RecieveDrift(this);
	}

	public override void ReadFrom(BinaryReader reader)
	{
		kartIndex = reader.ReadByte();
		drift = reader.ReadBoolean();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		// The kart index goes out as one byte, so only 0 through 255 survives the round trip.
		writer.Write((byte)kartIndex);
		writer.Write(drift);
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override void ReadFrom(DataStreamReader reader)
	{
		kartIndex = reader.ReadByte();
		drift = reader.ReadBoolean();
	}

	public override void WriteTo(DataStreamWriter writer)
	{
		writer.Write((byte)kartIndex);
		writer.Write(drift);
	}
}
