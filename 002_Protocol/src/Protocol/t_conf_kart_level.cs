/*
 * Holds one kart level row, a 16-bit level and a 32-bit proficiency, as a RushPacket that can be
 * filled from a BinaryReader or a SelriRex.DataStreamReader, written to a BinaryWriter, copied,
 * reset for reuse and printed as text or XML. Both Read overloads and Write must keep the same
 * field order, level then proficiency, so a row takes 2 + 4 = 6 bytes.
 */
namespace Protocol {
    using System.IO;
    using System.Text;

    /// <summary>
    /// 赛车等级表
    /// </summary>
    public sealed class t_conf_kart_level : RushPacket {
        private short level = -1;
        private int proficiency = -1;
        public t_conf_kart_level() {}
        /// <summary>
        /// Copies both values from another row and returns this; a null source, or copying a row
        /// into itself, leaves the row as it was.
        /// </summary>
        public t_conf_kart_level Copy(t_conf_kart_level from) {
            if (this == from || from == null) return this;
            this.level = from.level;
            this.proficiency = from.proficiency;
            return this;
        }

        /// <summary>
        /// 赛车等级
        /// </summary>
        [Invar.InvarRule("int16", "0")]
        public short GetLevel() {
            return level;
        }

        /// <summary>
        /// 熟练度上线
        /// </summary>
        [Invar.InvarRule("int32", "1")]
        public int GetProficiency() {
            return proficiency;
        }

        /// <summary>
        /// BinaryReader reads the two little-endian values in wire order and throws
        /// EndOfStreamException if the stream ends inside a field.
        /// </summary>
        public override RushPacket Read(BinaryReader from_) {
            level = from_.ReadInt16();
            proficiency = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Restores the -1 values the field initializers give, so a pooled instance looks like a
        /// new one before the next Read or setter calls.
        /// </summary>
        public t_conf_kart_level Reuse() {
            level = -1;
            proficiency = -1;
            return this;
        }

        /// <summary>
        /// 赛车等级
        /// </summary>
        [Invar.InvarRule("int16", "0")]
        public t_conf_kart_level SetLevel(short value) {
            level = value;
            return this;
        }

        /// <summary>
        /// 熟练度上线
        /// </summary>
        [Invar.InvarRule("int32", "1")]
        public t_conf_kart_level SetProficiency(int value) {
            proficiency = value;
            return this;
        }

        /// <summary>
        /// GetType returns the runtime type, so level 3 and proficiency 100 print as "{
        /// Protocol.t_conf_kart_level, level:3, proficiency:100 }".
        /// </summary>
        public override string ToString() {
            StringBuilder __buf__ = new StringBuilder();
            __buf__.Append("{ ");
            __buf__.Append(base.GetType().ToString());
            __buf__.Append(", ");   __buf__.Append("level");
            __buf__.Append(":");    __buf__.Append(this.level.ToString());
            __buf__.Append(", ");   __buf__.Append("proficiency");
            __buf__.Append(":");    __buf__.Append(this.proficiency.ToString());
            __buf__.Append(" }");
            return __buf__.ToString();
        }

        /// <summary>
        /// children is never appended to, so the element always closes with "/&gt;"; for example,
        /// name "row" gives &lt;row level="3" proficiency="100"/&gt;.
        /// </summary>
        public string ToStringXml(string name) {
            StringBuilder attrs = new StringBuilder();
            StringBuilder children = new StringBuilder();
            attrs.Append(" level=\"");  attrs.Append(this.level.ToString()); attrs.Append("\"");
            attrs.Append(" proficiency=\"");  attrs.Append(this.proficiency.ToString()); attrs.Append("\"");
            StringBuilder __buf__ = new StringBuilder();
            __buf__.Append("<"); __buf__.Append(name); __buf__.Append(attrs);
            if (children.Length == 0) __buf__.Append("/>");
            else { __buf__.Append(">"); __buf__.Append(children); __buf__.Append("</"); __buf__.Append(name); __buf__.Append(">"); }
            return __buf__.ToString();
        }

        public override RushPacket Write(BinaryWriter dest) {
            dest.Write(this.level);
            dest.Write(this.proficiency);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            this.level = from_.ReadInt16();
            this.proficiency = from_.ReadInt32();
            return this;
        }
    }
}
