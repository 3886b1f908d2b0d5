/*
 * Holds one mission's progress entry: an int32 mission index, an int32 schedule and a one-byte
 * award status. Every Read and Write overload takes the fields in that same order. Through
 * BinaryWriter an entry is 4 + 4 + 1 = 9 bytes. MissionRep reads and writes these entries as its
 * dictionary values. Copy and Reuse refill an instance, either from another one or back to the
 * defaults of -1, -1 and 0.
 */
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{
public sealed class MissionInfo : RushPacket
{
    /// <summary>
    /// -1 marks an unset value and is what Reuse restores.
    /// </summary>
    private int missionIdx = -1;
    private int schedule = -1;
    private byte awardStatus = 0;

    public MissionInfo() 
    {
    }

    /// <summary>
    /// Copies the three values. Copying from itself or from null leaves this unchanged and still
    /// returns this.
    /// </summary>
    public MissionInfo Copy(MissionInfo from)
    {
        if (this != from && from != null) {
            this.missionIdx = from.missionIdx;
            this.schedule = from.schedule;
            this.awardStatus = from.awardStatus;
        }
        return this;
    }

    /// <summary>
    /// Index 2 matches the field's place in the Write order.
    /// </summary>
    [Invar.InvarRule("uint8", "2")]
    public byte GetAwardStatus()
    {
        return this.awardStatus;
    }

    [Invar.InvarRule("int32", "0")]
    public int GetMissionIdx()
    {
        return this.missionIdx;
    }

    [Invar.InvarRule("int32", "1")]
    public int GetSchedule()
    {
        return this.schedule;
    }

    override public RushPacket Read(BinaryReader from_)
    {
        this.missionIdx = from_.ReadInt32();
        this.schedule = from_.ReadInt32();
        // Reads exactly one byte, matching the single byte BinaryWriter emits for a byte field.
        this.awardStatus = from_.ReadByte();
        return this;
    }

    public MissionInfo Reuse()
    {
        this.missionIdx = -1;
        this.schedule = -1;
        this.awardStatus = 0;
        return this;
    }

    [Invar.InvarRule("uint8", "2")]
    public MissionInfo SetAwardStatus(byte value)
    {
        this.awardStatus = value;
        return this;
    }

    [Invar.InvarRule("int32", "0")]
    public MissionInfo SetMissionIdx(int value)
    {
        this.missionIdx = value;
        return this;
    }

    [Invar.InvarRule("int32", "1")]
    public MissionInfo SetSchedule(int value)
    {
        this.schedule = value;
        return this;
    }

    public override string ToString()
    {
        StringBuilder strb = new StringBuilder();
        strb.Append("{ ");
        strb.Append(this.GetType().ToString());
        strb.Append(", missionIdx:");
        strb.Append(this.missionIdx);
        strb.Append(", schedule:");
        strb.Append(this.schedule);
        strb.Append(", awardStatus:");
        strb.Append(this.awardStatus);
        strb.Append(" }");
        return strb.ToString();
    }

    /// <summary>
    /// There are never child nodes, so the element always self-closes, e.g. &lt;v1 missionIdx="3"
    /// schedule="10" awardStatus="1"/&gt;.
    /// </summary>
    public string ToStringXml(string name)
    {
        StringBuilder rootStrb = new StringBuilder();
        StringBuilder attrStrb = new StringBuilder();
        StringBuilder subnodeStrb = new StringBuilder();
        attrStrb.Append(" missionIdx=\"");
        attrStrb.Append(this.missionIdx);
        attrStrb.Append("\"");
        attrStrb.Append(" schedule=\"");
        attrStrb.Append(this.schedule);
        attrStrb.Append("\"");
        attrStrb.Append(" awardStatus=\"");
        attrStrb.Append(this.awardStatus);
        attrStrb.Append("\"");
        rootStrb.Append("<");
        rootStrb.Append(name);
        rootStrb.Append(attrStrb);
        if(subnodeStrb.Length == 0) {
            rootStrb.Append("/>");
        }
        else {
            rootStrb.Append(">");
            rootStrb.Append(subnodeStrb);
            rootStrb.Append("</");
            rootStrb.Append(name);
            rootStrb.Append(">");
        }
        return rootStrb.ToString();
    }

    /// <summary>
    /// Field order here must match both Read overloads. For example, missionIdx 3, schedule 10 and
    /// awardStatus 1 become 4 + 4 + 1 bytes.
    /// </summary>
    override public RushPacket Write(BinaryWriter dest)
    {
        dest.Write(this.missionIdx);
        dest.Write(this.schedule);
        dest.Write(this.awardStatus);
        return this;
    }

    override public RushPacket Read(DataStreamReader from_)
    {
        this.missionIdx = from_.ReadInt32();
        this.schedule = from_.ReadInt32();
        this.awardStatus = from_.ReadByte();
        return this;
    }

    override public RushPacket Write(DataStreamWriter dest)
    {
        dest.Write(this.missionIdx);
        dest.Write(this.schedule);
        dest.Write(this.awardStatus);
        return this;
    }
}

}
