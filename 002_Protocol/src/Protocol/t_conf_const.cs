/*
 * Holds one constant configuration record, an idx paired with an int value, and streams the two as
 * int32 values, idx first. Both stream families use that order. Reuse sets both back to -1, Copy
 * overwrites them from another record, and the setters return the record so calls can be chained.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Config row: a tuning value (CONFIG_PARAM) by idx.
    /// </summary>
    public sealed class t_conf_const : RushPacket
    {
        /// <summary>
        /// Both start at -1, and since -1 is also a valid stored value, a value of -1 alone cannot
        /// tell "unset" from "set to -1".
        /// </summary>
        private int idx = -1;
        private int value = -1;

        public t_conf_const() {}

        public t_conf_const Reuse()
        {
            idx = -1;
            value = -1;
            return this;
        }

        /// <summary>
        /// A null or self source leaves idx and value unchanged.
        /// </summary>
        public t_conf_const Copy(t_conf_const from)
        {
            if (this == from || from == null) { return this; }
            idx = from.idx;
            value = from.value;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetIdx() { return idx; }
        /// <summary>
        /// Here the parameter named value shadows the field, so this assigns the argument to idx
        /// and leaves the value field alone.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public t_conf_const SetIdx(int value) { idx = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetValue() { return value; }
        /// <summary>
        /// The this. prefix is required: without it the parameter named value would be assigned to
        /// itself and the field would never change.
        /// </summary>
        [Invar.InvarRule("int32", "1")]
        public t_conf_const SetValue(int value) { this.value = value; return this; }

        /// <summary>
        /// Consumes two int32 values, idx then value, which is 8 bytes with BinaryReader.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            idx = from_.ReadInt32();
            value = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(idx);
            dest.Write(value);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            idx = from_.ReadInt32();
            value = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(idx);
            dest.Write(value);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", idx:").Append(idx);
            b.Append(", value:").Append(value);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Always self-closing: name "k" with idx 3 and value 100 gives &lt;k idx="3"
        /// value="100"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" idx=\"").Append(idx).Append("\"");
            att.Append(" value=\"").Append(value).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
