/*
 * Holds a code, a lucci value and two dictionaries: UserItem keyed by a 64-bit id, and
 * UserItemCount keyed by a 32-bit int. It serializes them over BinaryWriter/BinaryReader or the
 * SelriRex stream pair. Each dictionary goes on the wire as an entry count followed by key and
 * value pairs, and each value writes and reads itself with the same stream. Both dictionaries are
 * created with the instance and are cleared, not replaced, by Reuse, Copy and Read. The SelriRex
 * overloads also hand the packet to WriteLogToFile.Instance after each write or read.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Protocol
{
    public sealed class UpgradePACRep : RushPacket
    {
        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "1")]
        public int GetLucci() { return lucci; }
        [Invar.InvarRule("map<int64,Protocol.UserItem>", "2")]
        public Dictionary<long,UserItem> GetUserItemDic() { return userItemDic; }
        [Invar.InvarRule("map<int32,Protocol.UserItemCount>", "3")]
        public Dictionary<int,UserItemCount> GetUserItemCountDic() { return userItemCountDic; }

        private int code = -1;
        private int lucci = -1;
        /// <summary>
        /// The setters replace these instances with the caller's dictionaries. From then on, Reuse,
        /// Copy and Read clear and refill the caller's objects.
        /// </summary>
        private Dictionary<long,UserItem> userItemDic = new Dictionary<long,UserItem>();
        private Dictionary<int,UserItemCount> userItemCountDic = new Dictionary<int,UserItemCount>();
    
        public UpgradePACRep()
        {
        }

        public UpgradePACRep Reuse()
        {
            code = -1;
            lucci = -1;
            userItemDic.Clear();
            userItemCountDic.Clear();
            return this;
        }
    
        [Invar.InvarRule("int32", "0")]
        public UpgradePACRep SetCode(int value)
        {
            code = value;
            return this;
        }
    
        [Invar.InvarRule("int32", "1")]
        public UpgradePACRep SetLucci(int value)
        {
            lucci = value;
            return this;
        }
    
        [Invar.InvarRule("map<int64,Protocol.UserItem>", "2")]
        public UpgradePACRep SetUserItemDic(Dictionary<long,UserItem> value)
        {
            userItemDic = value;
            return this;
        }
    
        [Invar.InvarRule("map<int32,Protocol.UserItemCount>", "3")]
        public UpgradePACRep SetUserItemCountDic(Dictionary<int,UserItemCount> value)
        {
            userItemCountDic = value;
            return this;
        }
    
        /// <summary>
        /// Clears both dictionaries and re-adds the source's entries. Keys are unique in the
        /// source, so Add cannot meet a duplicate. No new UserItem or UserItemCount is constructed
        /// here. A null or self source changes nothing.
        /// </summary>
        public UpgradePACRep Copy(UpgradePACRep from)
        {
            if(this != from && from != null)
            {
                code = from.code;
                lucci = from.lucci;
                userItemDic.Clear();
                foreach (KeyValuePair<long, UserItem> kv in from.userItemDic)
                {
                    userItemDic.Add(kv.Key, kv.Value); 
                }
                userItemCountDic.Clear();
                foreach (KeyValuePair<int, UserItemCount> kv in from.userItemCountDic)
                {
                    userItemCountDic.Add(kv.Key, kv.Value); 
                }
            }

            return this;
        }
    
        /// <summary>
        /// Layout is code, lucci, then userItemDic as a 4-byte count with, per entry, an 8-byte key
        /// and the UserItem's own bytes. userItemCountDic follows the same way with 4-byte keys.
        /// Entries go out in the dictionary's enumeration order.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            dest.Write(lucci);
            // The count is written as a signed int and read back as UInt32, which gives the same
            // value for any count a Dictionary can hold.
            dest.Write(userItemDic.Count);
            foreach (KeyValuePair<long, UserItem> kv in userItemDic)
            {
                long szvaruserItemDicKey = kv.Key;
                dest.Write(szvaruserItemDicKey);
                kv.Value.Write(dest);
            }
            dest.Write(userItemCountDic.Count);
            foreach (KeyValuePair<int, UserItemCount> kv in userItemCountDic)
            {
                int szvaruserItemCountDicKey = kv.Key;
                dest.Write(szvaruserItemCountDicKey);
                kv.Value.Write(dest);
            }
            return this;
        }
    
        /// <summary>
        /// Example: two UserItem entries and an empty count map read as code, lucci, count 2, key,
        /// UserItem, key, UserItem, count 0. Each entry gets a freshly constructed value before its
        /// own Read.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            userItemDic.Clear();
            UInt32 szvaruserItemDic = from_.ReadUInt32();
            for (UInt32 i = 0;i < szvaruserItemDic; ++i)
            {
                long szk = from_.ReadInt64();
                UserItem val = new UserItem();
                val.Read(from_);
                // A repeated key on the wire does not throw; the later entry replaces the earlier.
                // Three entries sharing one duplicate key leave two in the dictionary.
                if (!userItemDic.ContainsKey(szk)) { userItemDic.Add(szk, val); }
                else userItemDic[szk] = val;
            }
            userItemCountDic.Clear();
            UInt32 szvaruserItemCountDic = from_.ReadUInt32();
            for (UInt32 i = 0;i < szvaruserItemCountDic; ++i)
            {
                int szk = from_.ReadInt32();
                UserItemCount val = new UserItemCount();
                val.Read(from_);
                if (!userItemCountDic.ContainsKey(szk)) { userItemCountDic.Add(szk, val); }
                else userItemCountDic[szk] = val;
            }
            return this;
        }
    
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("{ ").Append(GetType().ToString());
            buf.Append(", code:").Append(code.ToString());
            buf.Append(", lucci:").Append(lucci.ToString());
            // Only entry counts are printed, e.g. userItemDic:[3], never the entries themselves.
            buf.Append(", userItemDic:").Append("[" + userItemDic.Count + "]");
            buf.Append(", userItemCountDic:").Append("[" + userItemCountDic.Count + "]");
            buf.Append(" }");
            return buf.ToString();
        }
        public string ToStringXml(string name)
        {
            StringBuilder sbeg = new StringBuilder();
            StringBuilder sattr = new StringBuilder();
            StringBuilder sbcd = new StringBuilder();
            sattr.Append(" code=\"").Append(code.ToString()).Append("\"");
            sattr.Append(" lucci=\"").Append(lucci.ToString()).Append("\"");
            // An empty dictionary adds no child element. When both are empty, sbcd stays empty and
            // the outer element self-closes.
            if (userItemDic.Count > 0)
            {
                sbcd.Append("<userItemDic>");
                foreach (KeyValuePair<long, UserItem> kv in userItemDic)
                {
                    long szk = kv.Key;
                    // Each entry emits a k1 tag carrying the key as its value attribute, followed
                    // by the value's own element named v1.
                    sbcd.Append("<k1 value=\"").Append(szk.ToString()).Append("\">");
                    UserItem szv = kv.Value;
                    sbcd.Append(szv.ToStringXml("v1"));
                }
                sbcd.Append("</userItemDic>");
            }
            if (userItemCountDic.Count > 0)
            {
                sbcd.Append("<userItemCountDic>");
                foreach (KeyValuePair<int, UserItemCount> kv in userItemCountDic)
                {
                    int szk = kv.Key;
                    sbcd.Append("<k1 value=\"").Append(szk.ToString()).Append("\">");
                    UserItemCount szv = kv.Value;
                    sbcd.Append(szv.ToStringXml("v1"));
                }
                sbcd.Append("</userItemCountDic>");
            }
            sbeg.Append("<").Append(name).Append(sattr);
            if (sbcd.Length == 0) sbeg.Append("/>");
            else sbeg.Append(">").Append(sbcd).Append("</").Append(name).Append(">");
            return sbeg.ToString();
        }

        /// <summary>
        /// Same layout as the BinaryWriter overload, with each value written through its own
        /// SelriRex Write.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(lucci);
            dest.Write(userItemDic.Count);
            foreach (KeyValuePair<long, UserItem> kv in userItemDic)
            {
                long szvaruserItemDicKey = kv.Key;
                dest.Write(szvaruserItemDicKey);
                kv.Value.Write(dest);
            }
            dest.Write(userItemCountDic.Count);
            foreach (KeyValuePair<int, UserItemCount> kv in userItemCountDic)
            {
                int szvaruserItemCountDicKey = kv.Key;
                dest.Write(szvaruserItemCountDicKey);
                kv.Value.Write(dest);
            }
            // Handed to WriteLogToFile only after every field and entry has been written.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            userItemDic.Clear();
            UInt32 szvaruserItemDic = from_.ReadUInt32();
            for (UInt32 i = 0;i < szvaruserItemDic; ++i)
            {
                long szk = from_.ReadInt64();
                UserItem val = new UserItem();
                val.Read(from_);
                if (!userItemDic.ContainsKey(szk)) { userItemDic.Add(szk, val); }
                else userItemDic[szk] = val;
            }
            userItemCountDic.Clear();
            UInt32 szvaruserItemCountDic = from_.ReadUInt32();
            for (UInt32 i = 0;i < szvaruserItemCountDic; ++i)
            {
                int szk = from_.ReadInt32();
                UserItemCount val = new UserItemCount();
                val.Read(from_);
                if (!userItemCountDic.ContainsKey(szk)) { userItemCountDic.Add(szk, val); }
                else userItemCountDic[szk] = val;
            }
            // Passed to WriteLogToFile after both dictionaries are filled, so it sees the fully
            // decoded state.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
    }
}
