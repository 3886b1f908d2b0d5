/*
 * Sends a PveEndReq under request id 4358 (PVEEND_REQ); Packet must be set first, since
 * WriteToEntity serializes it directly.
 */
using SelriRex;
using Protocol;
public class PveEndRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.PVEEND_RESP; // the reply's id, which the handlers switch on
	private PveEndReq packet;

	public PveEndRequest() : base(4358)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public PveEndReq Packet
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
