/*
 * Sends a PveStarAwardReq under request id 4366 (PVESTARAWARD_REQ); Packet must be set first,
 * since WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Protocol;
public class PveStarAwardRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.PVESTARAWARD_RESP; // the reply's id, which the handlers switch on
	private PveStarAwardReq packet;

	public PveStarAwardRequest() : base(4366)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public PveStarAwardReq Packet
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
