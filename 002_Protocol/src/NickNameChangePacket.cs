/*
 * Packet type whose read and write are both empty and never call the base implementation.
 */
using System.IO;

public class NickNameChangePacket : RushPacket
{
	public NickNameChangePacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
	}

	public override void WriteTo(BinaryWriter writer)
	{
	}
}
