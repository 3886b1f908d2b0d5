/*
 * Holds a request made of a user index, a session key, an index and an optional nested
 * PveUnlockRep. It is serialized as an int32 user index, an int32 UTF-8 byte count, the key bytes
 * and an int32 index. A one-byte presence flag follows, then the reply's own 13 bytes when the
 * flag is 1. Copy and Reuse treat the nested reply as owned, copying into it or resetting it in
 * place. On the DataStream path the nested reply logs itself through its own overloads, separately
 * from this packet.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using SelriRex;

namespace Protocol
{  
  public sealed class PveUnlockReq : RushPacket
  {
    [Invar.InvarRule("int32", "0")]
    public int GetUserIdx() {
      return userIdx; 
    }

    [Invar.InvarRule("int32", "0")]
    public PveUnlockReq SetUserIdx(int value) {
      userIdx = value;
      return this; 
    }

    [Invar.InvarRule("string", "1")]
    public string GetSessionKey() {
      return sessionKey; 
    }

    [Invar.InvarRule("string", "1")]
    public PveUnlockReq SetSessionKey(string value) {
      sessionKey = value;
      return this; 
    }

    [Invar.InvarRule("int32", "2")]
    public int GetPveIdx() {
      return pveIdx; 
    }

    [Invar.InvarRule("int32", "2")]
    public PveUnlockReq SetPveIdx(int value) {
      pveIdx = value;
      return this; 
    }

    [Invar.InvarRule("Protocol.PveUnlockRep", "3")]
    public PveUnlockRep GetRep() {
      return rep; 
    }

    [Invar.InvarRule("Protocol.PveUnlockRep", "3")]
    public PveUnlockReq SetRep(PveUnlockRep value) {
      rep = value;
      return this; 
    }

    public PveUnlockReq()
    {
    }

    /// <summary>
    /// Copies into the existing rep, creating one only when it is missing, so the two requests
    /// never share a nested reply. A source without a rep clears this one's.
    /// </summary>
    public PveUnlockReq Copy(PveUnlockReq from) {
      if (!(System.Object.ReferenceEquals(this, from)) && null != from) {
        userIdx = from.userIdx;
        sessionKey = from.sessionKey;
        pveIdx = from.pveIdx;
        if (null != from.rep) {
          if (null == rep) {
            rep = new PveUnlockRep();
          }
          rep.Copy(from.rep);
        }
        else {
          rep = null;
        }
      }
      return this;
    }

    /// <summary>
    /// Resets the nested rep in place instead of dropping it. A request that once carried a reply
    /// still writes flag 1, followed by the reset values.
    /// </summary>
    public PveUnlockReq Reuse() {
      userIdx = -1;
      sessionKey = string.Empty;
      pveIdx = -1;
      if (null != rep) {
        rep.Reuse();
      }
      return this;
    }

    /// <summary>
    /// The key comes as an int32 count of bytes, not characters, followed by that many bytes
    /// decoded as UTF-8.
    /// </summary>
    public override RushPacket Read(System.IO.BinaryReader from_) {
      userIdx = from_.ReadInt32();
      sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
      pveIdx = from_.ReadInt32();
      // Only a flag of exactly 1 reads a nested reply, reusing any existing rep. Any other value
      // reads nothing more for it.
      if (1 == from_.ReadSByte()) {
        if (null == rep) {
          rep = new PveUnlockRep();
        }
        rep.Read(from_);
      }
      return this;
    }

    public override RushPacket Write(System.IO.BinaryWriter dest) {
      dest.Write((System.Int32)userIdx);
      // Encoding.GetBytes throws ArgumentNullException on a null key. The initializer and Reuse
      // both set string.Empty. For the key ab the prefix is 2, and with a rep the packet totals
      // 4+4+2+4+1+13 = 28 bytes.
      byte[] sessionKey_array = System.Text.Encoding.UTF8.GetBytes(sessionKey);
      dest.Write((System.Int32)sessionKey_array.Length);
      dest.Write(sessionKey_array);
      dest.Write((System.Int32)pveIdx);
      if (null != rep) {
        dest.Write((sbyte)1);
        rep.Write(dest);
      }
      else {
        dest.Write((sbyte)0);
      }
      return this;
    }

    public override RushPacket Read(SelriRex.DataStreamReader from_) {
      userIdx = from_.ReadInt32();
      sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
      pveIdx = from_.ReadInt32();
      // Reads the flag as a byte, where the BinaryReader overload reads an sbyte. Both see the
      // one-byte value 1.
      if (1 == from_.ReadByte()) {
        if (null == rep) {
          rep = new PveUnlockRep();
        }
        rep.Read(from_);
      }
      WriteLogToFile.Instance.ReceiveMessage(this);
      return this;
    }
    
    public override RushPacket Write(SelriRex.DataStreamWriter dest) {
      dest.Write((System.Int32)userIdx);
      byte[] sessionKey_array = System.Text.Encoding.UTF8.GetBytes(sessionKey);
      dest.Write((System.Int32)sessionKey_array.Length);
      dest.Write(sessionKey_array);
      dest.Write((System.Int32)pveIdx);
      if (null != rep) {
        dest.Write((byte)1);
        // The nested reply's DataStream Write logs itself, so its send entry comes before this
        // packet's own.
        rep.Write(dest);
      }
      else {
        dest.Write((byte)0);
      }
      WriteLogToFile.Instance.SendMessage(this);
      return this;
    }

    public override string ToString() {
      StringBuilder sb = new StringBuilder();
      sb.Append("{ ");
      sb.Append(this.GetType().ToString());
      sb.Append(", userIdx:");
      sb.Append(userIdx.ToString());
      sb.Append(", sessionKey:");
      sb.Append("\"" + sessionKey + "\"");
      sb.Append(", pveIdx:");
      sb.Append(pveIdx.ToString());
      // The nested reply appears in its XML form inside this brace form, or as null.
      sb.Append(", rep:");
      if (null != rep) {
        sb.Append(rep.ToStringXml("rep"));
      }
      else {
        sb.Append("null");
      }
      sb.Append(" }");
      return sb.ToString();
    }

    public string ToStringXml(string name) {
      StringBuilder attr = new StringBuilder();
      StringBuilder node = new StringBuilder();
      StringBuilder xml = new StringBuilder();
      attr.Append(" userIdx=\"");
      attr.Append(userIdx.ToString());
      attr.Append("\"");
      attr.Append(" sessionKey=\"");
      attr.Append(sessionKey);
      attr.Append("\"");
      attr.Append(" pveIdx=\"");
      attr.Append(pveIdx.ToString());
      attr.Append("\"");
      // A present rep becomes the only child node, which turns the output into an open and close
      // pair.
      if (null != rep) {
        node.Append(rep.ToStringXml("rep"));
      }
       
      xml.Append("<");
      xml.Append(name);
      xml.Append(attr);
      if (0 == node.Length) {
        xml.Append("/>");
      }
      else {
        xml.Append(">");
        xml.Append(node);
        xml.Append("</");
        xml.Append(name);
        xml.Append(">");
      }
      return xml.ToString();
    }

    #region properties
    [Invar.InvarRule("int32", "0")]
    private int userIdx = -1;

    [Invar.InvarRule("string", "1")]
    private string sessionKey = string.Empty;

    [Invar.InvarRule("int32", "2")]
    private int pveIdx = -1;

    [Invar.InvarRule("Protocol.PveUnlockRep", "3")]
    private PveUnlockRep rep;

    #endregion
  }
}
