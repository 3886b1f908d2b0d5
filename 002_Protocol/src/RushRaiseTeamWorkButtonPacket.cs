/*
 * Carries one GameItem as a single byte; neither ReadFrom nor WriteTo calls the base methods, so
 * the body is that byte alone.
 */
using System.IO;

public class RushRaiseTeamWorkButtonPacket : RushPacket
{
	public GameItem item;

	public RushRaiseTeamWorkButtonPacket()
	{}

	public RushRaiseTeamWorkButtonPacket(GameItem item)
	{
		this.item = item;
	}

	public override void ReadFrom(BinaryReader reader)
	{
		this.item = (GameItem)reader.ReadByte();

        WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<RushRaiseTeamWorkButtonPacket>", new object[0]);
	}

	public override void WriteTo(BinaryWriter writer)
	{
        // The cast keeps only the low eight bits, so a value read back matches only for GameItem
        // values 0 to 255.
        writer.Write((byte)this.item);

        WriteLogToFile.Instance.SendMessage(this);
	}
}
