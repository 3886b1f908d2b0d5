/*
 * Sends a PveBeginReq under request id 4356 (PVEBEGIN_REQ); Packet must be set first, since
 * WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Log;
using Protocol;
public class PveBeginRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.PVEBEGIN_RESP; // the reply's id, which the handlers switch on
	private PveBeginReq packet;

	public PveBeginRequest() : base(4356)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public PveBeginReq Packet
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
