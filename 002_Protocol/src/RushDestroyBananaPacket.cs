/*
 * Sends or receives the float id of a banana to remove as a single 4-byte value with no base
 * header, logging each direction through WriteLogToFile.
 */
using System.IO;
using SelriRex;

public class RushDestroyBananaPacket : RushPacket
{
	public float id_;

	public RushDestroyBananaPacket()
	{
	}

	public RushDestroyBananaPacket(float id)
	{
		id_ = id;
	}

	public override void ReadFrom(BinaryReader reader)
	{
		id_ = reader.ReadSingle();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<RushDestroyBananaPacket> id_={0}", id_);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		writer.Write(id_);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
