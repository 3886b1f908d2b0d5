/*
 * Decodes reply 4363 (USEGAMEITEM_RESP) into a fresh UseGameItemReq on each read; ToString and
 * Packet use that object, null until read or set.
 */
using SelriRex;
using Protocol;
public class UseGameItemResponse : AbstrGameResponse
{
	private UseGameItemReq packet;

	public UseGameItemResponse() : base(4363)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new UseGameItemReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public UseGameItemReq Packet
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
