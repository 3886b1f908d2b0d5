/*
 * Requests a random item with nothing written beyond the base fields. It reads back a result code
 * followed by lucci, silver and two ids. Those four values are read only when the result is
 * SUCCESS; otherwise they keep their previous values.
 */
using System.IO;
using Core;

public class PVERandomItemPacket : RushPacket
{

    public Result result;
    public int lucci;
    public int silver;
    public int id1;
    public int id2;


    public PVERandomItemPacket()
    {

    }

    public override string ToString()
    {
        return "<PVERandomItemPacket>";
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        result = (Result)reader.ReadInt32();

        if (result == Result.SUCCESS)
        {
            this.lucci = reader.ReadInt32();
            this.silver = reader.ReadInt32();
            this.id1 = reader.ReadInt32();
            this.id2 = reader.ReadInt32();
        }

        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);

        WriteLogToFile.Instance.SendMessage(this);
    }
}
