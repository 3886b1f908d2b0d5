// The file is automatically generated, please do not modify it.

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SelriRex;

namespace Protocol
{
    /// <summary>
    /// Reply with an int32 code and a map from int32 keys to FriendInfo records. On the wire this
    /// is the code, an entry count, then for each entry its key followed by the record's own
    /// encoding.
    /// </summary>
    public sealed class GetFriendListRep : RushPacket
    {
        private int code = -1;
        /// <summary>
        /// Starts empty rather than null. Read and Reuse clear it in place, and SetFriendDic
        /// replaces it with the argument.
        /// </summary>
        private Dictionary<int, FriendInfo> friendDic = new Dictionary<int, FriendInfo>();

        public GetFriendListRep()
        {

        }

        /// <summary>
        /// Clears this map, then adds every source pair with its value as it is, without calling
        /// FriendInfo.Copy. Add cannot meet a duplicate here because the source's keys are already
        /// unique.
        /// </summary>
        public GetFriendListRep Copy(GetFriendListRep from)
        {
            if (this != from && from != null)
            {
                code = from.code;
                friendDic.Clear();
                foreach (KeyValuePair<int, FriendInfo> kvp_friendDic in from.friendDic)
                {
                    friendDic.Add(kvp_friendDic.Key, kvp_friendDic.Value);
                }


            }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode()
        {
            return code;
        }

        [Invar.InvarRule("map<int32,Protocol.FriendInfo>", "1")]
        public Dictionary<int, FriendInfo> GetFriendDic()
        {
            return friendDic;
        }

        /// <summary>
        /// Clears the map first so entries from an earlier read do not survive. The count is read
        /// as UInt32 while Write emits Count as int32; for a non-negative count the 4 bytes are the
        /// same, so 3 entries read back as 3.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            friendDic.Clear();
            UInt32 num_friendDic = from_.ReadUInt32();
            for (UInt32 i = 0; i < num_friendDic; i++)
            {
                int friendDic_key;
                // A fresh FriendInfo for each entry, so each map value is its own object.
                FriendInfo friendDic_value=new FriendInfo();
                friendDic_key = from_.ReadInt32();
                friendDic_value.Read(from_);
                // A repeated key overwrites the earlier entry: keys 7 then 7 leave one entry
                // holding the second record. A count of 0 leaves the map empty.
                if (!friendDic.ContainsKey(friendDic_key))
                {
                    friendDic.Add(friendDic_key, friendDic_value);
                }
                else
                {
                    friendDic[friendDic_key] = friendDic_value;
                }
            }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            friendDic.Clear();
            // The count is read as int32 here, so 0 or a negative value skips the loop and the map
            // stays empty.
            int num_friendDic = from_.ReadInt32();
            // The count and then each key go through Log.Logger.Error as they are read. The whole
            // packet is passed to ReceiveMessage once every entry is in the map.
            Log.Logger.Error("{0}", "num = " + num_friendDic);
            for (int i = 0; i < num_friendDic; i++)
            {
                int friendDic_key;
                FriendInfo friendDic_value=new FriendInfo();
                friendDic_key = from_.ReadInt32();
                Log.Logger.Error("{0}", "key = " + friendDic_key);
                friendDic_value.Read(from_);
                if (!friendDic.ContainsKey(friendDic_key))
                {
                    friendDic.Add(friendDic_key, friendDic_value);
                }
                else
                {
                    friendDic[friendDic_key] = friendDic_value;
                }
            }
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Empties the map in place instead of allocating a new one.
        /// </summary>
        public GetFriendListRep Reuse()
        {
            code = -1;
            friendDic.Clear();
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public GetFriendListRep SetCode(int value)
        {
            code = value;
            return this;
        }

        [Invar.InvarRule("map<int32,Protocol.FriendInfo>", "1")]
        public GetFriendListRep SetFriendDic(Dictionary<int, FriendInfo> value)
        {
            friendDic = value;
            return this;
        }

        /// <summary>
        /// Only the number of entries is shown, such as "[3]", and none of the records.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.Append("{ ");
            tmp.Append(GetType().ToString());
            tmp.Append(", code:");
            tmp.Append(code.ToString());
            tmp.Append(", friendDic:");
            tmp.Append("[" + friendDic.Count + "]");
            tmp.Append(" }");
            return tmp.ToString();
        }

        /// <summary>
        /// A friendDic child exists only when the map has entries; otherwise the tag self-closes.
        /// Each entry contributes a k1 tag carrying the key, then the record as a v1 element.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder tmpRet = new StringBuilder();
            StringBuilder tmpAttr = new StringBuilder();
            StringBuilder tmpElem = new StringBuilder();
            tmpAttr.Append(" code=\"");
            tmpAttr.Append(code.ToString());
            tmpAttr.Append("\"");
            if (friendDic.Count > 0)
            {
                tmpElem.Append("<friendDic>");
                foreach (KeyValuePair<int, FriendInfo> kvp_friendDic in friendDic)
                {
                    int kvp_key_friendDic = kvp_friendDic.Key;
                    tmpElem.Append("<k1 value=\"");
                    tmpElem.Append(kvp_key_friendDic.ToString());
                    tmpElem.Append("\">");
                    FriendInfo kvp_val_friendDic = kvp_friendDic.Value;
                    tmpElem.Append(kvp_val_friendDic.ToStringXml("v1"));
                }
                tmpElem.Append("</friendDic>");
            }
            tmpRet.Append("<");
            tmpRet.Append(name);
            tmpRet.Append(tmpAttr);
            if (tmpElem.Length == 0)
            {
                tmpRet.Append("/>");
            }
            else
            {
                tmpRet.Append(">");
                tmpRet.Append(tmpElem);
                tmpRet.Append("</" + name + ">");
            }
            return tmpRet.ToString();
        }

        /// <summary>
        /// Entries are written in the dictionary's enumeration order. Read rebuilds the map by key,
        /// so that order does not affect the result.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            dest.Write(friendDic.Count);
            foreach (KeyValuePair<int, FriendInfo> kvp_friendDic in friendDic)
            {
                int kvp_key_friendDic = kvp_friendDic.Key;
                dest.Write(kvp_key_friendDic);
                kvp_friendDic.Value.Write(dest);
            }
            return this;
        }

        /// <summary>
        /// Same layout as the binary overload. SendMessage is called after every entry has been
        /// written.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(friendDic.Count);
            foreach (KeyValuePair<int, FriendInfo> kvp_friendDic in friendDic)
            {
                int kvp_key_friendDic = kvp_friendDic.Key;
                dest.Write(kvp_key_friendDic);
                kvp_friendDic.Value.Write(dest);
            }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
    }
}
