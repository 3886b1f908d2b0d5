/*
 * Holds a reply made of a result code and a boolean result and writes it as a fixed five bytes: a
 * 4-byte code and then a one-byte boolean. It travels as the optional nested reply of
 * UseGameItemReq. Both stream pairs use that order, and the SelriRex overloads pass the packet to
 * WriteLogToFile afterwards.
 */
using System.IO;
using System.Text;

namespace Protocol {
  public sealed class UseGameItemRep : RushPacket {
    public UseGameItemRep() {
    }
    private int code = -1;
    private bool res;
    public UseGameItemRep Copy(UseGameItemRep from) {
    if (this != from && from != null) {
    code = from.code;
    res = from.res;
    }
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public int GetCode() {
    return code;
    }
    [Invar.InvarRule("bool", "1")]
    public bool GetRes() {
    return res;
    }
    public override RushPacket Read(BinaryReader from_) {
    code = from_.ReadInt32();
    res = from_.ReadBoolean();
    return this;
    }
    /// <summary>
    /// Restores the declared defaults, code -1 and res false.
    /// </summary>
    public UseGameItemRep Reuse() {
    code = -1;
    res = false;
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public UseGameItemRep SetCode(int value) {
    code = value;
    return this;
    }
    [Invar.InvarRule("bool", "1")]
    public UseGameItemRep SetRes(bool value) {
    res = value;
    return this;
    }
    public override string ToString() {
    StringBuilder sb = new StringBuilder();
    sb.Append("{ ");
    sb.Append(this.GetType().ToString());
    sb.Append(", code:");
    sb.Append(code.ToString());
    sb.Append(", res:");
    sb.Append(res.ToString());
    sb.Append(" }");
    return sb.ToString();
    }
    /// <summary>
    /// Nothing is ever added to sbElement, so the output always self-closes, e.g. &lt;rep code="0"
    /// res="True"/&gt;, since bool prints as True or False.
    /// </summary>
    public string ToStringXml(string name) {
    StringBuilder sbAttribute = new StringBuilder();
    StringBuilder sbElement = new StringBuilder();
    StringBuilder sb = new StringBuilder();
    sbAttribute.Append(" code=\"");
    sbAttribute.Append(code.ToString());
    sbAttribute.Append("\"");
    sbAttribute.Append(" res=\"");
    sbAttribute.Append(res.ToString());
    sbAttribute.Append("\"");
    sb.Append("<");
    sb.Append(name);
    sb.Append(sbAttribute);
    if (sbElement.Length == 0) {
      sb.Append ("/>");
    }
    else {
      sb.Append(">");
      sb.Append(sbElement);
      sb.Append("</");
      sb.Append(name);
      sb.Append(">");
    }
    return sb.ToString();
    }
    public override RushPacket Write(BinaryWriter dest) {
    dest.Write(code);
    // One byte for the bool, so code 0 with true gives 5 bytes in all.
    dest.Write(res);
    return this;
    }
    public override RushPacket Read (SelriRex.DataStreamReader from_) {
      code = from_.ReadInt32 ();
      // Reads the same one-byte boolean that either Write overload emits after the code.
      res = from_.ReadBoolean ();

      WriteLogToFile.Instance.ReceiveMessage (this);
      return this;
    }
    public override RushPacket Write (SelriRex.DataStreamWriter dest) {
      dest.Write (code);
      dest.Write (res);

      WriteLogToFile.Instance.SendMessage (this);
      return this;
    }
  }
}
