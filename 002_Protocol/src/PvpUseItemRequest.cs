/*
 * Request 780 wraps a RushItemPacket, which serializes itself through WriteTo rather than Write.
 */
using SelriRex;

public class PvpUseItemRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.PVPUSEITEM_RESP; // the reply's id, which the handlers switch on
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

	public PvpUseItemRequest()
		: base(780)
	{
	}

	/// <summary>
	/// Packet must be assigned before writing.
	/// </summary>
	protected override void WriteToEntity(DataStreamWriter writer)
	{
		packet.WriteTo(writer);
	}
}
