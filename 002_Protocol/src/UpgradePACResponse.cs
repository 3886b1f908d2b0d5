/*
 * Decodes reply 1543 (UPGRADEPAC_RESP) into a fresh UpgradePACReq on each read, and names the
 * result codes this reply can carry.
 */
using SelriRex;
using Log;
using Protocol;
public class UpgradePACResponse : AbstrGameResponse
{
	public enum UpgradePACResponse_ErrorCode
	{
		/// <summary>
		/// Success must stay first to keep the value 0, as it has no number of its own; every other
		/// member is numbered explicitly, so their order does not matter.
		/// </summary>
		Success,
		LOADING_AGAIN = 20001,
		NOT_ENOUGH_MONEY = 30009,
		WRONG_TYPE = 20008,
		NOT_ENOUGH_CAR_LEVEL = 20009,
		NOT_ENOUGH_SYSTE = 20010,
		Error = -1
	}

	private UpgradePACReq packet;

	public UpgradePACResponse() : base(1543)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new UpgradePACReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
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
