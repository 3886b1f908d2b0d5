/*
 * Holds a user index, a session key and an optional MallRep. All three are encoded in that order
 * to either stream kind: the user index, a UTF-8 key prefixed with its byte length, then a
 * one-byte presence flag, with the reply following only when the flag is 1. Read refills an
 * existing reply in place and creates one only when none is held. Reuse resets the scalars and
 * resets the reply instead of dropping it. Copy copies the reply's contents into this request's
 * own instance.
 */
using System.Text;
using System.IO;
using System.Xml.Serialization;
using Invar;
using SelriRex;
namespace Protocol
{
  public sealed class MallReq : RushPacket
  {
    /// <summary>
    /// Null means no reply; this is the state Write turns into flag 0.
    /// </summary>
    private MallRep rep;

    private int userIdx = -1;//: 用户idx
    private string sessionKey = string.Empty;//: 会话密钥

    public MallReq()
    {
    }

    /// <summary>
    /// Skips self and null. A present source reply is copied into rep, allocated when absent, not
    /// assigned by reference.
    /// </summary>
    public MallReq Copy(MallReq from)
    {
      if (this != from && from != null)
      {
        userIdx = from.userIdx;
        sessionKey = from.sessionKey;
        if (from.rep != null)
        {
          if (rep == null)
          {
            rep = new MallRep();
          }
          rep.Copy(from.rep);
        }
        else
        {
          rep = null;
        }
      }
      return this;
    }

    //- Tag: 2
    //- 属性: GetRep
    [InvarRule("Protocol.MallRep", "2")]
    public MallRep GetRep()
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

    public override RushPacket Read(BinaryReader from_)
    {
      userIdx = from_.ReadInt32();
      // ReadBytes takes exactly the prefixed count. For example, a prefix of 3 takes the next
      // three bytes as the key before the flag is read.
      sessionKey = UTF8Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
      // Flag 0 keeps whatever rep already held, and values other than 0 and 1 read nothing
      // further.
      switch (from_.ReadSByte())
      {
        case 0:
          break;
        case 1:
          if (rep == null)
          {
            rep = new MallRep();
          }
          rep.Read(from_);
          break;
      }
      return this;
    }

    /// <summary>
    /// The reply survives Reuse, only reset, so a request that once carried a reply keeps writing
    /// flag 1 afterwards.
    /// </summary>
    public MallReq Reuse()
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
    [InvarRule("Protocol.MallRep", "2")]
    public MallReq SetRep(MallRep value)
    {
      // Stores by reference, so the caller and this request share the reply object.
      rep = value;
      return this;
    }

    //- Tag: 1
    //- 属性: SetSessionKey
    [InvarRule("string", "1")]
    public MallReq SetSessionKey(string value)
    {
      sessionKey = value;
      return this;
    }

    //- Tag: 0
    //- 属性: SetUserIdx
    [InvarRule("int32", "0")]
    public MallReq SetUserIdx(int value)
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
    /// A reply becomes a nested rep element built by MallRep.ToStringXml. Without one, the element
    /// self-closes after the userIdx and sessionKey attributes.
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

    public override RushPacket Read(DataStreamReader from_)
    {
      userIdx = from_.ReadInt32();
      sessionKey = UTF8Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
      // Reading the flag as an unsigned byte pairs with the byte values written by the
      // DataStreamWriter overload below.
      switch (from_.ReadByte())
      {
        case 0:
          break;
        case 1:
          if (rep == null)
          {
            rep = new MallRep();
          }
          rep.Read(from_);
          break;
      }
      return this;
    }

    /// <summary>
    /// The layout matches the BinaryWriter overload. For an empty key and no reply it is the
    /// userIdx, a zero length, no key bytes and a 0 flag.
    /// </summary>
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
  }
}
