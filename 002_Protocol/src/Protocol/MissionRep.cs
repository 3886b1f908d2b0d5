/*
 * Reply carrying a result code, a dictionary of MissionInfo entries keyed by int32, and a
 * month-card time value. It is sent as the code, an entry count, each entry's int32 key followed
 * by its MissionInfo body, and finally the month-card value; both stream kinds use this order.
 * MissionReq embeds this type as its optional reply and copies, reads and resets it through the
 * methods here. The dictionary object is shared with callers through GetMissionDic and
 * SetMissionDic, so Read, Copy and Reuse clear whatever dictionary is currently set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{

public sealed class MissionRep : RushPacket
{
    private int code = -1;
    /// <summary>
    /// Starts empty rather than null, so Count and enumeration work on a fresh instance.
    /// </summary>
    private Dictionary<int, MissionInfo> missionDic = new Dictionary<int, MissionInfo>();
    private int monthCardLeftTime = -1;

    public MissionRep() 
    {
    }

    /// <summary>
    /// Clears our dictionary and adds the source's entries. The MissionInfo values are the same
    /// objects as in the source, so changing one through either reply changes both.
    /// </summary>
    public MissionRep Copy(MissionRep from)
    {
        if (this != from && from != null) {
            this.code = from.code;
            this.missionDic.Clear();
            foreach (KeyValuePair<int, MissionInfo> kvp in from.missionDic) {
                this.missionDic.Add(kvp.Key, kvp.Value);
            }
            this.monthCardLeftTime = from.monthCardLeftTime;
        }
        return this;
    }

    [Invar.InvarRule("int32", "0")]
    public int GetCode()
    {
        return this.code;
    }

    [Invar.InvarRule("map<int32,Protocol.MissionInfo>", "1")]
    public Dictionary<int, MissionInfo> GetMissionDic()
    {
        // Returns the live dictionary, not a copy.
        return this.missionDic;
    }

    [Invar.InvarRule("int32", "2")]
    public int GetMonthCardLeftTime()
    {
        return this.monthCardLeftTime;
    }

    override public RushPacket Read(BinaryReader from_)
    {
        this.code = from_.ReadInt32();
        this.missionDic.Clear();
        // Written as a signed Count and read back unsigned. Both are 4 bytes, so counts up to
        // int.MaxValue round-trip unchanged.
        uint tmp_missionDicCount = from_.ReadUInt32();
        for(uint i = 0; i < tmp_missionDicCount; ++i) {
            Int32 key = from_.ReadInt32();
            MissionInfo val = new MissionInfo();
            val.Read(from_);
            // A key that appears twice in the stream keeps the later entry, so the dictionary can
            // end up smaller than the count read.
            if(!this.missionDic.ContainsKey(key)) {
                this.missionDic.Add(key, val);
            } else {
                this.missionDic[key] = val;
            }
        }
        // Read after the entries, so an entry count that does not match the stream would take this
        // value from the wrong bytes.
        this.monthCardLeftTime = from_.ReadInt32();
        return this;
    }

    public MissionRep Reuse()
    {
        this.code = -1;
        this.missionDic.Clear();
        this.monthCardLeftTime = -1;
        return this;
    }

    [Invar.InvarRule("int32", "0")]
    public MissionRep SetCode(int value)
    {
        this.code = value;
        return this;
    }

    [Invar.InvarRule("map<int32,Protocol.MissionInfo>", "1")]
    public MissionRep SetMissionDic(Dictionary<int, MissionInfo> value)
    {
        // Stores the given dictionary itself, so later Read, Copy or Reuse calls clear and refill
        // that same object.
        this.missionDic = value;
        return this;
    }

    [Invar.InvarRule("int32", "2")]
    public MissionRep SetMonthCardLeftTime(int value)
    {
        this.monthCardLeftTime = value;
        return this;
    }

    public override string ToString()
    {
        StringBuilder strb = new StringBuilder();
        strb.Append("{ ");
        strb.Append(this.GetType().ToString());
        strb.Append(", code:");
        strb.Append(this.code);
        strb.Append(", missionDic:");
        // Only the entry count is shown, e.g. "[2]", not the entries.
        strb.Append("[" + missionDic.Count + "]");
        strb.Append(", monthCardLeftTime:");
        strb.Append(this.monthCardLeftTime);
        strb.Append(" }");
        return strb.ToString();
    }

    public string ToStringXml(string name)
    {
        StringBuilder rootStrb = new StringBuilder();
        StringBuilder attrStrb = new StringBuilder();
        StringBuilder subnodeStrb = new StringBuilder();
        attrStrb.Append(" code=\"");
        attrStrb.Append(this.code);
        attrStrb.Append("\"");
        // An empty dictionary adds no child nodes, so the element self-closes with just the code
        // and month-card attributes.
        if(this.missionDic.Count > 0) {
            subnodeStrb.Append("<missionDic>");
            foreach (KeyValuePair<int, MissionInfo> kvp in this.missionDic) {
                Int32 key = kvp.Key;
                subnodeStrb.Append("<k1 value=\"");
                subnodeStrb.Append(key.ToString());
                subnodeStrb.Append("\">");
                MissionInfo val = kvp.Value;
                subnodeStrb.Append(val.ToStringXml("v1"));
            }
            subnodeStrb.Append("</missionDic>");
        }
        // Appended to the attributes after the dictionary loop, so it still appears in the opening
        // tag ahead of any child nodes.
        attrStrb.Append(" monthCardLeftTime=\"");
        attrStrb.Append(this.monthCardLeftTime);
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

    override public RushPacket Write(BinaryWriter dest)
    {
        dest.Write(this.code);
        // Example: code 0, two entries and month-card 100 take 4 + 4 + 2 × (4 + 9) + 4 = 38 bytes.
        dest.Write(this.missionDic.Count);
        // Entries go out in the dictionary's enumeration order. Read rebuilds by key, so that
        // order does not change the result.
        foreach (KeyValuePair<int, MissionInfo> kvp in missionDic) {
            Int32 key = kvp.Key;
            dest.Write(key);
            MissionInfo val = kvp.Value;
            val.Write(dest);
        }
        dest.Write(this.monthCardLeftTime);
        return this;
    }

    override public RushPacket Read(DataStreamReader from_)
    {
        this.code = from_.ReadInt32();
        this.missionDic.Clear();
        // Same sequence as the BinaryReader overload; change both together with the two Write
        // overloads.
        uint tmp_missionDicCount = from_.ReadUInt32();
        for(uint i = 0; i < tmp_missionDicCount; ++i) {
            Int32 key = from_.ReadInt32();
            MissionInfo val = new MissionInfo();
            val.Read(from_);
            if(!this.missionDic.ContainsKey(key)) {
                this.missionDic.Add(key, val);
            } else {
                this.missionDic[key] = val;
            }
        }
        this.monthCardLeftTime = from_.ReadInt32();
        return this;
    }

    override public RushPacket Write(DataStreamWriter dest)
    {
        dest.Write(this.code);
        dest.Write(this.missionDic.Count);
        foreach (KeyValuePair<int, MissionInfo> kvp in missionDic) {
            Int32 key = kvp.Key;
            dest.Write(key);
            MissionInfo val = kvp.Value;
            val.Write(dest);
        }
        dest.Write(this.monthCardLeftTime);
        return this;
    }
}

}
