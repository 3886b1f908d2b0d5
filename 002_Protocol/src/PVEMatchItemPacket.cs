/*
 * Sends a list of int item ids as a short count followed by each id. On reply it reads the base
 * fields and then one int result code. Apart from result, neither direction touches the public
 * fields.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Core;

public class PVEMatchItemPacket : RushPacket
{

    public short itemCount;
    public List<int> itemList = new List<int>();
    public Result result;
    public int lucci;
    public int silver;



    public PVEMatchItemPacket()
    {

    }

    public override string ToString()
    {
        return "<PVEMatchItemPacket>";
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        // The reply body after the base fields is a single int, stored as the Result enum.
        result = (Result)reader.ReadInt32();

        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        // A null list is replaced with an empty one, so the write sends a count of 0 instead of
        // failing on Count.
        if (itemList == null)
        {
            itemList = new List<int>();
        }
        writer.Write((short)itemList.Count);

        foreach (int i in itemList)
        {
            writer.Write(i);
        }
        WriteLogToFile.Instance.SendMessage(this);
    }
}
