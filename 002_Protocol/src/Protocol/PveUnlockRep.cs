/*
 * Holds a reply made of a result code, two indices and a success flag, and moves it to and from a
 * fixed 13-byte layout: three 4-byte ints, then one bool byte. There are two overloads each for
 * reading and writing, and only the DataStream pair logs the packet. Setters return the instance
 * so calls can be chained. Reuse puts the fields back to their initial values, and ToString and
 * ToStringXml give text forms.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using SelriRex;

namespace Protocol
{  
  public sealed class PveUnlockRep : RushPacket
  {
    /// <summary>
    /// The second attribute argument matches the field's position in the order Read and Write
    /// handle the fields, with code first.
    /// </summary>
    [Invar.InvarRule("int32", "0")]
    public int GetCode() {
      return code; 
    }

    [Invar.InvarRule("int32", "0")]
    public PveUnlockRep SetCode(int value) {
      code = value;
      return this; 
    }

    [Invar.InvarRule("int32", "1")]
    public int GetPveIdx() {
      return pveIdx; 
    }

    [Invar.InvarRule("int32", "1")]
    public PveUnlockRep SetPveIdx(int value) {
      pveIdx = value;
      return this; 
    }

    [Invar.InvarRule("int32", "2")]
    public int GetPvePointIdx() {
      return pvePointIdx; 
    }

    [Invar.InvarRule("int32", "2")]
    public PveUnlockRep SetPvePointIdx(int value) {
      pvePointIdx = value;
      return this; 
    }

    [Invar.InvarRule("bool", "3")]
    public bool GetIsSuccess() {
      return isSuccess; 
    }

    [Invar.InvarRule("bool", "3")]
    public PveUnlockRep SetIsSuccess(bool value) {
      isSuccess = value;
      return this; 
    }

    public PveUnlockRep()
    {
    }

    /// <summary>
    /// Copies all four fields from another instance, and returns this either way. Passing null or
    /// this same instance changes nothing.
    /// </summary>
    public PveUnlockRep Copy(PveUnlockRep from) {
      if (!(System.Object.ReferenceEquals(this, from)) && null != from) {
        code = from.code;
        pveIdx = from.pveIdx;
        pvePointIdx = from.pvePointIdx;
        isSuccess = from.isSuccess;
      }
      return this;
    }

    /// <summary>
    /// Gives back the same values the field initializers set, -1 for each int and false for the
    /// flag, so a reused object reads like a new one.
    /// </summary>
    public PveUnlockRep Reuse() {
      code = -1;
      pveIdx = -1;
      pvePointIdx = -1;
      isSuccess = false;
      return this;
    }

    /// <summary>
    /// Reads in the exact order Write emits: code, pveIdx and pvePointIdx as 4-byte ints, then
    /// isSuccess as one byte. Changing the order on either side breaks the other.
    /// </summary>
    public override RushPacket Read(System.IO.BinaryReader from_) {
      code = from_.ReadInt32();
      pveIdx = from_.ReadInt32();
      pvePointIdx = from_.ReadInt32();
      isSuccess = from_.ReadBoolean();
      return this;
    }

    public override RushPacket Write(System.IO.BinaryWriter dest) {
      dest.Write((System.Int32)code);
      dest.Write((System.Int32)pveIdx);
      dest.Write((System.Int32)pvePointIdx);
      dest.Write((System.Boolean)isSuccess);
      return this;
    }

    /// <summary>
    /// Uses the same layout as the BinaryReader overload, but also hands the filled packet to the
    /// log after reading.
    /// </summary>
    public override RushPacket Read(SelriRex.DataStreamReader from_) {
      code = from_.ReadInt32();
      pveIdx = from_.ReadInt32();
      pvePointIdx = from_.ReadInt32();
      isSuccess = from_.ReadBoolean();
      WriteLogToFile.Instance.ReceiveMessage(this);
      return this;
    }
    
    /// <summary>
    /// Writes the fields in Read's order and logs the packet only after all four are written.
    /// </summary>
    public override RushPacket Write(SelriRex.DataStreamWriter dest) {
      dest.Write((System.Int32)code);
      dest.Write((System.Int32)pveIdx);
      dest.Write((System.Int32)pvePointIdx);
      dest.Write((System.Boolean)isSuccess);
      WriteLogToFile.Instance.SendMessage(this);
      return this;
    }

    /// <summary>
    /// With code 0, pveIdx 3, pvePointIdx 7 and a true flag, this gives { Protocol.PveUnlockRep,
    /// code:0, pveIdx:3, pvePointIdx:7, isSuccess:True }.
    /// </summary>
    public override string ToString() {
      StringBuilder sb = new StringBuilder();
      sb.Append("{ ");
      sb.Append(this.GetType().ToString());
      sb.Append(", code:");
      sb.Append(code.ToString());
      sb.Append(", pveIdx:");
      sb.Append(pveIdx.ToString());
      sb.Append(", pvePointIdx:");
      sb.Append(pvePointIdx.ToString());
      sb.Append(", isSuccess:");
      sb.Append(isSuccess.ToString());
      sb.Append(" }");
      return sb.ToString();
    }

    /// <summary>
    /// Every field becomes an attribute and node is never filled here, so the result is always one
    /// self-closing element named by name.
    /// </summary>
    public string ToStringXml(string name) {
      StringBuilder attr = new StringBuilder();
      StringBuilder node = new StringBuilder();
      StringBuilder xml = new StringBuilder();
      attr.Append(" code=\"");
      attr.Append(code.ToString());
      attr.Append("\"");
      attr.Append(" pveIdx=\"");
      attr.Append(pveIdx.ToString());
      attr.Append("\"");
      attr.Append(" pvePointIdx=\"");
      attr.Append(pvePointIdx.ToString());
      attr.Append("\"");
      attr.Append(" isSuccess=\"");
      attr.Append(isSuccess.ToString());
      attr.Append("\"");
       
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
    private int code = -1;

    [Invar.InvarRule("int32", "1")]
    private int pveIdx = -1;

    [Invar.InvarRule("int32", "2")]
    private int pvePointIdx = -1;

    [Invar.InvarRule("bool", "3")]
    private bool isSuccess;

    #endregion
  }
}
