/*
 * Holds a request with a user index, a session key, an item index, an upgrade type byte and an
 * optional nested UpgradePACRep, and converts it to and from binary streams and text. The
 * BinaryReader/BinaryWriter pair and the SelriRex pair use the same field order, so a packet
 * written by one Write is read back by the matching Read. A one-byte presence flag comes before
 * the nested reply. The SelriRex overloads hand the finished packet to WriteLogToFile, while Copy
 * and Reuse refill or reset one instance in place.
 */
using System.IO;
using System.Text;

namespace Protocol {
  public sealed class UpgradePACReq : RushPacket {
    public UpgradePACReq() {
    }
    /// <summary>
    /// These defaults are what Reuse restores: -1 for both indices, an empty key and upgrade type
    /// 0.
    /// </summary>
    private int userIdx = -1;
    private string sessionKey = string.Empty;
    private long userItemIdx = -1L;
    private byte upgradeType;
    /// <summary>
    /// Optional: when null, Write emits presence flag 0 and no reply bytes.
    /// </summary>
    private UpgradePACRep rep;
    public UpgradePACReq Copy(UpgradePACReq from) {
    if (this != from && from != null) {
    userIdx = from.userIdx;
    sessionKey = from.sessionKey;
    userItemIdx = from.userItemIdx;
    upgradeType = from.upgradeType;
    if (from.rep != null) {
      // An existing nested reply is refilled in place, and a new one is created only when this
      // instance has none.
      if (rep == null) {
        rep = new UpgradePACRep();
      }
      rep.Copy (from.rep);
    }
    else {
      rep = null;
    }
    }
    return this;
    }
    /// <summary>
    /// Each getter and setter pair carries the same type name and position, and positions 0 to 4
    /// follow the order that Read and Write use.
    /// </summary>
    [Invar.InvarRule("int32", "0")]
    public int GetUserIdx() {
    return userIdx;
    }
    [Invar.InvarRule("string", "1")]
    public string GetSessionKey() {
    return sessionKey;
    }
    [Invar.InvarRule("int64", "2")]
    public long GetUserItemIdx() {
    return userItemIdx;
    }
    [Invar.InvarRule("int8", "3")]
    public byte GetUpgradeType() {
    return upgradeType;
    }
    [Invar.InvarRule("Protocol.UpgradePACRep", "4")]
    public UpgradePACRep GetRep() {
    return rep;
    }
    public override RushPacket Read(BinaryReader from_) {
    userIdx = from_.ReadInt32();
    // The string is a 4-byte byte count followed by that many UTF-8 bytes, so the count is of
    // bytes, not characters: "é" is sent with count 2.
    sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
    userItemIdx = from_.ReadInt64();
    upgradeType = from_.ReadByte();
    // Only flag value 1 makes the nested reply be read, into the existing object or a new one.
    if (from_.ReadSByte() == 1) {
      if (rep == null) {
        rep = new UpgradePACRep();
      }
      rep.Read (from_);
    }
    return this;
    }
    /// <summary>
    /// Keeps a present nested reply object and only resets it, so a later Write still sends flag 1
    /// followed by that reset reply.
    /// </summary>
    public UpgradePACReq Reuse() {
    userIdx = -1;
    sessionKey = string.Empty;
    userItemIdx = -1L;
    upgradeType = 0;
    if (rep != null) {
      rep.Reuse();
    }
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public UpgradePACReq SetUserIdx(int value) {
    userIdx = value;
    return this;
    }
    [Invar.InvarRule("string", "1")]
    public UpgradePACReq SetSessionKey(string value) {
    sessionKey = value;
    return this;
    }
    [Invar.InvarRule("int64", "2")]
    public UpgradePACReq SetUserItemIdx(long value) {
    userItemIdx = value;
    return this;
    }
    [Invar.InvarRule("int8", "3")]
    public UpgradePACReq SetUpgradeType(byte value) {
    upgradeType = value;
    return this;
    }
    [Invar.InvarRule("Protocol.UpgradePACRep", "4")]
    public UpgradePACReq SetRep(UpgradePACRep value) {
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
    sb.Append(", userItemIdx:");
    sb.Append(userItemIdx.ToString());
    sb.Append(", upgradeType:");
    sb.Append(upgradeType.ToString());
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
    /// Scalar fields become attributes and the nested reply becomes a child element; with no reply
    /// the element self-closes, e.g. &lt;x userIdx="5" sessionKey="k" userItemIdx="9"
    /// upgradeType="2"/&gt;.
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
    sbAttribute.Append(" userItemIdx=\"");
    sbAttribute.Append(userItemIdx.ToString());
    sbAttribute.Append("\"");
    sbAttribute.Append(" upgradeType=\"");
    sbAttribute.Append(upgradeType.ToString());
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
    // With an empty key and no reply the output is 4 + 4 + 0 + 8 + 1 + 1 = 18 bytes.
    byte[] asciiSessionKey = Encoding.UTF8.GetBytes(sessionKey);
    dest.Write(asciiSessionKey.Length);
    dest.Write(asciiSessionKey);
    dest.Write(userItemIdx);
    dest.Write(upgradeType);
    if (rep != null) {
      dest.Write ((sbyte)1);
      rep.Write (dest);
    }
    else {
      dest.Write ((sbyte)0);
    }
    return this;
    }
    /// <summary>
    /// Same layout as the BinaryReader overload; the flag is read unsigned here, which matches the
    /// 1 or 0 written as sbyte.
    /// </summary>
    public override RushPacket Read (SelriRex.DataStreamReader from_) {
      userIdx = from_.ReadInt32 ();
      sessionKey = Encoding.UTF8.GetString (from_.ReadBytes (from_.ReadInt32 ()));
      userItemIdx = from_.ReadInt64 ();
      upgradeType = from_.ReadByte ();
      if (from_.ReadByte () == 1) {
        if (rep == null) {
          rep = new UpgradePACRep ();
        }
        rep.Read (from_);
      }

      // Runs only after every field is filled, so the log sees the received values.
      WriteLogToFile.Instance.ReceiveMessage (this);
      return this;
    }
    public override RushPacket Write (SelriRex.DataStreamWriter dest) {
      dest.Write (userIdx);
      byte[] asciiSessionKey = Encoding.UTF8.GetBytes (sessionKey);
      dest.Write (asciiSessionKey.Length);
      dest.Write (asciiSessionKey);
      dest.Write (userItemIdx);
      dest.Write (upgradeType);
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
