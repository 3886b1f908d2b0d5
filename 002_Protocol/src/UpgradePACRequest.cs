/*
 * Sends an UpgradePACReq under request id 1542 (UPGRADEPAC_REQ); Packet must be set first, since
 * WriteToEntity serializes it straight into the writer.
 */
using SelriRex;
using Protocol;
public class UpgradePACRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.UPGRADEPAC_RESP; // the reply's id, which the handlers switch on
	private UpgradePACReq packet;

	public UpgradePACRequest() : base(1542)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		this.packet.Write(writer);
	}

	public UpgradePACReq Packet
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
