/*
 * Decodes reply 4353 (PVERANKING_RESP) into a fresh PveRankingReq on each read; ToString and
 * Packet use that object, which is null until read or set.
 */
using SelriRex;
using Log;
using Protocol;
public class PveRankingResponse : AbstrGameResponse
{
	private PveRankingReq packet;

	public PveRankingResponse() : base(4353)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new PveRankingReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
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
