/*
 * Sends a ChangeKartReq under request id 1538 (CHANGEKART_REQ); Packet must be set first, since
 * WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Protocol;
public class ChangeKartRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.CHANGEKART_RESP; // the reply's id, which the handlers switch on
	private ChangeKartReq packet;

	public ChangeKartRequest() : base(1538)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public ChangeKartReq Packet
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
