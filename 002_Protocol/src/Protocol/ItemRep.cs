/*
 * Carries an int32 code and two maps, one from int64 keys to UserItem and one from int32 keys to
 * UserItemCount, and moves them to and from a byte stream through either BinaryReader/BinaryWriter
 * or SelriRex.DataStreamReader/DataStreamWriter. The layout is the code, then for each map an
 * entry count followed by key and value pairs, where each value serializes itself through its own
 * Read and Write. Every Read clears both maps first, so one instance can be refilled many times,
 * and Reuse empties them and sets code back to -1. The InvarRule index on each accessor matches
 * that field's position in the written stream.
 */
using System;
using System.IO;
using System.Text;
namespace Protocol
{
	public sealed class ItemRep : RushPacket
	{
		public ItemRep()
		{
		}
		/// <summary>
		/// Adds each source value as it is instead of passing it through its own Copy. Clearing
		/// first means Add never meets an existing key, since the source keys are already unique.
		/// </summary>
		public ItemRep Copy(ItemRep from)
		{
			if (this != from && from != null) {
				code = from.code;
				UserItemDic.Clear();
				foreach (var __kvp in from.UserItemDic) {
					UserItemDic.Add(__kvp.Key, __kvp.Value);
				}
				UserItemCountDic.Clear();
				foreach (var __kvp in from.UserItemCountDic) {
					UserItemCountDic.Add(__kvp.Key, __kvp.Value);
				}
			}
			return this;
		}
		[Invar.InvarRule("int32", "0")]
		public int GetCode() { return code; }
		/// <summary>
		/// Returns the live dictionary, not a copy, so a caller's changes show up in the next
		/// Write.
		/// </summary>
		[Invar.InvarRule("map<int32,Protocol.UserItemCount>", "2")]
		public System.Collections.Generic.Dictionary<int, UserItemCount> GetUserItemCountDic() { return UserItemCountDic; }
		[Invar.InvarRule("map<int64,Protocol.UserItem>", "1")]
		public System.Collections.Generic.Dictionary<long, UserItem> GetUserItemDic() { return UserItemDic; }
		public override RushPacket Read(BinaryReader from_)
		{
			code = from_.ReadInt32();
			UserItemDic.Clear();
			// The count is read as UInt32, while Write emits Count as a signed Int32. Both are
			// four bytes, so a count of 3 comes back as 3. A count of 0 reads no entries and
			// leaves the map empty.
			for (uint sz = from_.ReadUInt32(), i = 0; i < sz; ++i) {
				long kkey = from_.ReadInt64();
				UserItem vvalue = new UserItem();
				vvalue.Read(from_);
				// A key repeated in the stream does not throw: the later value replaces the
				// earlier one, so the map can end up smaller than the count that was read.
				if (!UserItemDic.ContainsKey(kkey)) {
					UserItemDic.Add(kkey, vvalue);
				} else {
					UserItemDic[kkey] = vvalue;
				}
			}
			UserItemCountDic.Clear();
			for (uint sz = from_.ReadUInt32(), i = 0; i < sz; ++i) {
				int kkey = from_.ReadInt32();
				UserItemCount vvalue = new UserItemCount();
				vvalue.Read(from_);
				if (!UserItemCountDic.ContainsKey(kkey)) {
					UserItemCountDic.Add(kkey, vvalue);
				} else {
					UserItemCountDic[kkey] = vvalue;
				}
			}
			return this;
		}
		/// <summary>
		/// Matches the field initializers: code -1 and both maps empty.
		/// </summary>
		public ItemRep Reuse()
		{
			code = -1;
			UserItemDic.Clear();
			UserItemCountDic.Clear();
			return this;
		}
		[Invar.InvarRule("int32", "0")]
		public ItemRep SetCode(int value) { code = value; return this; }
		/// <summary>
		/// Stores the caller's dictionary itself, so a later Read, Copy or Reuse clears and refills
		/// that same object.
		/// </summary>
		[Invar.InvarRule("map<int32,Protocol.UserItemCount>", "2")]
		public ItemRep SetUserItemCountDic(System.Collections.Generic.Dictionary<int, UserItemCount> value) { UserItemCountDic = value; return this; }
		[Invar.InvarRule("map<int64,Protocol.UserItem>", "1")]
		public ItemRep SetUserItemDic(System.Collections.Generic.Dictionary<long, UserItem> value) { UserItemDic = value; return this; }
		/// <summary>
		/// Prints only the entry counts of the maps. For example, code 5 with two items and no
		/// counts gives "{ Protocol.ItemRep, code:5, UserItemDic:[2], UserItemCountDic:[0] }".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{ ");
			sb.Append(this.GetType().ToString());
			sb.Append(", code:");
			sb.Append(code);
			sb.Append(", UserItemDic:");
			sb.Append("[" + UserItemDic.Count + "]");
			sb.Append(", UserItemCountDic:");
			sb.Append("[" + UserItemCountDic.Count + "]");
			sb.Append(" }");
			return sb.ToString();
		}
		/// <summary>
		/// Code goes into an attribute. Each non-empty map becomes a child element that holds, per
		/// entry, a key tag and the value's own XML. When both maps are empty the element closes
		/// itself, for example &lt;rep code="5"/&gt;.
		/// </summary>
		public string ToStringXml(string name)
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder sba = new StringBuilder();
			StringBuilder sbe = new StringBuilder();
			sba.Append(" code=\"");
			sba.Append(code);
			sba.Append("\"");
			if (UserItemDic.Count > 0) {
				sbe.Append("<UserItemDic>");
				foreach (var __kvp in UserItemDic) {
				  long __key = __kvp.Key;
					sbe.Append("<k1 value=\"");
					sbe.Append(__key);
					sbe.Append("\">");
				  Protocol.UserItem __value = __kvp.Value;
					sbe.Append(__value.ToStringXml("v1"));
				}
				sbe.Append("</UserItemDic>");
			}
			if (UserItemCountDic.Count > 0) {
				sbe.Append("<UserItemCountDic>");
				foreach (var __kvp in UserItemCountDic) {
				  int __key = __kvp.Key;
					sbe.Append("<k1 value=\"");
					sbe.Append(__key);
					sbe.Append("\">");
				  Protocol.UserItemCount __value = __kvp.Value;
					sbe.Append(__value.ToStringXml("v1"));
				}
				sbe.Append("</UserItemCountDic>");
			}
			sb.Append("<");
			sb.Append(name);
			sb.Append(sba);
			if (sbe.Length > 0) {
				sb.Append(">");
				sb.Append(sbe);
				sb.Append("</");
				sb.Append(name);
				sb.Append(">");
			} else {
				sb.Append("/>");
			}
			return sb.ToString();
		}
		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(code);
			// Entries go out in the dictionary's enumeration order. Read does not depend on that
			// order because it rebuilds the map by key.
			dest.Write(UserItemDic.Count);
			foreach (var __kvp in UserItemDic) {
			  long key__ = __kvp.Key;
				dest.Write(key__);
			  Protocol.UserItem value__ = __kvp.Value;
				value__.Write(dest);
			}
			dest.Write(UserItemCountDic.Count);
			foreach (var __kvp in UserItemCountDic) {
			  int key__ = __kvp.Key;
				dest.Write(key__);
			  Protocol.UserItemCount value__ = __kvp.Value;
				value__.Write(dest);
			}
			return this;
		}
    /// <summary>
    /// Reads the same field sequence as the BinaryReader overload, with the same clear-then-fill
    /// step and the same rule that the last duplicate wins.
    /// </summary>
    public override RushPacket Read(SelriRex.DataStreamReader from_) {
      code = from_.ReadInt32();
      this.UserItemDic.Clear();
      {
        uint sz = from_.ReadUInt32();
        uint i;
        for (i = 0; i < sz; ++i) {
          long kkey = from_.ReadInt64();
          UserItem vvalue = new UserItem();
          vvalue.Read(from_);
          if (!this.UserItemDic.ContainsKey(kkey)) {
            this.UserItemDic.Add(kkey, vvalue);
          }
          else {
            this.UserItemDic[kkey] = vvalue;
          }
        }
      }
      this.UserItemCountDic.Clear();
      {
        uint sz = from_.ReadUInt32();
        uint i;
        for (i = 0; i < sz; ++i) {
          int kkey = from_.ReadInt32();
          UserItemCount vvalue = new UserItemCount();
          vvalue.Read(from_);
          if (!this.UserItemCountDic.ContainsKey(kkey)) {
            this.UserItemCountDic.Add(kkey, vvalue);
          }
          else {
            this.UserItemCountDic[kkey] = vvalue;
          }
        }
      }

      return this;
    }
    
    /// <summary>
    /// Emits the same sequence as the BinaryWriter overload: code, then each map as a count
    /// followed by key and value pairs.
    /// </summary>
    public override RushPacket Write(SelriRex.DataStreamWriter dest) {
      
      Log.Logger.Error("{0}", "__________________Write_ItemReq");
      dest.Write(this.code);
      dest.Write(this.UserItemDic.Count);
      {
        System.Collections.Generic.Dictionary<long, UserItem>.Enumerator __enumUserItem = this.UserItemDic.GetEnumerator();
        while (__enumUserItem.MoveNext()) {
          System.Collections.Generic.KeyValuePair<long, UserItem> __kvpUserItem = __enumUserItem.Current;
          long key__ = __kvpUserItem.Key;
          dest.Write(key__);
          Protocol.UserItem value__ = __kvpUserItem.Value;
          value__.Write(dest);
        }
      }
      dest.Write(this.UserItemCountDic.Count);
      {
        System.Collections.Generic.Dictionary<int, UserItemCount>.Enumerator __enumUserItemCount = this.UserItemCountDic.GetEnumerator();
        while (__enumUserItemCount.MoveNext()) {
          System.Collections.Generic.KeyValuePair<int, UserItemCount> __kvpUserItemCount = __enumUserItemCount.Current;
          int key__ = __kvpUserItemCount.Key;
          dest.Write(key__);
          Protocol.UserItemCount value__ = __kvpUserItemCount.Value;
          value__.Write(dest);
        }
      }

      return this;
    }
		/// <summary>
		/// -1 is both the starting value and the value Reuse restores.
		/// </summary>
		private int code = -1;
		private System.Collections.Generic.Dictionary<long, UserItem> UserItemDic = new System.Collections.Generic.Dictionary<long, UserItem>();
		private System.Collections.Generic.Dictionary<int, UserItemCount> UserItemCountDic = new System.Collections.Generic.Dictionary<int, UserItemCount>();
	}
}
