/*
 * Holds one achievement configuration record of eleven fields: seven int32 values, three strings
 * and one byte, read and written in one fixed order. Each string goes on the stream as an int32
 * byte count followed by that many UTF-8 bytes. Read and Write must therefore walk the fields in
 * the same order, or every field after the first mismatch is misread. Reuse sets the ints to -1,
 * the strings to empty and the byte to 0. Copy takes over another record's values, and the setters
 * return the record so calls can be chained.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Config row: an achievement, its condition and its reward.
    /// </summary>
    public sealed class t_conf_achievement : RushPacket
    {
        /// <summary>
        /// Ints start at -1 and strings at string.Empty, never null, so a fresh record can be
        /// written straight away.
        /// </summary>
        private int idx = -1;
        private int group_id = -1;
        private int serial_id = -1;
        private string achievement_name = string.Empty;
        private int achievement_type = -1;
        private string achievement_detail = string.Empty;
        private int achievement_cond_num = -1;
        private string achievement_desc = string.Empty;
        /// <summary>
        /// item_type is a byte, which cannot hold -1, so its default and its Reuse value are 0.
        /// </summary>
        private byte item_type = 0;
        private int item_num = -1;
        private int item_idx = -1;

        public t_conf_achievement() {}

        /// <summary>
        /// Strings go back to empty rather than null, because Write passes them to
        /// Encoding.UTF8.GetBytes, which throws on null.
        /// </summary>
        public t_conf_achievement Reuse()
        {
            idx = -1;
            group_id = -1;
            serial_id = -1;
            achievement_name = string.Empty;
            achievement_type = -1;
            achievement_detail = string.Empty;
            achievement_cond_num = -1;
            achievement_desc = string.Empty;
            item_type = 0;
            item_num = -1;
            item_idx = -1;
            return this;
        }

        /// <summary>
        /// Strings are immutable, so sharing the source's references works like copying them; a
        /// null or self source changes nothing.
        /// </summary>
        public t_conf_achievement Copy(t_conf_achievement from)
        {
            if (this == from || from == null) { return this; }
            idx = from.idx;
            group_id = from.group_id;
            serial_id = from.serial_id;
            achievement_name = from.achievement_name;
            achievement_type = from.achievement_type;
            achievement_detail = from.achievement_detail;
            achievement_cond_num = from.achievement_cond_num;
            achievement_desc = from.achievement_desc;
            item_type = from.item_type;
            item_num = from.item_num;
            item_idx = from.item_idx;
            return this;
        }

        /// <summary>
        /// The second attribute argument is each field's position in the stream, from 0 for idx up
        /// to 10 for item_idx; the first names its wire type: int32, string or uint8.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetIdx() { return idx; }
        [Invar.InvarRule("int32", "0")]
        public t_conf_achievement SetIdx(int value) { idx = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetGroup_id() { return group_id; }
        [Invar.InvarRule("int32", "1")]
        public t_conf_achievement SetGroup_id(int value) { group_id = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetSerial_id() { return serial_id; }
        [Invar.InvarRule("int32", "2")]
        public t_conf_achievement SetSerial_id(int value) { serial_id = value; return this; }
        /// <summary>
        /// Any string is accepted. A null one makes Write throw ArgumentNullException, and ToString
        /// shows it as nothing between the quotes.
        /// </summary>
        [Invar.InvarRule("string", "3")]
        public string GetAchievement_name() { return achievement_name; }
        [Invar.InvarRule("string", "3")]
        public t_conf_achievement SetAchievement_name(string value) { achievement_name = value; return this; }
        [Invar.InvarRule("int32", "4")]
        public int GetAchievement_type() { return achievement_type; }
        [Invar.InvarRule("int32", "4")]
        public t_conf_achievement SetAchievement_type(int value) { achievement_type = value; return this; }
        [Invar.InvarRule("string", "5")]
        public string GetAchievement_detail() { return achievement_detail; }
        [Invar.InvarRule("string", "5")]
        public t_conf_achievement SetAchievement_detail(string value) { achievement_detail = value; return this; }
        [Invar.InvarRule("int32", "6")]
        public int GetAchievement_cond_num() { return achievement_cond_num; }
        [Invar.InvarRule("int32", "6")]
        public t_conf_achievement SetAchievement_cond_num(int value) { achievement_cond_num = value; return this; }
        [Invar.InvarRule("string", "7")]
        public string GetAchievement_desc() { return achievement_desc; }
        [Invar.InvarRule("string", "7")]
        public t_conf_achievement SetAchievement_desc(string value) { achievement_desc = value; return this; }
        /// <summary>
        /// uint8 means one byte on the wire, unlike the 4-byte int fields around it.
        /// </summary>
        [Invar.InvarRule("uint8", "8")]
        public byte GetItem_type() { return item_type; }
        [Invar.InvarRule("uint8", "8")]
        public t_conf_achievement SetItem_type(byte value) { item_type = value; return this; }
        [Invar.InvarRule("int32", "9")]
        public int GetItem_num() { return item_num; }
        [Invar.InvarRule("int32", "9")]
        public t_conf_achievement SetItem_num(int value) { item_num = value; return this; }
        [Invar.InvarRule("int32", "10")]
        public int GetItem_idx() { return item_idx; }
        [Invar.InvarRule("int32", "10")]
        public t_conf_achievement SetItem_idx(int value) { item_idx = value; return this; }

        /// <summary>
        /// Each string is read as an int32 prefix followed by that many bytes, then decoded as
        /// UTF-8, so the prefix counts bytes, not characters. With BinaryReader, ReadBytes returns
        /// fewer bytes if the stream ends, and a negative prefix throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            idx = from_.ReadInt32();
            group_id = from_.ReadInt32();
            serial_id = from_.ReadInt32();
            achievement_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            achievement_type = from_.ReadInt32();
            achievement_detail = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            achievement_cond_num = from_.ReadInt32();
            achievement_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            // A single byte, matching the byte overload Write uses for this field.
            item_type = from_.ReadByte();
            item_num = from_.ReadInt32();
            item_idx = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Each string is encoded to UTF-8 first, and its byte length is written ahead of the
        /// bytes. "Hero" gives prefix 4 and 4 bytes, while "é" gives prefix 2 because UTF-8 takes
        /// two bytes for it. With BinaryWriter a record is 7 × 4 + 3 × 4 + 1 = 41 bytes plus the
        /// string bytes; all-empty strings give exactly 41.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(idx);
            dest.Write(group_id);
            dest.Write(serial_id);
            { byte[] _s = Encoding.UTF8.GetBytes(achievement_name); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(achievement_type);
            { byte[] _s = Encoding.UTF8.GetBytes(achievement_detail); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(achievement_cond_num);
            { byte[] _s = Encoding.UTF8.GetBytes(achievement_desc); dest.Write(_s.Length); dest.Write(_s); }
            // item_type is a byte, so this picks the one-byte Write overload; changing the field's
            // type would change the record size and break existing readers.
            dest.Write(item_type);
            dest.Write(item_num);
            dest.Write(item_idx);
            return this;
        }

        /// <summary>
        /// Same field order and the same length-then-UTF-8 string decoding as the BinaryReader
        /// overload.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            idx = from_.ReadInt32();
            group_id = from_.ReadInt32();
            serial_id = from_.ReadInt32();
            achievement_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            achievement_type = from_.ReadInt32();
            achievement_detail = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            achievement_cond_num = from_.ReadInt32();
            achievement_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            item_type = from_.ReadByte();
            item_num = from_.ReadInt32();
            item_idx = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Mirrors the BinaryWriter overload field for field, including the byte-count prefix ahead
        /// of each string's UTF-8 bytes.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(idx);
            dest.Write(group_id);
            dest.Write(serial_id);
            { byte[] _s = Encoding.UTF8.GetBytes(achievement_name); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(achievement_type);
            { byte[] _s = Encoding.UTF8.GetBytes(achievement_detail); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(achievement_cond_num);
            { byte[] _s = Encoding.UTF8.GetBytes(achievement_desc); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(item_type);
            dest.Write(item_num);
            dest.Write(item_idx);
            return this;
        }

        /// <summary>
        /// String fields are printed inside double quotes and numbers bare, e.g.
        /// achievement_name:"Hero", item_type:2.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", idx:").Append(idx);
            b.Append(", group_id:").Append(group_id);
            b.Append(", serial_id:").Append(serial_id);
            b.Append(", achievement_name:\"").Append(achievement_name).Append("\"");
            b.Append(", achievement_type:").Append(achievement_type);
            b.Append(", achievement_detail:\"").Append(achievement_detail).Append("\"");
            b.Append(", achievement_cond_num:").Append(achievement_cond_num);
            b.Append(", achievement_desc:\"").Append(achievement_desc).Append("\"");
            b.Append(", item_type:").Append(item_type);
            b.Append(", item_num:").Append(item_num);
            b.Append(", item_idx:").Append(item_idx);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// All eleven fields become attributes and cont stays empty, so the element is always
        /// self-closing; string values are inserted exactly as they are.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" idx=\"").Append(idx).Append("\"");
            att.Append(" group_id=\"").Append(group_id).Append("\"");
            att.Append(" serial_id=\"").Append(serial_id).Append("\"");
            att.Append(" achievement_name=\"").Append(achievement_name).Append("\"");
            att.Append(" achievement_type=\"").Append(achievement_type).Append("\"");
            att.Append(" achievement_detail=\"").Append(achievement_detail).Append("\"");
            att.Append(" achievement_cond_num=\"").Append(achievement_cond_num).Append("\"");
            att.Append(" achievement_desc=\"").Append(achievement_desc).Append("\"");
            att.Append(" item_type=\"").Append(item_type).Append("\"");
            att.Append(" item_num=\"").Append(item_num).Append("\"");
            att.Append(" item_idx=\"").Append(item_idx).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
