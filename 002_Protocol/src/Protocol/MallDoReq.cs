/*
 * Holds a user index, a session key, a goods index and an optional MallDoRep reply, and moves them
 * to and from two binary stream kinds and two text forms. Each Read and Write pair uses the same
 * field order: user index, a length-prefixed UTF-8 key, goods index, then a presence flag with the
 * reply after it only when the flag is 1. Copy and Read fill an existing reply in place and create
 * one only when none is held. Reuse restores the initial field values so the instance can be
 * filled again. The Get and Set accessors carry InvarRule tags 0 to 3, one for each field.
 */
using System.Text;
using System.IO;
using System.Xml.Serialization;
using Invar;
using SelriRex;
namespace Protocol
{
  public sealed class MallDoReq : RushPacket
  {
    /// <summary>
    /// Null means no reply; Write encodes that as flag 0, and a non-null value as flag 1 followed
    /// by the reply's own encoding.
    /// </summary>
    private MallDoRep rep;

    /// <summary>
    /// Reuse restores these same initial values.
    /// </summary>
    private int userIdx = -1;//: 用户idx
    private string sessionKey = string.Empty;//: 会话密钥
    private int goodsIdx = -1;//: 商品idx

    public MallDoReq()
    {
    }

    /// <summary>
    /// Copies field values from another request. Copying from itself or from null does nothing. The
    /// reply is copied into this request's own rep instance, allocated when absent, so that instance
    /// is reused rather than replaced.
    /// </summary>
    public MallDoReq Copy(MallDoReq from)
    {
      if (this != from && from != null)
      {
        userIdx = from.userIdx;
        sessionKey = from.sessionKey;
        goodsIdx = from.goodsIdx;
        if (from.rep != null)
        {
          if (rep == null)
          {
            rep = new MallDoRep();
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
    //- 属性: GetGoodsIdx
    [InvarRule("int32", "2")]
    public int GetGoodsIdx()
    {
      return goodsIdx;
    }

    //- Tag: 3
    //- 属性: GetRep
    [InvarRule("Protocol.MallDoRep", "3")]
    public MallDoRep GetRep()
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
    /// The field order here must match both Write overloads byte for byte; reordering any step
    /// breaks the round trip.
    /// </summary>
    public override RushPacket Read(BinaryReader from_)
    {
      userIdx = from_.ReadInt32();
      // The length prefix counts UTF-8 bytes, not characters: a key "é" is stored as length 2
      // followed by two bytes.
      sessionKey = UTF8Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
      goodsIdx = from_.ReadInt32();
      // Flag 1 reads into the existing rep and creates it only when null. Flag 0 keeps any rep
      // already held instead of clearing it. Any other value reads nothing more.
      switch (from_.ReadSByte())
      {
        case 0:
          break;
        case 1:
          if (rep == null)
          {
            rep = new MallDoRep();
          }
          rep.Read(from_);
          break;
      }
      return this;
    }

    /// <summary>
    /// The reply object is reset through its own Reuse but kept, so a request that once had a reply
    /// stays non-null and later writes flag 1.
    /// </summary>
    public MallDoReq Reuse()
    {
      userIdx = -1;
      sessionKey = string.Empty;
      goodsIdx = -1;
      if (rep != null)
      {
        rep.Reuse();
      }
      return this;
    }

    //- Tag: 2
    //- 属性: SetGoodsIdx
    [InvarRule("int32", "2")]
    public MallDoReq SetGoodsIdx(int value)
    {
      goodsIdx = value;
      return this;
    }

    //- Tag: 3
    //- 属性: SetRep
    [InvarRule("Protocol.MallDoRep", "3")]
    public MallDoReq SetRep(MallDoRep value)
    {
      // Stores the caller's object by reference, unlike Copy, which copies into this request's own
      // reply.
      rep = value;
      return this;
    }

    //- Tag: 1
    //- 属性: SetSessionKey
    [InvarRule("string", "1")]
    public MallDoReq SetSessionKey(string value)
    {
      sessionKey = value;
      return this;
    }

    //- Tag: 0
    //- 属性: SetUserIdx
    [InvarRule("int32", "0")]
    public MallDoReq SetUserIdx(int value)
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
      strBlder.Append(", goodsIdx:");
      strBlder.Append(goodsIdx.ToString());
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
    /// The three scalars become attributes and a reply becomes a nested rep element. With no reply
    /// the element self-closes, e.g. &lt;x userIdx="1" sessionKey="k" goodsIdx="2"/&gt;.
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
      attrBlder.Append(" goodsIdx=\"");
      attrBlder.Append(goodsIdx.ToString());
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

    /// <summary>
    /// With an empty key and no reply this writes 13 bytes: 4 for userIdx, 4 for the zero length, 4
    /// for goodsIdx and 1 for the flag.
    /// </summary>
    public override RushPacket Write(BinaryWriter dest)
    {
      dest.Write(userIdx);

      byte[] bt = UTF8Encoding.UTF8.GetBytes(sessionKey);
      dest.Write(bt.Length);
      dest.Write(bt);
      dest.Write(goodsIdx);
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
      goodsIdx = from_.ReadInt32();
      // Logs the decoded goods index on every read from this stream kind.
      Log.Logger.Info("{0}", "goodidx1:" + this.goodsIdx);
      // The flag is read as an unsigned byte here; the written values 0 and 1 are the same in
      // either form.
      switch (from_.ReadByte())
      {
        case 0:
          break;
        case 1:
          if (rep == null)
          {
            rep = new MallDoRep();
          }
          rep.Read(from_);
          break;
      }
      return this;
    }

    public override RushPacket Write(DataStreamWriter dest)
    {
      dest.Write(userIdx);
      byte[] bt = UTF8Encoding.UTF8.GetBytes(sessionKey);
      dest.Write(bt.Length);
      dest.Write(bt);
      dest.Write(goodsIdx);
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
  }
}
