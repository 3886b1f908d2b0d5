/*
 * Decodes a cup-ranking reply into a new CupRankingReq, the same packet type CupRankRequest sends,
 * and exposes it through Packet.
 */
using SelriRex;

public class CupRankResponse : AbstrGameResponse
{
    private Protocol.CupRankingReq packet;
	
	public CupRankResponse()
        : base(0x0801)
    {
    }
	
	protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
		packet = new Protocol.CupRankingReq();
		packet.Read(reader);
    }

	public Protocol.CupRankingReq Packet
	{
		get
		{
			return packet;
		}

		set
		{
			packet = value;
		}
	}
}
