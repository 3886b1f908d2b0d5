/// <summary>
/// Has no fields and overrides no read or write of its own.
/// </summary>
public class ItemSuccessPacket : Packet
{
	public ItemSuccessPacket()
	{
	}

	public override string ToString()
	{
        return string.Format("<ItemSuccessPacket>");
	} // public override string ToString()
}
