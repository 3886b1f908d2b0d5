/*
 * Reply with red and blue camp win counts. ReadFrom reads a response code after the base header
 * and fills the type, both win totals and a time string only when that code is 0. WriteTo sends
 * just the base header.
 */
using System.IO;
using System.Text;

public class RushVsCampPacket : RushPacket
{
    public int Response;
    public short nType;
    public int nRedWin;
    public int nBlueWin;
    public string ResTime;

    public RushVsCampPacket()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);

        Response = reader.ReadInt32();
        if (Response == 0)
        {
            //Type
            nType = reader.ReadInt16();
            //red
            nRedWin = reader.ReadInt32();
            //blue
            nBlueWin = reader.ReadInt32();

            // The time text is a 16-bit byte count followed by that many UTF-8 bytes.
            int Length = reader.ReadInt16();

            ResTime = Encoding.UTF8.GetString(reader.ReadBytes(Length));
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<RushVsCampPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
