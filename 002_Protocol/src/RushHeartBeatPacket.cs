/*
 * Heartbeat packet that logs each send and receive through WriteLogToFile. WriteTo sends
 * nHeartTime as an Int32 and then TimeTick as an Int64, after the base fields. ReadFrom reads back
 * only an Int64 TimeTick, so nHeartTime keeps its current value on a received packet.
 */
using System;
using System.IO;
using SelriRex;

public class RushHeartBeatPacket : RushPacket
{
    public long TimeTick = 0;
    public int nHeartTime = 0;

    public RushHeartBeatPacket()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        TimeTick = reader.ReadInt64();
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override String ToString()
    {
        return string.Format("<RushHeartBeatPacket> TimeTick={0}, nHeartTime={1}", TimeTick,nHeartTime);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(nHeartTime);
        writer.Write(TimeTick);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
