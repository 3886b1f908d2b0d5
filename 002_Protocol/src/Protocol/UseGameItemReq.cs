/*
 * Holds a request with a user index, a session key, a 32-bit item index and an optional nested
 * UseGameItemRep, and serializes it to and from binary streams in that order. A one-byte flag
 * tells Read whether the five reply bytes follow. Copy and Reuse refill or reset the nested reply
 * in place. The SelriRex overloads pass the finished packet to WriteLogToFile.
 */
using System.IO;
using System.Text;

namespace Protocol {
  public sealed class UseGameItemReq : RushPacket {
    public UseGameItemReq() {
    }
    private int userIdx = -1;
    private string sessionKey = string.Empty;
    /// <summary>
    /// Unlike the item index in the upgrade requests, this one is 32-bit, so it takes 4 bytes on
    /// the wire rather than 8.
    /// </summary>
    private int itemIdx = -1;
    private UseGameItemRep rep;
    public UseGameItemReq Copy(UseGameItemReq from) {
    if (this != from && from != null) {
    userIdx = from.userIdx;
    sessionKey = from.sessionKey;
    itemIdx = from.itemIdx;
    // A null source reply nulls this one; otherwise the existing reply is overwritten field by
    // field, after being created if absent.
    if (from.rep != null) {
      if (rep == null) {
        rep = new UseGameItemRep();
      }
      rep.Copy (from.rep);
    }
    else {
      rep = null;
    }
    }
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public int GetUserIdx() {
    return userIdx;
    }
    [Invar.InvarRule("string", "1")]
    public string GetSessionKey() {
    return sessionKey;
    }
    /// <summary>
    /// Positions 0 to 3 follow the order that Read and Write use.
    /// </summary>
    [Invar.InvarRule("int32", "2")]
    public int GetItemIdx() {
    return itemIdx;
    }
    [Invar.InvarRule("Protocol.UseGameItemRep", "3")]
    public UseGameItemRep GetRep() {
    return rep;
    }
    public override RushPacket Read(BinaryReader from_) {
    userIdx = from_.ReadInt32();
    // The key is a 4-byte byte count followed by that many UTF-8 bytes.
    sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
    itemIdx = from_.ReadInt32();
    // Only flag 1 leads to reading the reply, into the existing object or a new one.
    if (from_.ReadSByte() == 1) {
      if (rep == null) {
        rep = new UseGameItemRep();
      }
      rep.Read (from_);
    }
    return this;
    }
    /// <summary>
    /// Keeps a present reply object and resets it to code -1 and res false, so Write still sends
    /// flag 1 with those values.
    /// </summary>
    public UseGameItemReq Reuse() {
    userIdx = -1;
    sessionKey = string.Empty;
    itemIdx = -1;
    if (rep != null) {
      rep.Reuse();
    }
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public UseGameItemReq SetUserIdx(int value) {
    userIdx = value;
    return this;
    }
    [Invar.InvarRule("string", "1")]
    public UseGameItemReq SetSessionKey(string value) {
    sessionKey = value;
    return this;
    }
    [Invar.InvarRule("int32", "2")]
    public UseGameItemReq SetItemIdx(int value) {
    itemIdx = value;
    return this;
    }
    [Invar.InvarRule("Protocol.UseGameItemRep", "3")]
    public UseGameItemReq SetRep(UseGameItemRep value) {
    rep = value;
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
    sb.Append(", itemIdx:");
    sb.Append(itemIdx.ToString());
    sb.Append(", rep:");
    if (rep != null) {
      sb.Append (rep.ToStringXml("rep"));
    }
    else {
      sb.Append ("null");
    }
    sb.Append(" }");
    return sb.ToString();
    }
    /// <summary>
    /// A present reply becomes a child element; otherwise the element self-closes.
    /// </summary>
    public string ToStringXml(string name) {
    StringBuilder sbAttribute = new StringBuilder();
    StringBuilder sbElement = new StringBuilder();
    StringBuilder sb = new StringBuilder();
    sbAttribute.Append(" userIdx=\"");
    sbAttribute.Append(userIdx.ToString());
    sbAttribute.Append("\"");
    sbAttribute.Append(" sessionKey=\"");
    sbAttribute.Append(sessionKey);
    sbAttribute.Append("\"");
    sbAttribute.Append(" itemIdx=\"");
    sbAttribute.Append(itemIdx.ToString());
    sbAttribute.Append("\"");
    if (rep != null) {
      sbElement.Append (rep.ToStringXml("rep"));
    }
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
    dest.Write(userIdx);
    // Key "abc" with a reply gives 4 + 4 + 3 + 4 + 1 + 5 = 21 bytes; without a reply it is 16.
    byte[] asciiSessionKey = Encoding.UTF8.GetBytes(sessionKey);
    dest.Write(asciiSessionKey.Length);
    dest.Write(asciiSessionKey);
    dest.Write(itemIdx);
    if (rep != null) {
      dest.Write ((sbyte)1);
      rep.Write (dest);
    }
    else {
      dest.Write ((sbyte)0);
    }
    return this;
    }
    public override RushPacket Read (SelriRex.DataStreamReader from_) {
      userIdx = from_.ReadInt32 ();
      // Same order as the BinaryReader overload; the flag is read unsigned here, which matches the
      // 1 or 0 written by either Write.
      sessionKey = Encoding.UTF8.GetString (from_.ReadBytes (from_.ReadInt32 ()));
      itemIdx = from_.ReadInt32 ();
      if (from_.ReadByte () == 1) {
        if (rep == null) {
          rep = new UseGameItemRep ();
        }
        rep.Read (from_);
      }

      // Runs after the last field is read, so the log sees the full packet.
      WriteLogToFile.Instance.ReceiveMessage (this);
      return this;
    }
    public override RushPacket Write (SelriRex.DataStreamWriter dest) {
      dest.Write (userIdx);
      byte[] asciiSessionKey = Encoding.UTF8.GetBytes (sessionKey);
      dest.Write (asciiSessionKey.Length);
      dest.Write (asciiSessionKey);
      dest.Write (itemIdx);
      if (rep != null) {
        dest.Write ((byte)1);
        rep.Write (dest);
      }
      else {
        dest.Write ((byte)0);
      }

      WriteLogToFile.Instance.SendMessage (this);
      return this;
    }
  }
}
