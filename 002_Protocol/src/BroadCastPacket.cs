/*
 * Reads and writes the server's broadcast list. The layout is a 16-bit count, then that many
 * entries of user id, type and text, all kept in broadCastList. WriteTo emits the same layout
 * ReadFrom parses, and only ReadFrom logs through WriteLogToFile.
 */
using System.Collections.Generic;
using System.Text;
using SelriRex;

/// <summary>
/// Server broadcast (BroadCastResponse): a 16-bit count of messages, each the player it is
/// about, its type (3 last, 4 system; see broadCast.cs) and its text.
/// </summary>
public class BroadCastPacket : RushPacket
{
    public class BroadCast
    {
        public int uId;
        public int broadCastType;
        public string eventName;
    }

    public List<BroadCast> broadCastList = new List<BroadCast>();

    public override void ReadFrom(DataStreamReader reader)
    {
        base.ReadFrom(reader);
        // Clearing first lets one packet object be read again without the earlier entries piling
        // up.
        broadCastList.Clear();
        short count = reader.ReadInt16();
        for (int i = 0; i < count; i++)
        {
            BroadCast b = new BroadCast();
            b.uId = reader.ReadInt32();
            b.broadCastType = reader.ReadInt32();
            b.eventName = reader.ReadString16();
            broadCastList.Add(b);
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        base.WriteTo(writer);
        // The count is cast to short, so only lists of up to 32767 entries round-trip.
        writer.Write((short)broadCastList.Count);
        foreach (BroadCast b in broadCastList)
        {
            writer.Write(b.uId);
            writer.Write(b.broadCastType);
            writer.WriteString16(b.eventName);
        }
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder("<BroadCastPacket>");
        foreach (BroadCast b in broadCastList)
        {
            // Each entry prints as uId,type,text followed by a tab.
            sb.Append(b.uId).Append(",").Append(b.broadCastType).Append(",").Append(b.eventName).Append("\t");
        }
        return sb.ToString();
    }
}
