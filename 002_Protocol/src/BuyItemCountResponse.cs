/*
 * Decodes reply 4361 (BUYITEMCOUNT_RESP) into a fresh BuyItemCountReq on each read; ToString and
 * Packet use that object, which is null until a read or a set.
 */
using SelriRex;
using Protocol;
public class BuyItemCountResponse : AbstrGameResponse
{
	private BuyItemCountReq packet;

	public BuyItemCountResponse() : base(4361)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new BuyItemCountReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public BuyItemCountReq Packet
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
