/*
 * Sends a PveUnlockReq under request id 4368 (PVEUNLOCK_REQ); Packet must be set first, since
 * WriteToEntity serializes it directly.
 */
using SelriRex;
using Protocol;
public class PveUnlockRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.PVEUNLOCK_RESP; // the reply's id, which the handlers switch on
	private PveUnlockReq packet;

	public PveUnlockRequest() : base(4368)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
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
