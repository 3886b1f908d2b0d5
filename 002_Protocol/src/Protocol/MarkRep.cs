/*
 * Carries a result code, one LottoAwardInfo, a list of LottoAwardInfo entries and a month count.
 * They are encoded in that fixed order: code, the single award, the entry count, each entry, then
 * the count. The single award is created with the packet and is read into, copied into and reset
 * in place. Read clears the list and refills it, and Copy rebuilds it shallowly. Read and both
 * Write overloads share this order, so a field added or moved must change all of them together.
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
  public sealed class MarkRep : RushPacket
  {
    private int code = -1;
    /// <summary>
    /// Created up front, so Read, Copy and Reuse act on it without a null check; only
    /// SetMarkAwardInfo can replace it.
    /// </summary>
    private LottoAwardInfo markAwardInfo = new LottoAwardInfo();//: 标记奖励的信息
    private List<LottoAwardInfo> vipMarkAwardInfo = new List<LottoAwardInfo>();//: VIP用户标记信息
    /// <summary>
    /// Comes last on the stream, after the variable-length list.
    /// </summary>
    private int monthMarkCount = -1;//: 用户这月已标记的次数

    public MarkRep()
    {
    }

    /// <summary>
    /// markAwardInfo is copied into this packet's own award object. The VIP list is rebuilt, but it
    /// shares its element objects with the source.
    /// </summary>
    public MarkRep Copy(MarkRep from)
    {
      if (this != from && from != null)
      {
        code = from.code;
        // Copies the award's contents rather than its reference, while AddRange below shares the
        // list entries with the source.
        markAwardInfo.Copy(from.markAwardInfo);
        vipMarkAwardInfo.Clear();
        vipMarkAwardInfo.AddRange(from.vipMarkAwardInfo);
        monthMarkCount = from.monthMarkCount;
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
    //- 属性: GetMarkAwardInfo
    [InvarRule("Protocol.LottoAwardInfo", "1")]
    public LottoAwardInfo GetMarkAwardInfo()
    {
      return markAwardInfo;
    }

    //- Tag: 3
    //- 属性: GetMonthMarkCount
    [InvarRule("int32", "3")]
    public int GetMonthMarkCount()
    {
      return monthMarkCount;
    }

    //- Tag: 2
    //- 属性: GetVipMarkAwardInfo
    [InvarRule("vec<Protocol.LottoAwardInfo>", "2")]
    public List<LottoAwardInfo> GetVipMarkAwardInfo()
    {
      return vipMarkAwardInfo;
    }

    public override RushPacket Read(DataStreamReader from_)
    {
      code = from_.ReadInt32();
      // Decodes straight into the existing award object, replacing its earlier field values.
      markAwardInfo.Read(from_);
      vipMarkAwardInfo.Clear();
      // Each entry read is a new LottoAwardInfo. The list object returned earlier by
      // GetVipMarkAwardInfo is the same one cleared here, but entries taken from it are not
      // modified.
      uint vipMarkAwardInfo__n = from_.ReadUInt32();
      for (uint vipMarkAwardInfo__i = 0; vipMarkAwardInfo__i < vipMarkAwardInfo__n; vipMarkAwardInfo__i++)
      {
        LottoAwardInfo vipMarkAwardInfo__v = new LottoAwardInfo();
        vipMarkAwardInfo__v.Read(from_);
        vipMarkAwardInfo.Add(vipMarkAwardInfo__v);
      }
      // Read after all entries. For example, with two entries the count follows the code, the
      // award and both entries.
      monthMarkCount = from_.ReadInt32();
      return this;
    }

    public override RushPacket Write(DataStreamWriter dest)
    {
      dest.Write(code);
      markAwardInfo.Write(dest);
      dest.Write(vipMarkAwardInfo.Count);
      foreach (LottoAwardInfo item in vipMarkAwardInfo)
      {
        item.Write(dest);
      }
      dest.Write(monthMarkCount);
      return this;
    }

    public MarkRep Reuse()
    {
      code = -1;
      markAwardInfo.Reuse();
      vipMarkAwardInfo.Clear();
      monthMarkCount = -1;
      return this;
    }

    //- Tag: 0
    //- 属性: SetCode
    [InvarRule("int32", "0")]
    public MarkRep SetCode(int value)
    {
      code = value;
      return this;
    }

    //- Tag: 1
    //- 属性: SetMarkAwardInfo
    [InvarRule("Protocol.LottoAwardInfo", "1")]
    public MarkRep SetMarkAwardInfo(LottoAwardInfo value)
    {
      // Replaces the owned award by reference; Copy, Read and Reuse then act on the caller's
      // object.
      markAwardInfo = value;
      return this;
    }

    //- Tag: 3
    //- 属性: SetMonthMarkCount
    [InvarRule("int32", "3")]
    public MarkRep SetMonthMarkCount(int value)
    {
      monthMarkCount = value;
      return this;
    }

    //- Tag: 2
    //- 属性: SetVipMarkAwardInfo
    [InvarRule("vec<Protocol.LottoAwardInfo>", "2")]
    public MarkRep SetVipMarkAwardInfo(List<LottoAwardInfo> value)
    {
      vipMarkAwardInfo = value;
      return this;
    }

    public override string ToString()
    {
      StringBuilder strBlder = new StringBuilder();
      strBlder.Append("{ ");
      strBlder.Append(GetType().ToString());
      strBlder.Append(", code:");
      strBlder.Append(code.ToString());
      strBlder.Append(", markAwardInfo:");
      // The award is shown only as a placeholder, not its contents.
      strBlder.Append("<LottoAwardInfo>");
      strBlder.Append(", vipMarkAwardInfo:");
      strBlder.Append("(" + vipMarkAwardInfo.Count + ")");
      strBlder.Append(", monthMarkCount:");
      strBlder.Append(monthMarkCount.ToString());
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
      // The award always adds a child, so this element never self-closes. monthMarkCount is
      // appended to the attributes after the children are built, but it still lands in the opening
      // tag.
      childBlder.Append(markAwardInfo.ToStringXml("markAwardInfo"));
      if (vipMarkAwardInfo.Count > 0)
      {
        childBlder.Append("<vipMarkAwardInfo>");
        foreach (LottoAwardInfo item in vipMarkAwardInfo)
        {
          childBlder.Append(item.ToStringXml("n1"));
        }
        childBlder.Append("</vipMarkAwardInfo>");
      }
      attrBlder.Append(" monthMarkCount=\"");
      attrBlder.Append(monthMarkCount.ToString());
      attrBlder.Append("\"");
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
      markAwardInfo.Write(dest);
      dest.Write(vipMarkAwardInfo.Count);
      foreach (LottoAwardInfo item in vipMarkAwardInfo)
      {
        item.Write(dest);
      }
      dest.Write(monthMarkCount);
      return this;
    }
  }
}
