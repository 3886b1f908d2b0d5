using SelriRex;
using Protocol;
/// <summary>
/// Sends UPGRADEPAC_REQ (1542); the reply comes back as 1543.
/// </summary>
public class UpgradePACRequest : AbstrGameRequest
{
	private UpgradePACReq packet;

	public UpgradePACRequest() : base(1542)
	{
	}

	/// <summary>
	/// Packet must be set before sending, or this throws NullReferenceException.
	/// </summary>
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
