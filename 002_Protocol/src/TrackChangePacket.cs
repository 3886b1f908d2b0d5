using System.IO;

/// <summary>
/// The room's track changed; the reply is the result code.
/// </summary>
public class TrackChangePacket : RushPacket
{
	public int result;

	public TrackChangePacket()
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
		return string.Format("<TrackChangePacket> result={0}", result);
	}
}
