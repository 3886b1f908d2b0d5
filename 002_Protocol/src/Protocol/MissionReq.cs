/*
 * Request carrying a user index, a session key and an optional nested MissionRep, shaped like
 * MissionDoReq but without a mission index. Both stream kinds take the same sequence: user index,
 * UTF-8 byte length, the key bytes, then a one-byte flag that is 1 when a MissionRep body follows.
 * Copy, Read and Reuse fill the nested reply in place when one exists, so an instance can be used
 * again without new allocations.
 */
using System;
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{
public sealed class MissionReq : RushPacket
{
    /// <summary>
    /// Null means no reply is sent, and Write emits flag 0 in that case.
    /// </summary>
    private MissionRep rep;
    private int userIdx = -1;
    private string sessionKey = string.Empty;

    public MissionReq() 
    {
    }

    /// <summary>
    /// The reply is copied through MissionRep.Copy into this object's own instance, so the
    /// dictionary is separate but its MissionInfo values are shared with the source. A null source
    /// reply sets ours to null, and copying from itself or null does nothing.
    /// </summary>
    public MissionReq Copy(MissionReq from)
    {
        if (this != from && from != null) {
            this.userIdx = from.userIdx;
            this.sessionKey = from.sessionKey;
            if (from.rep != null) {
                if (this.rep == null) {
                    this.rep = new MissionRep();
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
    /// Index 2 matches the field's place in the Write order.
    /// </summary>
    [Invar.InvarRule("Protocol.MissionRep", "2")]
    public MissionRep GetRep()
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
        // The length prefix is read first and gives the number of UTF-8 bytes to take. An empty
        // key arrives as length 0 with no bytes.
        this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
        // Other flag values leave the current reply as it was.
        if(from_.ReadSByte() == 1) {
            if(this.rep != null) {
                this.rep.Read(from_);
            } else {
                this.rep = new MissionRep();
                this.rep.Read(from_);
            }
        }
        return this;
    }

    public MissionReq Reuse()
    {
        this.userIdx = -1;
        this.sessionKey = string.Empty;
        // The reply is reset in place, which clears its dictionary, and stays non-null, so the
        // next Write still sends flag 1.
        if(this.rep != null) {
            this.rep.Reuse();
        }
        return this;
    }

    [Invar.InvarRule("Protocol.MissionRep", "2")]
    public MissionReq SetRep(MissionRep value)
    {
        this.rep = value;
        return this;
    }

    [Invar.InvarRule("string", "1")]
    public MissionReq SetSessionKey(string value)
    {
        this.sessionKey = value;
        return this;
    }

    [Invar.InvarRule("int32", "0")]
    public MissionReq SetUserIdx(int value)
    {
        this.userIdx = value;
        return this;
    }

    public override string ToString()
    {
        StringBuilder strb = new StringBuilder();
        strb.Append("{ ");
        strb.Append(this.GetType().ToString());
        strb.Append(", userIdx:");
        strb.Append(this.userIdx);
        strb.Append(", sessionKey:");
        strb.Append("\"" + sessionKey + "\"");
        strb.Append(", rep:");
        // The nested reply appears in XML form, dictionary entries included, inside the brace
        // text.
        if(rep != null) {
            strb.Append(rep.ToStringXml("rep"));
        } else {
            strb.Append("null");
        }
        strb.Append(" }");
        return strb.ToString();
    }

    /// <summary>
    /// With no reply the element self-closes; otherwise the reply's XML becomes a child element
    /// named rep.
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
        // For key "abc" this writes the int32 3, then three bytes.
        byte[] tmp_sessionKey = Encoding.UTF8.GetBytes(this.sessionKey);
        dest.Write(tmp_sessionKey.Length);
        dest.Write(tmp_sessionKey);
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
        // Same flag handling as the BinaryReader overload; the two Read methods and the two Write
        // methods must stay in step.
        if(from_.ReadSByte() == 1) {
            if(this.rep != null) {
                this.rep.Read(from_);
            } else {
                this.rep = new MissionRep();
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
