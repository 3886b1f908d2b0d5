/*
 * Decodes reply 4369 (PVEUNLOCK_RESP) into a fresh PveUnlockReq on each read; ToString and Packet
 * use that object, which is null until read or set.
 */
using SelriRex;
using Protocol;
public class PveUnlockResponse : AbstrGameResponse
{
	private PveUnlockReq packet;

	public PveUnlockResponse() : base(4369)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new PveUnlockReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public PveUnlockReq Packet
	{
		get
		{
			return this.packet;
		}
		set
		{
			this.packet = value;
		}
	}
}
