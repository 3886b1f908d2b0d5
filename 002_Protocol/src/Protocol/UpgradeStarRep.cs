/*
 * Holds a reply with a result code and two keyed collections, UserItem values by 64-bit key and
 * UserItemCount values by 32-bit key, and moves it to and from binary streams. Each collection
 * goes on the wire as a 4-byte count followed by key and value pairs. Read clears each collection
 * before filling it, so after a Read only the received entries remain. UpgradeStarReq nests this
 * reply and calls its Copy, Reuse, Read and Write.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Protocol {

  public sealed class UpgradeStarRep : RushPacket {
    public UpgradeStarRep() {
    }
    private int code = -1;
    /// <summary>
    /// The getters return these live dictionaries and the setters store the caller's dictionary
    /// itself. Later Read, Copy or Reuse calls therefore clear and refill whatever dictionary was
    /// passed in, and a null one makes those calls throw.
    /// </summary>
    private Dictionary<long, UserItem> userItemDic = new Dictionary<long, UserItem>();
    private Dictionary<int, UserItemCount> userItemCountDic = new Dictionary<int, UserItemCount>();
    public UpgradeStarRep Copy(UpgradeStarRep from) {
    // Without the self check, copying into itself would clear the dictionary and then iterate the
    // now-empty source, losing every entry.
    if (this != from && from != null) {
    code = from.code;
    userItemDic.Clear();
    foreach (KeyValuePair<long, UserItem> d1 in from.userItemDic) {
      userItemDic.Add (d1.Key, d1.Value);
    }
    userItemCountDic.Clear();
    foreach (KeyValuePair<int, UserItemCount> d1 in from.userItemCountDic) {
      userItemCountDic.Add (d1.Key, d1.Value);
    }
    }
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public int GetCode() {
    return code;
    }
    [Invar.InvarRule("map<int64,Protocol.UserItem>", "1")]
    public Dictionary<long, UserItem> GetUserItemDic() {
    return userItemDic;
    }
    [Invar.InvarRule("map<int32,Protocol.UserItemCount>", "2")]
    public Dictionary<int, UserItemCount> GetUserItemCountDic() {
    return userItemCountDic;
    }
    public override RushPacket Read(BinaryReader from_) {
    code = from_.ReadInt32();
    userItemDic.Clear();
    // The count is read unsigned, while Write emits Count as a signed int, which gives the same
    // four bytes for any real count. A count of 0 skips the loop and leaves the dictionary empty.
    for (uint i1 = from_.ReadUInt32(), i0 = 0; i0 < i1; i0++) {
      long k;
      UserItem v;
      k = from_.ReadInt64();
      v = new UserItem();
      v.Read(from_);
      // A key repeated in the stream is not an error: the later value replaces the earlier one, so
      // three entries with two equal keys leave two entries.
      if (!userItemDic.ContainsKey(k)) {
        userItemDic.Add(k, v);
      }
      else {
        userItemDic[k] = v;
      }
    }
    userItemCountDic.Clear();
    for (uint i1 = from_.ReadUInt32(), i0 = 0; i0 < i1; i0++) {
      int k;
      UserItemCount v;
      k = from_.ReadInt32();
      v = new UserItemCount();
      v.Read(from_);
      if (!userItemCountDic.ContainsKey(k)) {
        userItemCountDic.Add(k, v);
      }
      else {
        userItemCountDic[k] = v;
      }
    }
    return this;
    }
    /// <summary>
    /// Empties both dictionaries in place rather than replacing them, so references handed out by
    /// the getters also see the reset.
    /// </summary>
    public UpgradeStarRep Reuse() {
    code = -1;
    userItemDic.Clear();
    userItemCountDic.Clear();
    return this;
    }
    [Invar.InvarRule("int32", "0")]
    public UpgradeStarRep SetCode(int value) {
    code = value;
    return this;
    }
    [Invar.InvarRule("map<int64,Protocol.UserItem>", "1")]
    public UpgradeStarRep SetUserItemDic(Dictionary<long, UserItem> value) {
    userItemDic = value;
    return this;
    }
    [Invar.InvarRule("map<int32,Protocol.UserItemCount>", "2")]
    public UpgradeStarRep SetUserItemCountDic(Dictionary<int, UserItemCount> value) {
    userItemCountDic = value;
    return this;
    }
    public override string ToString() {
    StringBuilder sb = new StringBuilder();
    sb.Append("{ ");
    sb.Append(this.GetType().ToString());
    sb.Append(", code:");
    sb.Append(code.ToString());
    sb.Append(", userItemDic:");
    // Only entry counts are printed, e.g. [3], not the entries themselves.
    sb.Append("[" + userItemDic.Count + "]");
    sb.Append(", userItemCountDic:");
    sb.Append("[" + userItemCountDic.Count + "]");
    sb.Append(" }");
    return sb.ToString();
    }
    /// <summary>
    /// The code is the only attribute. Each non-empty dictionary adds a child element holding, per
    /// entry, a k1 tag with the key followed by the value's XML named v1, and with both
    /// dictionaries empty the element self-closes.
    /// </summary>
    public string ToStringXml(string name) {
    StringBuilder sbAttribute = new StringBuilder();
    StringBuilder sbElement = new StringBuilder();
    StringBuilder sb = new StringBuilder();
    sbAttribute.Append(" code=\"");
    sbAttribute.Append(code.ToString());
    sbAttribute.Append("\"");
    if (userItemDic.Count > 0) {
      sbElement.Append ("<userItemDic>");
      foreach (KeyValuePair<long, UserItem> d1 in userItemDic) {
        long k1 = d1.Key;
        sbElement.Append ("<k1 value=\"");
        sbElement.Append (k1.ToString ());
        sbElement.Append ("\">");
        UserItem v1 = d1.Value;
        sbElement.Append (v1.ToStringXml("v1"));
      }
      sbElement.Append ("</userItemDic>");
    }
    if (userItemCountDic.Count > 0) {
      sbElement.Append ("<userItemCountDic>");
      foreach (KeyValuePair<int, UserItemCount> d1 in userItemCountDic) {
        int k1 = d1.Key;
        sbElement.Append ("<k1 value=\"");
        sbElement.Append (k1.ToString ());
        sbElement.Append ("\">");
        UserItemCount v1 = d1.Value;
        sbElement.Append (v1.ToStringXml("v1"));
      }
      sbElement.Append ("</userItemCountDic>");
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
    // With both dictionaries empty the reply is 4 + 4 + 4 = 12 bytes.
    dest.Write(code);
    dest.Write(userItemDic.Count);
    // Each entry is its key followed by the value's own Write output, the same pairing that Read
    // consumes.
    foreach (KeyValuePair<long, UserItem> d1 in userItemDic) {
      long k1 = d1.Key;
      dest.Write(k1);
      UserItem v1 = d1.Value;
      v1.Write(dest);
    }
    dest.Write(userItemCountDic.Count);
    foreach (KeyValuePair<int, UserItemCount> d1 in userItemCountDic) {
      int k1 = d1.Key;
      dest.Write(k1);
      UserItemCount v1 = d1.Value;
      v1.Write(dest);
    }
    return this;
    }
    /// <summary>
    /// Mirrors the BinaryReader overload step for step, including the clearing and the rule that
    /// the last value wins for a repeated key.
    /// </summary>
    public override RushPacket Read (SelriRex.DataStreamReader from_) {
      code = from_.ReadInt32 ();
      userItemDic.Clear ();
      for (uint i1 = from_.ReadUInt32 (), i0 = 0; i0 < i1; i0++) {
        long k;
        UserItem v;
        k = from_.ReadInt64 ();
        v = new UserItem ();
        v.Read (from_);
        if (!userItemDic.ContainsKey (k)) {
          userItemDic.Add (k, v);
        }
        else {
          userItemDic [k] = v;
        }
      }
      userItemCountDic.Clear ();
      for (uint i1 = from_.ReadUInt32 (), i0 = 0; i0 < i1; i0++) {
        int k;
        UserItemCount v;
        k = from_.ReadInt32 ();
        v = new UserItemCount ();
        v.Read (from_);
        if (!userItemCountDic.ContainsKey (k)) {
          userItemCountDic.Add (k, v);
        }
        else {
          userItemCountDic [k] = v;
        }
      }
      return this;
    }
    /// <summary>
    /// Same field and entry order as the BinaryWriter overload.
    /// </summary>
    public override RushPacket Write (SelriRex.DataStreamWriter dest) {
      dest.Write (code);
      dest.Write (userItemDic.Count);
      foreach (KeyValuePair<long, UserItem> d1 in userItemDic) {
        long k1 = d1.Key;
        dest.Write (k1);
        UserItem v1 = d1.Value;
        v1.Write (dest);
      }
      dest.Write (userItemCountDic.Count);
      foreach (KeyValuePair<int, UserItemCount> d2 in userItemCountDic) {
        int k1 = d2.Key;
        dest.Write (k1);
        UserItemCount v1 = d2.Value;
        v1.Write (dest);
      }
      return this;
    }
  }
}
