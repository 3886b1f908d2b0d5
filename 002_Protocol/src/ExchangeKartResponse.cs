/*
 * Decodes reply 1541 (EXCHANGEKART_RESP) into a fresh ExchangeKartReq on each read, and names the
 * result codes this reply can carry.
 */
using SelriRex;
using Protocol;
public class ExchangeKartResponse : AbstrGameResponse
{
	public enum ExchangeKartResponse_ErrorCode
	{
		/// <summary>
		/// Success is 0 because it is first and has no value of its own.
		/// </summary>
		Success,
		LOADING_AGAIN = 20001,
		CAR_COMPOSE_FAILED = 20016,
		Error = -1
	}

	private ExchangeKartReq packet;

	public ExchangeKartResponse() : base(1541)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new ExchangeKartReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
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
