/*
 * Holds one kart system gift-pack row: an id, a system type, a level, three item id/count pairs
 * and a lucci amount. These fields keep one fixed order, shared by both Read overloads, Write,
 * ToString and ToStringXml. The second argument of each InvarRule attribute equals the field's
 * zero-based position in that order, from 0 for idx to 9 for lucci. Rows are filled by Read or the
 * chained setters, cleared by Reuse and duplicated by Copy, and none of these check values, so any
 * field that was never set keeps -1.
 */
namespace Protocol {
    using System.IO;
    using System.Text;

    /// <summary>
    /// 赛车系统礼包配置
    /// </summary>
    public sealed class t_conf_kart_system_group : RushPacket {
        private int idx = -1;
        /// <summary>
        /// A signed byte holds -128 to 127 and takes exactly one byte on the wire.
        /// </summary>
        private sbyte system_type = -1;
        private short level = -1;
        /// <summary>
        /// Three item slots, each an id followed by its count; Read, Write and the printers keep
        /// each pair together, id first.
        /// </summary>
        private int item1_idx = -1;
        private int item1_count = -1;
        private int item2_idx = -1;
        private int item2_count = -1;
        private int item3_idx = -1;
        private int item3_count = -1;
        private int lucci = -1;
        public t_conf_kart_system_group() {}
        /// <summary>
        /// Copies all ten values from another row and returns this; a null source or a self copy
        /// returns at once. A field added to the class also needs a line here, or copies will keep
        /// that field's old value.
        /// </summary>
        public t_conf_kart_system_group Copy(t_conf_kart_system_group from) {
            if (this == from || from == null) return this;
            this.idx = from.idx;
            this.system_type = from.system_type;
            this.level = from.level;
            this.item1_idx = from.item1_idx;
            this.item1_count = from.item1_count;
            this.item2_idx = from.item2_idx;
            this.item2_count = from.item2_count;
            this.item3_idx = from.item3_idx;
            this.item3_count = from.item3_count;
            this.lucci = from.lucci;
            return this;
        }

        /// <summary>
        /// 礼包ID
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetIdx() {
            return idx;
        }

        /// <summary>
        /// Getter and setter share the same InvarRule position; item1_count is position 4 because
        /// it comes after idx, system_type, level and item1_idx.
        /// </summary>
        [Invar.InvarRule("int32", "4")]
        public int GetItem1_count() {
            return item1_count;
        }

        [Invar.InvarRule("int32", "3")]
        public int GetItem1_idx() {
            return item1_idx;
        }

        [Invar.InvarRule("int32", "6")]
        public int GetItem2_count() {
            return item2_count;
        }

        [Invar.InvarRule("int32", "5")]
        public int GetItem2_idx() {
            return item2_idx;
        }

        [Invar.InvarRule("int32", "8")]
        public int GetItem3_count() {
            return item3_count;
        }

        [Invar.InvarRule("int32", "7")]
        public int GetItem3_idx() {
            return item3_idx;
        }

        [Invar.InvarRule("int16", "2")]
        public short GetLevel() {
            return level;
        }

        [Invar.InvarRule("int32", "9")]
        public int GetLucci() {
            return lucci;
        }

        /// <summary>
        /// 系统类型,0:加速器 1:引擎 2:改装件
        /// </summary>
        [Invar.InvarRule("int8", "1")]
        public sbyte GetSystem_type() {
            return system_type;
        }

        /// <summary>
        /// Reads 4 + 1 + 2 + 7 × 4 = 35 bytes in field order. Changing the order here without the
        /// same change in Write and in the other Read breaks round trips. BinaryReader throws
        /// EndOfStreamException on a short stream.
        /// </summary>
        public override RushPacket Read(BinaryReader from_) {
            this.idx = from_.ReadInt32();
            this.system_type = from_.ReadSByte();
            this.level = from_.ReadInt16();
            this.item1_idx = from_.ReadInt32();
            this.item1_count = from_.ReadInt32();
            this.item2_idx = from_.ReadInt32();
            this.item2_count = from_.ReadInt32();
            this.item3_idx = from_.ReadInt32();
            this.item3_count = from_.ReadInt32();
            this.lucci = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Sets all ten fields back to -1, the field initializer values, so a reused instance
        /// carries nothing over from its last use.
        /// </summary>
        public t_conf_kart_system_group Reuse() {
            this.idx = -1;
            this.system_type = -1;
            this.level = -1;
            this.item1_idx = -1;
            this.item1_count = -1;
            this.item2_idx = -1;
            this.item2_count = -1;
            this.item3_idx = -1;
            this.item3_count = -1;
            this.lucci = -1;
            return this;
        }

        /// <summary>
        /// 礼包ID
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public t_conf_kart_system_group SetIdx(int value) {
            this.idx = value;
            return this;
        }

        /// <summary>
        /// Each setter stores the value unchecked and returns this so calls can chain, for example
        /// new t_conf_kart_system_group().SetIdx(1).SetSystem_type(0).SetLevel(5).
        /// </summary>
        [Invar.InvarRule("int32", "4")]
        public t_conf_kart_system_group SetItem1_count(int value) {
            this.item1_count = value;
            return this;
        }

        [Invar.InvarRule("int32", "3")]
        public t_conf_kart_system_group SetItem1_idx(int value) {
            this.item1_idx = value;
            return this;
        }

        [Invar.InvarRule("int32", "6")]
        public t_conf_kart_system_group SetItem2_count(int value) {
            this.item2_count = value;
            return this;
        }

        [Invar.InvarRule("int32", "5")]
        public t_conf_kart_system_group SetItem2_idx(int value) {
            this.item2_idx = value;
            return this;
        }

        [Invar.InvarRule("int32", "8")]
        public t_conf_kart_system_group SetItem3_count(int value) {
            this.item3_count = value;
            return this;
        }

        [Invar.InvarRule("int32", "7")]
        public t_conf_kart_system_group SetItem3_idx(int value) {
            this.item3_idx = value;
            return this;
        }

        [Invar.InvarRule("int16", "2")]
        public t_conf_kart_system_group SetLevel(short value) {
            this.level = value;
            return this;
        }

        [Invar.InvarRule("int32", "9")]
        public t_conf_kart_system_group SetLucci(int value) {
            this.lucci = value;
            return this;
        }

        /// <summary>
        /// 系统类型,0:加速器 1:引擎 2:改装件
        /// </summary>
        [Invar.InvarRule("int8", "1")]
        public t_conf_kart_system_group SetSystem_type(sbyte value) {
            this.system_type = value;
            return this;
        }

        /// <summary>
        /// Prints the runtime type name, then each field in wire order, for example "{
        /// Protocol.t_conf_kart_system_group, idx:1, system_type:0, level:5, ..., lucci:0 }". sbyte
        /// and short values print as plain signed numbers, so unset fields show as -1.
        /// </summary>
        public override string ToString() {
            StringBuilder __buf__ = new StringBuilder();
            __buf__.Append("{ ");
            __buf__.Append(base.GetType().ToString());
            __buf__.Append(", ");   __buf__.Append("idx");
            __buf__.Append(":");    __buf__.Append(this.idx.ToString());
            __buf__.Append(", ");   __buf__.Append("system_type");
            __buf__.Append(":");    __buf__.Append(this.system_type.ToString());
            __buf__.Append(", ");   __buf__.Append("level");
            __buf__.Append(":");    __buf__.Append(this.level.ToString());
            __buf__.Append(", ");   __buf__.Append("item1_idx");
            __buf__.Append(":");    __buf__.Append(this.item1_idx.ToString());
            __buf__.Append(", ");   __buf__.Append("item1_count");
            __buf__.Append(":");    __buf__.Append(this.item1_count.ToString());
            __buf__.Append(", ");   __buf__.Append("item2_idx");
            __buf__.Append(":");    __buf__.Append(this.item2_idx.ToString());
            __buf__.Append(", ");   __buf__.Append("item2_count");
            __buf__.Append(":");    __buf__.Append(this.item2_count.ToString());
            __buf__.Append(", ");   __buf__.Append("item3_idx");
            __buf__.Append(":");    __buf__.Append(this.item3_idx.ToString());
            __buf__.Append(", ");   __buf__.Append("item3_count");
            __buf__.Append(":");    __buf__.Append(this.item3_count.ToString());
            __buf__.Append(", ");   __buf__.Append("lucci");
            __buf__.Append(":");    __buf__.Append(this.lucci.ToString());
            __buf__.Append(" }");
            return __buf__.ToString();
        }

        /// <summary>
        /// Builds one element whose attributes follow wire order. children stays empty, so the
        /// element always ends in "/&gt;" and the branch with a closing tag is not taken. name is
        /// inserted as given.
        /// </summary>
        public string ToStringXml(string name) {
            StringBuilder attrs = new StringBuilder();
            StringBuilder children = new StringBuilder();
            attrs.Append(" idx=\"");  attrs.Append(this.idx.ToString()); attrs.Append("\"");
            attrs.Append(" system_type=\"");  attrs.Append(this.system_type.ToString()); attrs.Append("\"");
            attrs.Append(" level=\"");  attrs.Append(this.level.ToString()); attrs.Append("\"");
            attrs.Append(" item1_idx=\"");  attrs.Append(this.item1_idx.ToString()); attrs.Append("\"");
            attrs.Append(" item1_count=\"");  attrs.Append(this.item1_count.ToString()); attrs.Append("\"");
            attrs.Append(" item2_idx=\"");  attrs.Append(this.item2_idx.ToString()); attrs.Append("\"");
            attrs.Append(" item2_count=\"");  attrs.Append(this.item2_count.ToString()); attrs.Append("\"");
            attrs.Append(" item3_idx=\"");  attrs.Append(this.item3_idx.ToString()); attrs.Append("\"");
            attrs.Append(" item3_count=\"");  attrs.Append(this.item3_count.ToString()); attrs.Append("\"");
            attrs.Append(" lucci=\"");  attrs.Append(this.lucci.ToString()); attrs.Append("\"");
            StringBuilder __buf__ = new StringBuilder();
            __buf__.Append("<"); __buf__.Append(name); __buf__.Append(attrs);
            if (children.Length == 0) __buf__.Append("/>");
            else { __buf__.Append(">"); __buf__.Append(children); __buf__.Append("</"); __buf__.Append(name); __buf__.Append(">"); }
            return __buf__.ToString();
        }

        /// <summary>
        /// Writes the same 35 bytes in the order Read expects. BinaryWriter picks its overload by
        /// the field's type, so system_type takes 1 byte and level 2; changing a field's type
        /// changes the layout.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest) {
            dest.Write(this.idx);
            dest.Write(this.system_type);
            dest.Write(this.level);
            dest.Write(this.item1_idx);
            dest.Write(this.item1_count);
            dest.Write(this.item2_idx);
            dest.Write(this.item2_count);
            dest.Write(this.item3_idx);
            dest.Write(this.item3_count);
            dest.Write(this.lucci);
            return this;
        }

        /// <summary>
        /// Same order and widths as the BinaryReader overload, for input that arrives through
        /// SelriRex.DataStreamReader.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            this.idx = from_.ReadInt32();
            this.system_type = from_.ReadSByte();
            this.level = from_.ReadInt16();
            this.item1_idx = from_.ReadInt32();
            this.item1_count = from_.ReadInt32();
            this.item2_idx = from_.ReadInt32();
            this.item2_count = from_.ReadInt32();
            this.item3_idx = from_.ReadInt32();
            this.item3_count = from_.ReadInt32();
            this.lucci = from_.ReadInt32();
            return this;
        }
    }
}
