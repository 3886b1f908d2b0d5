/*
 * Reply 781 creates a new RushItemPacket on each read, fills it through ReadFrom and leaves it in
 * Packet.
 */
using SelriRex;

public class PvpUseItemResponse : AbstrGameResponse
{
	private RushItemPacket packet;

	public RushItemPacket Packet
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

	public PvpUseItemResponse()
		: base(781)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		packet = new RushItemPacket();
		packet.ReadFrom(reader);
	}
}
