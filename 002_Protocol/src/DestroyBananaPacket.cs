/*
 * Reads and writes one 32-bit float id and never calls the Packet base methods, unlike the
 * RushPacket types above.
 */
using System.IO;

public class DestroyBananaPacket : Packet
{
    public float id_;

    public DestroyBananaPacket()
		{

		}

    public DestroyBananaPacket(float id)
		{
        id_ = id;
		}

	public override void ReadFrom(BinaryReader reader)
	    {
        id_ = reader.ReadSingle();
        }

    public override string ToString()
    {
        return string.Format("<DestroyBananaPacket> id_={0}", id_);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write(id_);
    }
}
