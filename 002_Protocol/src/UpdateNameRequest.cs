/*
 * Request 1026 sends an UpdateNameReq through that packet's own Write, and the packet must be
 * assigned before sending.
 */
using SelriRex;
using Protocol;

internal class UpdateNameRequest : AbstrGameRequest
{
	private UpdateNameReq packet;

	public UpdateNameReq Packet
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

	public UpdateNameRequest()
		: base(1026)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		packet.Write(writer);
	}
}
