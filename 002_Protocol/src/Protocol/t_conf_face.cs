/*
 * Holds a config row of three fields, idx, icon and char_idx, and moves it to and from byte
 * streams. Both Read overloads take the fields in that order and both Write overloads emit them in
 * the same order, so either Write pairs with its matching Read. Reuse and Copy refill an existing
 * instance, and every mutator returns this so calls chain.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Config row: a head icon, by idx, and the character it belongs to.
    /// </summary>
    public sealed class t_conf_face : RushPacket
    {
        /// <summary>
        /// Both Int32 fields start at -1 and icon starts at string.Empty, and Reuse puts back
        /// exactly these values.
        /// </summary>
        private int idx = -1;
        private string icon = string.Empty;
        private int char_idx = -1;

        public t_conf_face() {}

        public t_conf_face Reuse()
        {
            idx = -1;
            icon = string.Empty;
            char_idx = -1;
            return this;
        }

        public t_conf_face Copy(t_conf_face from)
        {
            // Copying from itself or from null returns this unchanged instead of failing.
            if (this == from || from == null) { return this; }
            idx = from.idx;
            icon = from.icon;
            char_idx = from.char_idx;
            return this;
        }

        /// <summary>
        /// The second InvarRule argument is the field's place in the stream order: 0 for idx, 1 for
        /// icon and 2 for char_idx.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetIdx() { return idx; }
        [Invar.InvarRule("int32", "0")]
        public t_conf_face SetIdx(int value) { idx = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetIcon() { return icon; }
        [Invar.InvarRule("string", "1")]
        public t_conf_face SetIcon(string value) { icon = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetChar_idx() { return char_idx; }
        [Invar.InvarRule("int32", "2")]
        public t_conf_face SetChar_idx(int value) { char_idx = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            idx = from_.ReadInt32();
            // icon arrives as an Int32 byte count followed by that many UTF-8 bytes, so an icon of
            // "ab" makes the row 4 + 4 + 2 + 4 = 14 bytes.
            icon = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            char_idx = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            // The string block that follows writes the UTF-8 byte count, not the character count.
            // It needs icon to be non-null, since Encoding.UTF8.GetBytes throws on null.
            dest.Write(idx);
            { byte[] _s = Encoding.UTF8.GetBytes(icon); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(char_idx);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            idx = from_.ReadInt32();
            icon = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            char_idx = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(idx);
            { byte[] _s = Encoding.UTF8.GetBytes(icon); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(char_idx);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            // A row with idx 3, icon "a" and char_idx 7 prints as { Protocol.t_conf_face, idx:3,
            // icon:"a", char_idx:7 }.
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", idx:").Append(idx);
            b.Append(", icon:\"").Append(icon).Append("\"");
            b.Append(", char_idx:").Append(char_idx);
            return b.Append(" }").ToString();
        }

        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" idx=\"").Append(idx).Append("\"");
            att.Append(" icon=\"").Append(icon).Append("\"");
            att.Append(" char_idx=\"").Append(char_idx).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            // cont is never filled, so the output is always self-closing.
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
