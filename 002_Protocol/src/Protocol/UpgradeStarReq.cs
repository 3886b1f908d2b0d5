/*
 * Holds a request with a user index, a session key, an item index and an optional nested
 * UpgradeStarRep, and serializes it in a fixed field order over both the BinaryReader/BinaryWriter
 * pair and the SelriRex pair. A one-byte flag before the nested reply tells Read whether reply
 * bytes follow. Copy, Reuse, Read and Write forward to the nested reply when one exists. The
 * SelriRex overloads pass the finished packet to WriteLogToFile.
 */
using System.IO;
using System.Text;

namespace Protocol {
  public sealed class UpgradeStarReq : RushPacket {
    public UpgradeStarReq() {
    }
    private int userIdx = -1;
    private string sessionKey = string.Empty;
    private long userItemIdx = -1L;
    /// <summary>
    /// When null, Write sends only flag 0 and no reply bytes.
    /// </summary>
    private UpgradeStarRep rep;
    public UpgradeStarReq Copy(UpgradeStarReq from) {
    if (this != from && from != null) {
    userIdx = from.userIdx;
    sessionKey = from.sessionKey;
    userItemIdx = from.userItemIdx;
    // A null source reply clears this one; otherwise the existing reply object is refilled, which
    // clears and refills its dictionaries.
    if (from.rep != null) {
      if (rep == null) {
        rep = new UpgradeStarRep();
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
    [Invar.InvarRule("int64", "2")]
    public long GetUserItemIdx() {
    return userItemIdx;
    }
    /// <summary>
    /// Positions 0 to 3 follow the order used by Read and Write; this request has no upgrade type
    /// field.
    /// </summary>
    [Invar.InvarRule("Protocol.UpgradeStarRep", "3")]
    public UpgradeStarRep GetRep() {
    return rep;
    }
    public override RushPacket Read(BinaryReader from_) {
    userIdx = from_.ReadInt32();
    // Reads a 4-byte byte count and then that many bytes decoded as UTF-8, so a count of 0 yields
    // an empty string.
    sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
    userItemIdx = from_.ReadInt64();
    // Only flag 1 reads the nested reply, into the existing object or a new one.
    if (from_.ReadSByte() == 1) {
      if (rep == null) {
        rep = new UpgradeStarRep();
      }
      rep.Read (from_);
    }
    return this;
    }
    /// <summary>
    /// Keeps a present reply object and resets it to code -1 with empty dictionaries, so Write
    /// still emits flag 1 and 12 reply bytes.
    /// </summary>
    public UpgradeStarReq Reuse() {
    userIdx = -1;
    sessionKey = string.Empty;
    userItemIdx = -1L;
    if (rep != null) {
      rep.Reuse();
    }
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public UpgradeStarReq SetUserIdx(int value) {
    userIdx = value;
    return this;
    }
    [Invar.InvarRule("string", "1")]
    public UpgradeStarReq SetSessionKey(string value) {
    sessionKey = value;
    return this;
    }
    [Invar.InvarRule("int64", "2")]
    public UpgradeStarReq SetUserItemIdx(long value) {
    userItemIdx = value;
    return this;
    }
    [Invar.InvarRule("Protocol.UpgradeStarRep", "3")]
    public UpgradeStarReq SetRep(UpgradeStarRep value) {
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
    /// The nested reply becomes a child element; with none, the element self-closes.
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
    byte[] asciiSessionKey = Encoding.UTF8.GetBytes(sessionKey);
    dest.Write(asciiSessionKey.Length);
    dest.Write(asciiSessionKey);
    // An empty key and no reply give 4 + 4 + 8 + 1 = 17 bytes; an empty reply adds 12, for 29.
    dest.Write(userItemIdx);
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
      sessionKey = Encoding.UTF8.GetString (from_.ReadBytes (from_.ReadInt32 ()));
      userItemIdx = from_.ReadInt64 ();
      if (from_.ReadByte () == 1) {
        if (rep == null) {
          rep = new UpgradeStarRep ();
        }
        rep.Read (from_);
      }

      // Runs after the nested reply is read, so the logged packet includes it.
      WriteLogToFile.Instance.ReceiveMessage (this);
      return this;
    }
    public override RushPacket Write (SelriRex.DataStreamWriter dest) {
      dest.Write (userIdx);
      byte[] asciiSessionKey = Encoding.UTF8.GetBytes (sessionKey);
      dest.Write (asciiSessionKey.Length);
      dest.Write (asciiSessionKey);
      dest.Write (userItemIdx);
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
