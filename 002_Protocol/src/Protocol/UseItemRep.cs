/*
 * Holds a reply with a result code, an experience amount, an embedded UserItem and an item index,
 * and serializes them in that order over both stream pairs. Unlike the optional replies in the
 * request packets, the UserItem is always present: it is created with the reply and has no
 * presence flag. Read, Reuse and Write fill, reset and write it in place. The SelriRex overloads
 * pass the packet to WriteLogToFile after reading or writing.
 */
using System.IO;
using System.Text;

namespace Protocol {
  public sealed class UseItemRep : RushPacket {
    public UseItemRep() {
    }
    private int code = -1;
    private int addKartExp = -1;
    /// <summary>
    /// Read, Copy, Reuse and Write all call into this object without a null check, so it must stay
    /// non-null.
    /// </summary>
    private UserItem kartUserItem = new UserItem();
    private long userItemIdx = -1L;
    public UseItemRep Copy(UseItemRep from) {
    if (this != from && from != null) {
    code = from.code;
    addKartExp = from.addKartExp;
    // The kart item is copied into this reply's own kart item, so the two replies do not share it.
    kartUserItem.Copy(from.kartUserItem);
    userItemIdx = from.userItemIdx;
    }
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public int GetCode() {
    return code;
    }
    [Invar.InvarRule("int32", "1")]
    public int GetAddKartExp() {
    return addKartExp;
    }
    [Invar.InvarRule("Protocol.UserItem", "2")]
    public UserItem GetKartUserItem() {
    return kartUserItem;
    }
    [Invar.InvarRule("int64", "3")]
    public long GetUserItemIdx() {
    return userItemIdx;
    }
    public override RushPacket Read(BinaryReader from_) {
    code = from_.ReadInt32();
    addKartExp = from_.ReadInt32();
    // The UserItem's bytes sit between the scalars with no length or flag, so its Read must
    // consume exactly what its Write produced for userItemIdx to line up.
    kartUserItem.Read(from_);
    userItemIdx = from_.ReadInt64();
    return this;
    }
    /// <summary>
    /// Resets the existing UserItem rather than replacing it, so a reference taken from
    /// GetKartUserItem sees the reset.
    /// </summary>
    public UseItemRep Reuse() {
    code = -1;
    addKartExp = -1;
    kartUserItem.Reuse();
    userItemIdx = -1L;
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public UseItemRep SetCode(int value) {
    code = value;
    return this;
    }
    [Invar.InvarRule("int32", "1")]
    public UseItemRep SetAddKartExp(int value) {
    addKartExp = value;
    return this;
    }
    [Invar.InvarRule("Protocol.UserItem", "2")]
    public UseItemRep SetKartUserItem(UserItem value) {
    // Stores the caller's object, so later Read, Copy and Reuse calls change that object.
    kartUserItem = value;
    return this;
    }
    [Invar.InvarRule("int64", "3")]
    public UseItemRep SetUserItemIdx(long value) {
    userItemIdx = value;
    return this;
    }
    public override string ToString() {
    StringBuilder sb = new StringBuilder();
    sb.Append("{ ");
    sb.Append(this.GetType().ToString());
    sb.Append(", code:");
    sb.Append(code.ToString());
    sb.Append(", addKartExp:");
    sb.Append(addKartExp.ToString());
    sb.Append(", kartUserItem:");
    // The kart item appears only as the placeholder <UserItem>, not its content.
    sb.Append("<UserItem>");
    sb.Append(", userItemIdx:");
    sb.Append(userItemIdx.ToString());
    sb.Append(" }");
    return sb.ToString();
    }
    public string ToStringXml(string name) {
    StringBuilder sbAttribute = new StringBuilder();
    StringBuilder sbElement = new StringBuilder();
    StringBuilder sb = new StringBuilder();
    sbAttribute.Append(" code=\"");
    sbAttribute.Append(code.ToString());
    sbAttribute.Append("\"");
    sbAttribute.Append(" addKartExp=\"");
    sbAttribute.Append(addKartExp.ToString());
    sbAttribute.Append("\"");
    // The UserItem goes into the child elements, while userItemIdx, though appended after it,
    // still lands among the attributes. The result is <name code=".." addKartExp=".."
    // userItemIdx=".."> followed by the kart item's XML and the closing tag.
    sbElement.Append(kartUserItem.ToStringXml("kartUserItem"));
    sbAttribute.Append(" userItemIdx=\"");
    sbAttribute.Append(userItemIdx.ToString());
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
    dest.Write(addKartExp);
    kartUserItem.Write(dest);
    // The fixed part is 4 + 4 + 8 = 16 bytes, plus whatever the UserItem writes.
    dest.Write(userItemIdx);
    return this;
    }
    public override RushPacket Read (SelriRex.DataStreamReader from_) {
      code = from_.ReadInt32 ();
      addKartExp = from_.ReadInt32 ();
      kartUserItem.Read (from_);
      userItemIdx = from_.ReadInt64 ();

      WriteLogToFile.Instance.ReceiveMessage (this);
      return this;
    }
    public override RushPacket Write (SelriRex.DataStreamWriter dest) {
      dest.Write (code);
      dest.Write (addKartExp);
      kartUserItem.Write (dest);
      dest.Write (userItemIdx);

      WriteLogToFile.Instance.SendMessage (this);
      return this;
    }
  }
}
