/*
 * Sends a KartPortReq under request id 1536 (KARTPORT_REQ); Packet must be set first, since
 * WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Log;
using Protocol;
public class KartPortRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.KARTPORT_RESP; // the reply's id, which the handlers switch on
	private KartPortReq packet;

	public KartPortRequest() : base(1536)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public KartPortReq Packet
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
