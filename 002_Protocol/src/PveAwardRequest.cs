/*
 * Sends a PveAwardReq under request id 4364 (PVEAWARD_REQ); Packet must be set first, since
 * WriteToEntity serializes it directly.
 */
using SelriRex;
using Protocol;
public class PveAwardRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.PVEAWARD_RESP; // the reply's id, which the handlers switch on
	private PveAwardReq packet;

	public PveAwardRequest() : base(4364)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public PveAwardReq Packet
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
