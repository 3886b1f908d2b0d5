/*
 * Abstract base for network messages. ReadFrom and WriteTo do nothing here and are overridden per
 * message, while Serialize passes the packet and mode to RushPacketFactory.Inst.
 */
using System.IO;

public abstract class Packet : Serializable
{
    public float recvTick_;

	protected Packet ()
	{

	}

	public virtual void ReadFrom(BinaryReader reader)
	{

	}

	public virtual byte[] Serialize(SendDataMode mode)
	{
		return RushPacketFactory.Inst.Serialize(this, mode);
	}

    public virtual void WriteTo(BinaryWriter writer)
    {
        
    }
}
