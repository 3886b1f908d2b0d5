/*
 * Request carrying a user index, a session key and an optional nested OilRep. Read accepts either
 * BinaryReader or DataStreamReader and takes the same sequence from both; Write emits it through
 * BinaryWriter. The sequence is user index, UTF-8 byte length, the key bytes, then a one-byte flag
 * that is 1 when an OilRep body follows. Copy, Read and Reuse fill the existing nested reply in
 * place when one is present.
 */
using System;
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{
public sealed class OilReq : RushPacket
{
    /// <summary>
    /// Null means no reply, and Write then sends flag 0 and no body.
    /// </summary>
    private OilRep rep;
    private int userIdx = -1;
    private string sessionKey = string.Empty;

    public OilReq() 
    {
    }

    /// <summary>
    /// The reply's three values are copied into this object's own OilRep, created if needed, so the
    /// two requests do not share it. A null source reply sets ours to null.
    /// </summary>
    public OilReq Copy(OilReq from)
    {
        if (this != from && from != null) {
            this.userIdx = from.userIdx;
            this.sessionKey = from.sessionKey;
            if (from.rep != null) {
                if (this.rep == null) {
                    this.rep = new OilRep();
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
    [Invar.InvarRule("Protocol.OilRep", "2")]
    public OilRep GetRep()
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
        this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
        // Other flag values leave the current reply untouched.
        if(from_.ReadSByte() == 1) {
            if(this.rep != null) {
                this.rep.Read(from_);
            } else {
                this.rep = new OilRep();
                this.rep.Read(from_);
            }
        }
        return this;
    }

    public OilReq Reuse()
    {
        this.userIdx = -1;
        this.sessionKey = string.Empty;
        // The reply is reset to -1 values but kept, so a following Write still sends flag 1 and
        // three -1 values.
        if(this.rep != null) {
            this.rep.Reuse();
        }
        return this;
    }

    [Invar.InvarRule("Protocol.OilRep", "2")]
    public OilReq SetRep(OilRep value)
    {
        this.rep = value;
        return this;
    }

    [Invar.InvarRule("string", "1")]
    public OilReq SetSessionKey(string value)
    {
        this.sessionKey = value;
        return this;
    }

    [Invar.InvarRule("int32", "0")]
    public OilReq SetUserIdx(int value)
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
        // Unlike the XML form, this uses the reply's ToString, so the nested part shows in brace
        // form.
        if(rep != null) {
            strb.Append(rep.ToString());
        } else {
            strb.Append("null");
        }
        strb.Append(" }");
        return strb.ToString();
    }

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

    /// <summary>
    /// Example: user 7, key "ab" and no reply give 4 + 4 + 2 + 1 = 11 bytes.
    /// </summary>
    override public RushPacket Write(BinaryWriter dest)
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
