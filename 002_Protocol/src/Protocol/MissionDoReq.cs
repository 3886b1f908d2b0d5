/*
 * Carries a user index, a session key, a mission index and an optional nested MissionDoRep, and
 * moves them between objects and two kinds of binary stream. Read and Write mirror each other
 * field for field: int32 user index, length-prefixed UTF-8 session key, mission index, then a
 * one-byte presence flag, followed by the reply body when the flag is 1. The two stream kinds
 * differ only for the mission index. BinaryReader and BinaryWriter carry it as length-prefixed
 * text, while DataStreamReader and DataStreamWriter carry it as an integer and convert it to and
 * from text. Copy and Reuse let one instance be refilled instead of allocated again.
 */
using System;
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{
public sealed class MissionDoReq : RushPacket
{
    /// <summary>
    /// Stays null until it is set, copied, or read with a presence flag of 1; Write checks it for
    /// null to choose the flag byte.
    /// </summary>
    private MissionDoRep rep;
    private int userIdx = -1;
    private string sessionKey = string.Empty;
    /// <summary>
    /// Kept as text even though the DataStream path sends it as an integer, so on that path it must
    /// hold a decimal integer.
    /// </summary>
    private string missionIdx = string.Empty;

    public MissionDoReq() 
    {
    }

    /// <summary>
    /// Returns this for chaining, and copying from itself or from null changes nothing. The nested
    /// reply is copied into this object's own MissionDoRep, created if needed, rather than shared.
    /// A null source reply sets ours to null.
    /// </summary>
    public MissionDoReq Copy(MissionDoReq from)
    {
        if (this != from && from != null) {
            this.userIdx = from.userIdx;
            this.sessionKey = from.sessionKey;
            this.missionIdx = from.missionIdx;
            if (from.rep != null) {
                if (this.rep == null) {
                    this.rep = new MissionDoRep();
                }
                this.rep.Copy(from.rep);
            }
            else {
                this.rep = null;
            }
        }
        return this;
    }

    /// <summary>
    /// The second argument matches the field's place in the Write order: here third, after user
    /// index and session key.
    /// </summary>
    [Invar.InvarRule("string", "2")]
    public string GetMissionIdx()
    {
        return this.missionIdx;
    }

    [Invar.InvarRule("Protocol.MissionDoRep", "3")]
    public MissionDoRep GetRep()
    {
        return this.rep;
    }

    [Invar.InvarRule("string", "1")]
    public string GetSessionKey()
    {
        return this.sessionKey;
    }

    [Invar.InvarRule("int32", "0")]
    public int GetUserIdx()
    {
        return this.userIdx;
    }

    override public RushPacket Read(BinaryReader from_)
    {
        this.userIdx = from_.ReadInt32();
        // The int32 prefix counts UTF-8 bytes, not characters, and is read before those bytes;
        // every later field depends on consuming exactly that many.
        this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
        this.missionIdx = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
        // Any flag other than 1 leaves the current rep as it was, so a reused instance can keep an
        // earlier reply.
        if(from_.ReadSByte() == 1) {
            // Reading into the existing reply refills its object instead of allocating a new one.
            if(this.rep != null) {
                this.rep.Read(from_);
            } else {
                this.rep = new MissionDoRep();
                this.rep.Read(from_);
            }
        }
        return this;
    }

    /// <summary>
    /// The nested reply is reset but kept, so a Write after Reuse still sends flag 1 and an empty
    /// reply.
    /// </summary>
    public MissionDoReq Reuse()
    {
        this.userIdx = -1;
        this.sessionKey = string.Empty;
        this.missionIdx = string.Empty;
        if(this.rep != null) {
            this.rep.Reuse();
        }
        return this;
    }

    [Invar.InvarRule("string", "2")]
    public MissionDoReq SetMissionIdx(string value)
    {
        this.missionIdx = value;
        return this;
    }

    [Invar.InvarRule("Protocol.MissionDoRep", "3")]
    public MissionDoReq SetRep(MissionDoRep value)
    {
        this.rep = value;
        return this;
    }

    [Invar.InvarRule("string", "1")]
    public MissionDoReq SetSessionKey(string value)
    {
        this.sessionKey = value;
        return this;
    }

    [Invar.InvarRule("int32", "0")]
    public MissionDoReq SetUserIdx(int value)
    {
        this.userIdx = value;
        return this;
    }

    /// <summary>
    /// The nested reply is shown through its XML form, not its own ToString.
    /// </summary>
    public override string ToString()
    {
        StringBuilder strb = new StringBuilder();
        strb.Append("{ ");
        strb.Append(this.GetType().ToString());
        strb.Append(", userIdx:");
        strb.Append(this.userIdx);
        strb.Append(", sessionKey:");
        strb.Append("\"" + sessionKey + "\"");
        strb.Append(", missionIdx:");
        strb.Append("\"" + missionIdx + "\"");
        strb.Append(", rep:");
        if(rep != null) {
            strb.Append(rep.ToStringXml("rep"));
        } else {
            strb.Append("null");
        }
        strb.Append(" }");
        return strb.ToString();
    }

    /// <summary>
    /// Values are appended as they are. With no nested reply the element self-closes, e.g. &lt;req
    /// userIdx="5" sessionKey="k" missionIdx="7"/&gt;.
    /// </summary>
    public string ToStringXml(string name)
    {
        StringBuilder rootStrb = new StringBuilder();
        StringBuilder attrStrb = new StringBuilder();
        StringBuilder subnodeStrb = new StringBuilder();
        attrStrb.Append(" userIdx=\"");
        attrStrb.Append(this.userIdx);
        attrStrb.Append("\"");
        attrStrb.Append(" sessionKey=\"");
        attrStrb.Append(this.sessionKey);
        attrStrb.Append("\"");
        attrStrb.Append(" missionIdx=\"");
        attrStrb.Append(this.missionIdx);
        attrStrb.Append("\"");
        if (this.rep != null) {
            subnodeStrb.Append(this.rep.ToStringXml("rep"));
        }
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
        dest.Write(this.userIdx);
        // The prefix is the byte count: "é" encodes to 2 bytes, so the written length is 2
        // although the string has one character.
        byte[] tmp_sessionKey = Encoding.UTF8.GetBytes(this.sessionKey);
        dest.Write(tmp_sessionKey.Length);
        dest.Write(tmp_sessionKey);
        byte[] tmp_missionIdx = Encoding.UTF8.GetBytes(this.missionIdx);
        dest.Write(tmp_missionIdx.Length);
        dest.Write(tmp_missionIdx);
        // The flag byte tells Read whether a reply body follows.
        if (this.rep != null) {
            dest.Write((System.SByte)1);
            this.rep.Write(dest);
        } else {
            dest.Write((System.SByte)0);
        }
        return this;
    }

    override public RushPacket Read(DataStreamReader from_)
    {
        this.userIdx = from_.ReadInt32();
        this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
        // On this path the mission index arrives as an integer rather than as length-prefixed
        // text, and is stored as decimal text, e.g. 42 becomes "42".
        this.missionIdx = from_.ReadInt32().ToString();
        if(from_.ReadSByte() == 1) {
            if(this.rep != null) {
                this.rep.Read(from_);
            } else {
                this.rep = new MissionDoRep();
                this.rep.Read(from_);
            }
        }
        return this;
    }

    override public RushPacket Write(DataStreamWriter dest)
    {
        dest.Write(this.userIdx);
        byte[] tmp_sessionKey = Encoding.UTF8.GetBytes(this.sessionKey);
        dest.Write(tmp_sessionKey.Length);
        dest.Write(tmp_sessionKey);
        // Int32.Parse throws when missionIdx is not decimal integer text within int range. That
        // includes the empty default left by the constructor or Reuse, so set a numeric index
        // before writing on this path.
        dest.Write(Int32.Parse(missionIdx));
        if (this.rep != null) {
            dest.Write((System.SByte)1);
            this.rep.Write(dest);
        } else {
            dest.Write((System.SByte)0);
        }
        return this;
    }
}

}
