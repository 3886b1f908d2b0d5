/*
 * Sends an ExchangeKartReq under request id 1540 (EXCHANGEKART_REQ); Packet must be set first,
 * since WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Protocol;
public class ExchangeKartRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.EXCHANGEKART_RESP; // the reply's id, which the handlers switch on
	private ExchangeKartReq packet;

	public ExchangeKartRequest() : base(1540)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public ExchangeKartReq Packet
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
