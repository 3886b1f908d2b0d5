/*
 * Wraps a user index, a session key and an optional MarkRep. These are encoded as the user index,
 * a UTF-8 key prefixed with its byte length, and a presence flag, with the reply's own encoding
 * following only when the flag is 1. The BinaryWriter overload writes the flag as sbyte and the
 * DataStreamWriter overload as byte, each read back by its matching stream kind. Read and Reuse
 * keep and refill any existing reply. So once a reply is present it stays attached until SetRep or
 * a Copy from a request without one replaces it.
 */
using System.Text;
using System.IO;
using System.Xml.Serialization;
using Invar;
using SelriRex;
namespace Protocol
{
  public sealed class MarkReq : RushPacket
  {
    /// <summary>
    /// Null means no reply and is written as flag 0.
    /// </summary>
    private MarkRep rep;

    private int userIdx = -1;//: 用户idx
    private string sessionKey = string.Empty;//: 会话密钥

    public MarkReq()
    {
    }

    /// <summary>
    /// Self and null are ignored. A present source reply is copied into rep, allocated when absent.
    /// </summary>
    public MarkReq Copy(MarkReq from)
    {
      if (this != from && from != null)
      {
        userIdx = from.userIdx;
        sessionKey = from.sessionKey;
        if (from.rep != null)
        {
          if (rep == null)
          {
            rep = new MarkRep();
          }
          rep.Copy(from.rep);
        }
        else
        {
          // A source without a reply clears this request's reply too, so both end up writing flag
          // 0.
          rep = null;
        }
      }
      return this;
    }

    //- Tag: 2
    //- 属性: GetRep
    [InvarRule("Protocol.MarkRep", "2")]
    public MarkRep GetRep()
    {
      return rep;
    }

    //- Tag: 1
    //- 属性: GetSessionKey
    [InvarRule("string", "1")]
    public string GetSessionKey()
    {
      return sessionKey;
    }

    //- Tag: 0
    //- 属性: GetUserIdx
    [InvarRule("int32", "0")]
    public int GetUserIdx()
    {
      return userIdx;
    }

    /// <summary>
    /// The field order must stay identical to Write(BinaryWriter), because nothing in the stream
    /// marks where each field starts.
    /// </summary>
    public override RushPacket Read(BinaryReader from_)
    {
      userIdx = from_.ReadInt32();
      // The prefix is a byte count: a two-byte key occupies four bytes of length followed by two
      // bytes of text.
      sessionKey = UTF8Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
      // Flag 0 leaves any existing rep as it was. Any value other than 0 or 1 reads nothing
      // further.
      switch (from_.ReadSByte())
      {
        case 0:
          break;
        case 1:
          if (rep == null)
          {
            rep = new MarkRep();
          }
          rep.Read(from_);
          break;
      }
      return this;
    }

    /// <summary>
    /// The reply is reset through MarkRep.Reuse but kept, so its award object and list survive for
    /// the next fill.
    /// </summary>
    public MarkReq Reuse()
    {
      userIdx = -1;
      sessionKey = string.Empty;
      if (rep != null)
      {
        rep.Reuse();
      }
      return this;
    }

    //- Tag: 2
    //- 属性: SetRep
    [InvarRule("Protocol.MarkRep", "2")]
    public MarkReq SetRep(MarkRep value)
    {
      // Stores the caller's reply by reference, unlike Copy, which copies into an owned instance.
      rep = value;
      return this;
    }

    //- Tag: 1
    //- 属性: SetSessionKey
    [InvarRule("string", "1")]
    public MarkReq SetSessionKey(string value)
    {
      sessionKey = value;
      return this;
    }

    //- Tag: 0
    //- 属性: SetUserIdx
    [InvarRule("int32", "0")]
    public MarkReq SetUserIdx(int value)
    {
      userIdx = value;
      return this;
    }

    public override string ToString()
    {
      StringBuilder strBlder = new StringBuilder();
      strBlder.Append("{ ");
      strBlder.Append(GetType().ToString());
      strBlder.Append(", userIdx:");
      strBlder.Append(userIdx.ToString());
      strBlder.Append(", sessionKey:");
      strBlder.Append("\"" + sessionKey + "\"");
      strBlder.Append(", rep:");
      if (rep != null)
      {
        strBlder.Append(rep.ToStringXml("rep"));
      }
      else
      {
        strBlder.Append("null");
      }
      strBlder.Append(" }");
      return strBlder.ToString();
    }

    /// <summary>
    /// A reply becomes a nested rep element. Because MarkRep always renders a child, such an
    /// element is never self-closing; without a reply, the userIdx and sessionKey attributes alone
    /// make a self-closing element.
    /// </summary>
    public string ToStringXml(string name)
    {
      StringBuilder xmlBlder = new StringBuilder();
      StringBuilder attrBlder = new StringBuilder();
      StringBuilder childBlder = new StringBuilder();
      attrBlder.Append(" userIdx=\"");
      attrBlder.Append(userIdx.ToString());
      attrBlder.Append("\"");
      attrBlder.Append(" sessionKey=\"");
      attrBlder.Append(sessionKey);
      attrBlder.Append("\"");
      if (rep != null)
      {
        childBlder.Append(rep.ToStringXml("rep"));
      }
      xmlBlder.Append("<");
      xmlBlder.Append(name);
      xmlBlder.Append(attrBlder);
      if (childBlder.Length == 0)
      {
        xmlBlder.Append("/>");
      }
      else
      {
        xmlBlder.Append(">");
        xmlBlder.Append(childBlder);
        xmlBlder.Append("</");
        xmlBlder.Append(name);
        xmlBlder.Append(">");
      }
      return xmlBlder.ToString();
    }

    public override RushPacket Write(BinaryWriter dest)
    {
      dest.Write(userIdx);
      // The key is converted once, and both its byte length and its bytes come from the same
      // array, so the prefix always matches.
      byte[] bt = UTF8Encoding.UTF8.GetBytes(sessionKey);
      dest.Write(bt.Length);
      dest.Write(bt);
      if (rep != null)
      {
        dest.Write((sbyte)1);
        rep.Write(dest);
      }
      else
      {
        dest.Write((sbyte)0);
      }
      return this;
    }
    public override RushPacket Write(DataStreamWriter dest)
    {
      dest.Write(userIdx);
      byte[] bt = UTF8Encoding.UTF8.GetBytes(sessionKey);
      dest.Write(bt.Length);
      dest.Write(bt);
      if (rep != null)
      {
        dest.Write((byte)1);
        rep.Write(dest);
      }
      else
      {
        dest.Write((byte)0);
      }
      return this;
    }


    /// <summary>
    /// This overload mirrors Write(DataStreamWriter) above, reading the flag as a byte.
    /// </summary>
    public override RushPacket Read(DataStreamReader from_)
    {
      userIdx = from_.ReadInt32();
      sessionKey = UTF8Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
      byte b = from_.ReadByte();

      // A missing reply with flag 0 keeps any rep from an earlier read; flag 1 decodes into it,
      // creating one when null.
      switch (b)
      {
        case 0:
          break;
        case 1:
          if (rep == null)
          {
            rep = new MarkRep();
          }
          rep.Read(from_);
          break;
      }
      return this;
    }

  }
}
