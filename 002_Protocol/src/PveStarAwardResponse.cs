/*
 * Decodes reply 4367 (PVESTARAWARD_RESP) into a fresh PveStarAwardReq on each read; ToString and
 * Packet use that object, which is null until read or set.
 */
using SelriRex;
using Protocol;
public class PveStarAwardResponse : AbstrGameResponse
{
	private PveStarAwardReq packet;

	public PveStarAwardResponse() : base(4367)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new PveStarAwardReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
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
