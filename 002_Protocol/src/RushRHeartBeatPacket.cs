/*
 * Heartbeat packet on the DataStream reader and writer: it sends nHeartTime and then TimeTick
 * after the base fields, and reads back only TimeTick.
 */
using SelriRex;

//  游戏心跳包
public class RushRHeartBeatPacket : RushPacket
{
	public long TimeTick;
	public int nHeartTime;

	public RushRHeartBeatPacket()
	{
	}

	public override string ToString()
	{
		return string.Format("<RushRHeartBeatPacket> TimeTick={0}, nHeartTime={1}", this.TimeTick, this.nHeartTime);
	}

	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);
		this.TimeTick = reader.ReadInt64();
	}

	public override void WriteTo(DataStreamWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(this.nHeartTime);
		writer.Write(this.TimeTick);
	}
}
