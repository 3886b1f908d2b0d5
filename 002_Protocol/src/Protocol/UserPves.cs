/*
 * Holds one pveIdx and a map from an int32 key to a UserPve. It streams the pveIdx, then the entry
 * count, then each key followed by that UserPve's own two ints. Read clears the map and builds a
 * new UserPve for every entry it reads. Write walks the live dictionary. Copy and SetUserPveDic
 * share entry objects or the whole dictionary with the caller instead of duplicating them.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// A PVE chapter's points.
    /// </summary>
    public sealed class UserPves : RushPacket
    {
        private int pveIdx = -1;
        /// <summary>
        /// Starts as an empty dictionary, so Read, Write, Reuse and ToString can use it at once;
        /// SetUserPveDic replaces it with the caller's own dictionary, and passing null makes those
        /// methods throw NullReferenceException.
        /// </summary>
        private Dictionary<int, UserPve> userPveDic = new Dictionary<int, UserPve>();

        public UserPves() {}

        public UserPves Reuse()
        {
            pveIdx = -1;
            userPveDic.Clear();
            return this;
        }

        /// <summary>
        /// The map copy is shallow: the same UserPve objects are added, so changing an entry
        /// through the copy also changes it in the source. Add cannot hit a duplicate key here,
        /// because the map was cleared first and the source keys are unique.
        /// </summary>
        public UserPves Copy(UserPves from)
        {
            if (this == from || from == null) { return this; }
            pveIdx = from.pveIdx;
            userPveDic.Clear();
            foreach (var _kv in from.userPveDic) { userPveDic.Add(_kv.Key, _kv.Value); }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetPveIdx() { return pveIdx; }
        [Invar.InvarRule("int32", "0")]
        public UserPves SetPveIdx(int value) { pveIdx = value; return this; }
        [Invar.InvarRule("map<int32,Protocol.UserPve>", "1")]
        public Dictionary<int, UserPve> GetUserPveDic() { return userPveDic; }
        [Invar.InvarRule("map<int32,Protocol.UserPve>", "1")]
        public UserPves SetUserPveDic(Dictionary<int, UserPve> value) { userPveDic = value; return this; }

        /// <summary>
        /// The count is read as an unsigned int. If a key appears twice, the indexer keeps the
        /// later value, so the map can end up with fewer entries than the count. Example: count 2
        /// with keys 7 and 7 leaves one entry.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            pveIdx = from_.ReadInt32();
            userPveDic.Clear();
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                int _k;
                UserPve _v;
                _k = from_.ReadInt32();
                // A fresh UserPve for each entry, so no two keys share one object and values Copy
                // shared earlier are not overwritten.
                _v = new UserPve();
                _v.Read(from_);
                userPveDic[_k] = _v;
            }
            return this;
        }

        /// <summary>
        /// Count is written as a signed int and read back as an unsigned one; for any real count
        /// the four bytes are the same. With BinaryWriter, two entries take 4 + 4 + 2 × (4 + 8) =
        /// 32 bytes.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(pveIdx);
            dest.Write(userPveDic.Count);
            // Dictionary enumeration order is unspecified, but each key travels next to its value,
            // so Read rebuilds the same map whatever the order.
            foreach (KeyValuePair<int, UserPve> _kv in userPveDic)
            {
                dest.Write(_kv.Key);
                _kv.Value.Write(dest);
            }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            pveIdx = from_.ReadInt32();
            userPveDic.Clear();
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                int _k;
                UserPve _v;
                _k = from_.ReadInt32();
                _v = new UserPve();
                _v.Read(from_);
                userPveDic[_k] = _v;
            }
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(pveIdx);
            dest.Write(userPveDic.Count);
            foreach (KeyValuePair<int, UserPve> _kv in userPveDic)
            {
                dest.Write(_kv.Key);
                _kv.Value.Write(dest);
            }
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", pveIdx:").Append(pveIdx);
            // Shows only the entry count, e.g. "userPveDic:[2]", not the entries themselves.
            b.Append(", userPveDic:[").Append(userPveDic.Count).Append("]");
            return b.Append(" }").ToString();
        }

        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" pveIdx=\"").Append(pveIdx).Append("\"");
            // The map element is emitted only when it has entries; one entry gives <p
            // pveIdx="1"><userPveDic><k value="2"/><v pvePointIdx="2" star="3"/></userPveDic></p>,
            // and an empty map gives <p pveIdx="1"/>.
            if (userPveDic.Count > 0)
            {
                cont.Append("<userPveDic>");
                foreach (var _kv in userPveDic) { cont.Append("<k value=\"" + _kv.Key + "\"/>").Append(_kv.Value.ToStringXml("v")); }
                cont.Append("</userPveDic>");
            }
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
