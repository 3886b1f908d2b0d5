/*
 * Fetches a user's track records. The request is just the base header. A successful reply holds a
 * count followed by that many track, mode and record entries, which are split into three parallel
 * lists where index i in each list belongs to the same entry.
 */
using System;
using System.IO;
using System.Collections.Generic;

public class GetRecordPacket : RushPacket
{
    public Int32 Response;
    public String UserID;
    public Int16 TrackCount;
    public List<Int16> Track;
    public List<Byte> GameMode;
    public List<Int32> Record;

    public GetRecordPacket()
        : base()
    {
    }

    override public void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        Response = reader.ReadInt32();
        if (Response == (int)Errno.Result_SUCCESS)
        {
            // The lists are created only on success, so they remain null after a failed reply and
            // readers must check Response first.
            Track = new List<Int16>();
            GameMode = new List<Byte>();
            Record = new List<Int32>();

            TrackCount = reader.ReadInt16();
            for (int i = 0; i < TrackCount; ++i)
            {
                Track.Add(reader.ReadInt16());
                GameMode.Add(reader.ReadByte());
                Record.Add(reader.ReadInt32());
            }
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    override public void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        WriteLogToFile.Instance.SendMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<GetRecordPacket>");
    } // public override string ToString()
}
