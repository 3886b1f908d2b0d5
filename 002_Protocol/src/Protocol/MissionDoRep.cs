/*
 * Holds a result code, an index, a boolean result and one owned LottoAwardInfo. They are encoded
 * to either stream kind as two int32 values, a boolean, and then the award's own encoding. Reads
 * fill the existing award in place and Reuse resets it, so the award object lasts as long as the
 * packet unless SetMissionAwardInfo swaps it. Every Read and Write overload uses the same
 * four-field order, so they must change together.
 */
using System.Text;
using System.IO;
using System.Xml.Serialization;
using Invar;
using SelriRex;
namespace Protocol
{
  public sealed class MissionDoRep : RushPacket
  {
    private int code = -1;
    private int missionIdx = -1;//: 任务id
    /// <summary>
    /// Defaults to false, which Reuse restores.
    /// </summary>
    private bool res;//: 任务奖励结果
    /// <summary>
    /// Created up front so that Read, Copy and Reuse can act on it without a null check.
    /// </summary>
    private LottoAwardInfo missionAwardInfo = new LottoAwardInfo();//: 任务奖励信息

    public MissionDoRep()
    {
    }

    /// <summary>
    /// missionAwardInfo is copied into this packet's own award object, so the two packets do not
    /// share it afterwards.
    /// </summary>
    public MissionDoRep Copy(MissionDoRep from)
    {
      if (this != from && from != null)
      {
        code = from.code;
        missionIdx = from.missionIdx;
        res = from.res;
        // Copies contents into the owned award, so the two packets do not share it afterwards.
        missionAwardInfo.Copy(from.missionAwardInfo);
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

    //- Tag: 3
    //- 属性: GetMissionAwardInfo
    [InvarRule("Protocol.LottoAwardInfo", "3")]
    public LottoAwardInfo GetMissionAwardInfo()
    {
      return missionAwardInfo;
    }

    //- Tag: 1
    //- 属性: GetMissionIdx
    [InvarRule("int32", "1")]
    public int GetMissionIdx()
    {
      return missionIdx;
    }

    //- Tag: 2
    //- 属性: GetRes
    [InvarRule("bool", "2")]
    public bool GetRes()
    {
      return res;
    }

    public override RushPacket Read(BinaryReader from_)
    {
      code = from_.ReadInt32();
      missionIdx = from_.ReadInt32();
      // BinaryWriter.Write(bool) writes one byte and ReadBoolean reads one, so this field takes
      // exactly one byte between the index and the award.
      res = from_.ReadBoolean();
      missionAwardInfo.Read(from_);
      return this;
    }

    public MissionDoRep Reuse()
    {
      code = -1;
      missionIdx = -1;
      res = false;
      // The award is reset in place rather than recreated, so references obtained from
      // GetMissionAwardInfo still point at it.
      missionAwardInfo.Reuse();
      return this;
    }

    //- Tag: 0
    //- 属性: SetCode
    [InvarRule("int32", "0")]
    public MissionDoRep SetCode(int value)
    {
      code = value;
      return this;
    }

    //- Tag: 3
    //- 属性: SetMissionAwardInfo
    [InvarRule("Protocol.LottoAwardInfo", "3")]
    public MissionDoRep SetMissionAwardInfo(LottoAwardInfo value)
    {
      // Replaces the owned award by reference; later reads and resets then change the caller's
      // object.
      missionAwardInfo = value;
      return this;
    }

    //- Tag: 1
    //- 属性: SetMissionIdx
    [InvarRule("int32", "1")]
    public MissionDoRep SetMissionIdx(int value)
    {
      missionIdx = value;
      return this;
    }

    //- Tag: 2
    //- 属性: SetRes
    [InvarRule("bool", "2")]
    public MissionDoRep SetRes(bool value)
    {
      res = value;
      return this;
    }

    public override string ToString()
    {
      StringBuilder strBlder = new StringBuilder();
      strBlder.Append("{ ");
      strBlder.Append(GetType().ToString());
      strBlder.Append(", code:");
      strBlder.Append(code.ToString());
      strBlder.Append(", missionIdx:");
      strBlder.Append(missionIdx.ToString());
      strBlder.Append(", res:");
      strBlder.Append(res.ToString());
      strBlder.Append(", missionAwardInfo:");
      // Only a placeholder is shown for the award, not its contents.
      strBlder.Append("<LottoAwardInfo>");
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
      attrBlder.Append(" missionIdx=\"");
      attrBlder.Append(missionIdx.ToString());
      attrBlder.Append("\"");
      attrBlder.Append(" res=\"");
      attrBlder.Append(res.ToString());
      attrBlder.Append("\"");
      // The award always adds a child, so this element never self-closes. For example, code 0,
      // index 1 and res true give <m code="0" missionIdx="1" res="True"> followed by the award's
      // element and </m>.
      childBlder.Append(missionAwardInfo.ToStringXml("missionAwardInfo"));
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
      dest.Write(missionIdx);
      dest.Write(res);
      missionAwardInfo.Write(dest);
      return this;
    }

    /// <summary>
    /// Same order as Read(BinaryReader); a change to either overload must be made in both and in
    /// both Write overloads.
    /// </summary>
    public override RushPacket Read(DataStreamReader from_)
    {
      code = from_.ReadInt32();
      missionIdx = from_.ReadInt32();
      res = from_.ReadBoolean();
      missionAwardInfo.Read(from_);
      return this;
    }

    /// <summary>
    /// Writes the boolean before the award, matching the read order above.
    /// </summary>
    public override RushPacket Write(DataStreamWriter dest)
    {
      dest.Write(code);
      dest.Write(missionIdx);
      dest.Write(res);
      missionAwardInfo.Write(dest);
      return this;
    }
  }
}
