/*
 * Sends an UpgradeStarReq under request id 1544 (UPGRADESTAR_REQ); Packet must be set first, since
 * WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Protocol;
public class UpgradeStarRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.UPGRADESTAR_RESP; // the reply's id, which the handlers switch on
	private UpgradeStarReq packet;

	public UpgradeStarRequest() : base(1544)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public UpgradeStarReq Packet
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
