/*
 * Reply 1029 parses a RankReq, the same packet type the request sends, and exposes it through
 * Packet and ToString.
 */
using SelriRex;
using Protocol;

internal class RankResponse : AbstrGameResponse
{
	private RankReq packet;

	public RankReq Packet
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

	public RankResponse()
		: base(1029)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		packet = new RankReq();
		packet.Read(reader);
	}

	public override string ToString()
	{
		return packet.ToString();
	}
}
