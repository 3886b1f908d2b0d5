/*
 * Sends a CupRankingReq: assign Packet, then WriteToEntity serializes it with the packet's own
 * Write.
 */
using SelriRex;

public class CupRankRequest : AbstrGameRequest
{
    private Protocol.CupRankingReq packet;
	public CupRankRequest()
        :base(0x0800)
    {
	}

	protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
		packet.Write(writer);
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
