/*
 * Heartbeat with the same layout as RushHeartBeatPacket but with no file logging. WriteTo sends
 * nHeartTime and then TimeTick after the base fields, while ReadFrom reads back only TimeTick.
 * writeToFiles in RushHttpController skips this type.
 */
using System;
using System.IO;
using SelriRex;

public class RushNHeartBeatPacket : RushPacket
{
    
    public long TimeTick = 0;
    public int nHeartTime = 0;
    

    public RushNHeartBeatPacket()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        TimeTick = reader.ReadInt64();
        
    }

    public override String ToString()
    {
        return string.Format("<RushNHeartBeatPacket> TimeTick={0}, nHeartTime={1}", TimeTick,nHeartTime);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(nHeartTime);
        writer.Write(TimeTick);
        
    }

 
}
