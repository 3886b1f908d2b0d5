/*
 * Decodes reply 1547 (USEITEM_RESP) into a fresh UseItemReq on each read, and names the result
 * codes this reply can carry.
 */
using SelriRex;
using Protocol;
public class UseItemResponse : AbstrGameResponse
{
	public enum UseItemResponse_ErrorCode
	{
		/// <summary>
		/// Success is 0 because it comes first without a value, just below USE_ITEM1 = 1.
		/// </summary>
		Success,
		LOADING_AGAIN = 20001,
		USE_ITEM1 = 1,
		USE_ITEM2 = 2,
		Error = -1
	}

	private UseItemReq packet;

	public UseItemResponse() : base(1547)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		this.packet = new UseItemReq();
		this.packet.Read(reader);
	}

	public override string ToString()
	{
		return this.packet.ToString();
	}

	public UseItemReq Packet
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
