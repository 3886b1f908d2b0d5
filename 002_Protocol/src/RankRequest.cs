/*
 * Request 1028, whose payload is whatever the assigned RankReq writes. Packet must be set before
 * sending.
 */
using SelriRex;
using Protocol;

internal class RankRequest : AbstrGameRequest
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

	public RankRequest()
		: base(1028)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		packet.Write(writer);
	}
}
