/*
 * Decodes reply 1545 (UPGRADESTAR_RESP) into a fresh UpgradeStarReq on each read; ToString and
 * Packet use that object, null until read or set.
 */
using SelriRex;
using Protocol;
public class UpgradeStarResponse : AbstrGameResponse
{
	private UpgradeStarReq packet;

	public UpgradeStarResponse() : base(1545)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new UpgradeStarReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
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
