/*
 * Reply 5377 parses a SportReq into a fresh object and exposes it through Packet, and ToString
 * delegates to that packet.
 */
using SelriRex;
using Protocol;

internal class SportResponse : AbstrGameResponse
{
	private SportReq packet;

	public SportReq Packet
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

	public SportResponse()
		: base(5377)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		packet = new SportReq();
		packet.Read(reader);
	}

	public override string ToString()
	{
		return packet.ToString();
	}
}
