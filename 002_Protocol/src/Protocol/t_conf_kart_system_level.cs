/*
 * Holds a pair of 16-bit levels, kart system level and kart level, as a 4-byte RushPacket row.
 * kart_system_level is read and written first, then kart_level. Both Read overloads and Write
 * share that order, and the InvarRule positions 0 and 1 on the accessors match it.
 */
namespace Protocol {
    using System.IO;
    using System.Text;

    /// <summary>
    /// 赛车系统等级开放配置
    /// </summary>
    public sealed class t_conf_kart_system_level : RushPacket {
        private short kart_system_level = -1;
        private short kart_level = -1;
        public t_conf_kart_system_level() {}
        /// <summary>
        /// Copies both levels from another row and returns this; a null source, or the row itself,
        /// leaves it unchanged.
        /// </summary>
        public t_conf_kart_system_level Copy(t_conf_kart_system_level from) {
            if (this == from || from == null) return this;
            this.kart_system_level = from.kart_system_level;
            this.kart_level = from.kart_level;
            return this;
        }

        [Invar.InvarRule("int16", "1")]
        public short GetKart_level() {
            return kart_level;
        }

        /// <summary>
        /// 赛车系统等级
        /// </summary>
        [Invar.InvarRule("int16", "0")]
        public short GetKart_system_level() {
            return kart_system_level;
        }

        /// <summary>
        /// Both fields are Int16, so swapping these two reads would not fail; it would silently
        /// exchange the two levels. The order must match Write.
        /// </summary>
        public override RushPacket Read(BinaryReader from_) {
            this.kart_system_level = from_.ReadInt16();
            this.kart_level = from_.ReadInt16();
            return this;
        }

        /// <summary>
        /// Puts both levels back to -1, the same values the field initializers give a new instance.
        /// </summary>
        public t_conf_kart_system_level Reuse() {
            this.kart_system_level = -1;
            this.kart_level = -1;
            return this;
        }

        [Invar.InvarRule("int16", "1")]
        public t_conf_kart_system_level SetKart_level(short value) {
            this.kart_level = value;
            return this;
        }

        /// <summary>
        /// 赛车系统等级
        /// </summary>
        [Invar.InvarRule("int16", "0")]
        public t_conf_kart_system_level SetKart_system_level(short value) {
            this.kart_system_level = value;
            return this;
        }

        /// <summary>
        /// For example, kart_system_level 2 and kart_level 10 print as "{
        /// Protocol.t_conf_kart_system_level, kart_system_level:2, kart_level:10 }".
        /// </summary>
        public override string ToString() {
            StringBuilder __buf__ = new StringBuilder();
            __buf__.Append("{ ");
            __buf__.Append(base.GetType().ToString());
            __buf__.Append(", ");   __buf__.Append("kart_system_level");
            __buf__.Append(":");    __buf__.Append(this.kart_system_level.ToString());
            __buf__.Append(", ");   __buf__.Append("kart_level");
            __buf__.Append(":");    __buf__.Append(this.kart_level.ToString());
            __buf__.Append(" }");
            return __buf__.ToString();
        }

        /// <summary>
        /// children is never filled, so the element is always self-closing; name "row" gives
        /// &lt;row kart_system_level="2" kart_level="10"/&gt;.
        /// </summary>
        public string ToStringXml(string name) {
            StringBuilder attrs = new StringBuilder();
            StringBuilder children = new StringBuilder();
            attrs.Append(" kart_system_level=\"");  attrs.Append(this.kart_system_level.ToString()); attrs.Append("\"");
            attrs.Append(" kart_level=\"");  attrs.Append(this.kart_level.ToString()); attrs.Append("\"");
            StringBuilder __buf__ = new StringBuilder();
            __buf__.Append("<"); __buf__.Append(name); __buf__.Append(attrs);
            if (children.Length == 0) __buf__.Append("/>");
            else { __buf__.Append(">"); __buf__.Append(children); __buf__.Append("</"); __buf__.Append(name); __buf__.Append(">"); }
            return __buf__.ToString();
        }

        /// <summary>
        /// Writes kart_system_level before kart_level, 2 little-endian bytes each, the order both
        /// Read overloads expect.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest) {
            dest.Write(this.kart_system_level);
            dest.Write(this.kart_level);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            this.kart_system_level = from_.ReadInt16();
            this.kart_level = from_.ReadInt16();
            return this;
        }
    }
}
