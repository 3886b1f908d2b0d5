/*
 * Carries a result code and a list of GoodsInfo entries. They are encoded as the code, an entry
 * count, and then each entry's own encoding. Both Read overloads clear the list and refill it with
 * newly created entries. Copy shares entry objects with its source, and SetMallList shares the
 * whole list with the caller. Reuse puts the code back to -1 and empties the list so the instance
 * can be read into again.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Invar;
using SelriRex;
namespace Protocol
{
  public sealed class MallRep : RushPacket
  {
    private int code = -1;
    /// <summary>
    /// Read, Copy and Reuse clear this same list object rather than replacing it; only SetMallList
    /// swaps it.
    /// </summary>
    private List<GoodsInfo> MallList = new List<GoodsInfo>();//: 物品list

    public MallRep()
    {
    }

    public MallRep Copy(MallRep from)
    {
      if (this != from && from != null)
      {
        code = from.code;
        // The copy is shallow: the list is rebuilt, but its GoodsInfo objects are the source's, so
        // a change to an entry through either packet shows in both.
        MallList.Clear();
        MallList.AddRange(from.MallList);
      }
      return this;
    }

    //- Tag: 0
    //- 属性: GetCode
    [InvarRule("int32", "0")]
    public int GetCode()
    {
      return code;
    }

    //- Tag: 1
    //- 属性: GetMallList
    [InvarRule("vec<Protocol.GoodsInfo>", "1")]
    public List<GoodsInfo> GetMallList()
    {
      return MallList;
    }

    public override RushPacket Read(BinaryReader from_)
    {
      code = from_.ReadInt32();
      MallList.Clear();
      // The count is written from List.Count as an int32 and read back as a uint32. With
      // BinaryWriter both are four little-endian bytes, so counts round-trip unchanged.
      uint MallList__n = from_.ReadUInt32();
      for (uint MallList__i = 0; MallList__i < MallList__n; MallList__i++)
      {
        GoodsInfo MallList__v = new GoodsInfo();
        MallList__v.Read(from_);
        MallList.Add(MallList__v);
      }
      return this;
    }

    public MallRep Reuse()
    {
      code = -1;
      MallList.Clear();
      return this;
    }

    //- Tag: 0
    //- 属性: SetCode
    [InvarRule("int32", "0")]
    public MallRep SetCode(int value)
    {
      code = value;
      return this;
    }

    //- Tag: 1
    //- 属性: SetMallList
    [InvarRule("vec<Protocol.GoodsInfo>", "1")]
    public MallRep SetMallList(List<GoodsInfo> value)
    {
      // Keeps the caller's list by reference, so a later Read or Reuse clears that caller-held
      // list.
      MallList = value;
      return this;
    }

    public override string ToString()
    {
      StringBuilder strBlder = new StringBuilder();
      strBlder.Append("{ ");
      strBlder.Append(GetType().ToString());
      strBlder.Append(", code:");
      strBlder.Append(code.ToString());
      strBlder.Append(", MallList:");
      // Only the entry count is shown, e.g. "(3)" for three goods, not the entries.
      strBlder.Append("(" + MallList.Count + ")");
      strBlder.Append(" }");
      return strBlder.ToString();
    }

    public string ToStringXml(string name)
    {
      StringBuilder xmlBlder = new StringBuilder();
      StringBuilder attrBlder = new StringBuilder();
      StringBuilder childBlder = new StringBuilder();
      attrBlder.Append(" code=\"");
      attrBlder.Append(code.ToString());
      attrBlder.Append("\"");
      // An empty list adds no child, so a packet with no goods renders as a self-closing element
      // with only the code attribute. Otherwise each entry is named n1 inside a MallList wrapper.
      if (MallList.Count > 0)
      {
        childBlder.Append("<MallList>");
        foreach (GoodsInfo item in MallList)
        {
          childBlder.Append(item.ToStringXml("n1"));
        }
        childBlder.Append("</MallList>");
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
      dest.Write(code);
      dest.Write(MallList.Count);
      foreach (GoodsInfo item in MallList)
      {
        item.Write(dest);
      }
      return this;
    }

    public override RushPacket Read(DataStreamReader from_)
    {
      code = from_.ReadInt32();
      MallList.Clear();
      uint MallList__n = from_.ReadUInt32();
      for (uint MallList__i = 0; MallList__i < MallList__n; MallList__i++)
      {
        GoodsInfo MallList__v = new GoodsInfo();
        MallList__v.Read(from_);
        MallList.Add(MallList__v);
      }
      // Logs the decoded entry count on every read from this stream kind.
      Log.Logger.Info("{0}", "商品数：" + this.MallList.Count);
      return this;
    }

    public override RushPacket Write(DataStreamWriter dest)
    {
      dest.Write(code);
      dest.Write(MallList.Count);
      foreach (GoodsInfo item in MallList)
      {
        item.Write(dest);
      }
      return this;
    }
  }
}
