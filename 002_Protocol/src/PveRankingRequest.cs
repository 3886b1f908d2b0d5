/*
 * Sends a PveRankingReq under request id 4352 (PVERANKING_REQ); Packet must be set first, since
 * WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Log;
using Protocol;
public class PveRankingRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.PVERANKING_RESP; // the reply's id, which the handlers switch on
	private PveRankingReq packet;

	public PveRankingRequest() : base(4352)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public PveRankingReq Packet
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
