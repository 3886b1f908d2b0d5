/*
 * Write-only packet: the base fields followed by the order id as a 64-bit integer.
 */
using System.IO;

public class OnPaySuccessPacketBack : RushPacket
{
	private long orderid;
	public OnPaySuccessPacketBack(long Orderid)
	{
		this.orderid = Orderid;
	}
	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(this.orderid);
	}
}
