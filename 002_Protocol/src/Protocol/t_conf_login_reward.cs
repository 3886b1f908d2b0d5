/*
 * Holds one login reward row: three ints (a row id, a day index and a VIP level condition), a
 * description string, and one item reward given as type, count and id. The fields travel in a
 * fixed order, idx, day_idx, double_award_vip_level, desc, item_type, item_num, item_idx, which
 * both Read overloads, Write, ToString and ToStringXml share. The InvarRule positions 0 to 6
 * follow that order. desc is the only variable-length field, sent as a 32-bit byte count followed
 * by that many UTF-8 bytes, so a row takes 25 bytes plus the encoded description.
 */
namespace Protocol {
    using System.IO;
    using System.Text;

    public sealed class t_conf_login_reward : RushPacket {
        /// <summary>
        /// item_type has no initializer, so it starts at 0, the same value Reuse gives it. The int
        /// fields start at -1 and desc starts as the empty string.
        /// </summary>
        private byte item_type;
        private int idx = -1;
        private int day_idx = -1;
        private int double_award_vip_level = -1;
        private string desc = string.Empty;
        private int item_num = -1;
        private int item_idx = -1;
        public t_conf_login_reward() {}
        /// <summary>
        /// Copies all seven fields and returns this; a null source or a self copy changes nothing.
        /// desc ends up referring to the same string instance, which is immutable.
        /// </summary>
        public t_conf_login_reward Copy(t_conf_login_reward from) {
            if (this == from || from == null) return this;
            this.idx = from.idx;
            this.day_idx = from.day_idx;
            this.double_award_vip_level = from.double_award_vip_level;
            this.desc = from.desc;
            this.item_type = from.item_type;
            this.item_num = from.item_num;
            this.item_idx = from.item_idx;
            return this;
        }

        /// <summary>
        /// 签到天数
        /// </summary>
        [Invar.InvarRule("int32", "1")]
        public int GetDay_idx() {
            return day_idx;
        }

        /// <summary>
        /// 描述
        /// </summary>
        [Invar.InvarRule("string", "3")]
        public string GetDesc() {
            return desc;
        }

        /// <summary>
        /// 翻倍条件vip等级
        /// </summary>
        [Invar.InvarRule("int32", "2")]
        public int GetDouble_award_vip_level() {
            return double_award_vip_level;
        }

        /// <summary>
        /// 登录表idx
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetIdx() {
            return idx;
        }

        [Invar.InvarRule("int32", "6")]
        public int GetItem_idx() {
            return item_idx;
        }

        [Invar.InvarRule("int32", "5")]
        public int GetItem_num() {
            return item_num;
        }

        [Invar.InvarRule("uint8", "4")]
        public byte GetItem_type() {
            return item_type;
        }

        /// <summary>
        /// The desc length is read as an Int32 and then that many bytes are read. A length of 0
        /// yields an empty string, and a negative length makes ReadBytes throw
        /// ArgumentOutOfRangeException. If the stream ends early, ReadBytes returns fewer bytes and
        /// the following ReadByte throws EndOfStreamException.
        /// </summary>
        public override RushPacket Read(BinaryReader from_) {
            this.idx = from_.ReadInt32();
            this.day_idx = from_.ReadInt32();
            this.double_award_vip_level = from_.ReadInt32();
            this.desc = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            this.item_type = from_.ReadByte();
            this.item_num = from_.ReadInt32();
            this.item_idx = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Restores the initializer values: -1 for the int fields, an empty desc and 0 for
        /// item_type.
        /// </summary>
        public t_conf_login_reward Reuse() {
            this.idx = -1;
            this.day_idx = -1;
            this.double_award_vip_level = -1;
            this.desc = string.Empty;
            this.item_type = 0;
            this.item_num = -1;
            this.item_idx = -1;
            return this;
        }

        /// <summary>
        /// 签到天数
        /// </summary>
        [Invar.InvarRule("int32", "1")]
        public t_conf_login_reward SetDay_idx(int value) {
            this.day_idx = value;
            return this;
        }

        /// <summary>
        /// 描述
        /// </summary>
        [Invar.InvarRule("string", "3")]
        public t_conf_login_reward SetDesc(string value) {
            this.desc = value;
            return this;
        }

        /// <summary>
        /// 翻倍条件vip等级
        /// </summary>
        [Invar.InvarRule("int32", "2")]
        public t_conf_login_reward SetDouble_award_vip_level(int value) {
            this.double_award_vip_level = value;
            return this;
        }

        /// <summary>
        /// 登录表idx
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public t_conf_login_reward SetIdx(int value) {
            this.idx = value;
            return this;
        }

        [Invar.InvarRule("int32", "6")]
        public t_conf_login_reward SetItem_idx(int value) {
            this.item_idx = value;
            return this;
        }

        [Invar.InvarRule("int32", "5")]
        public t_conf_login_reward SetItem_num(int value) {
            this.item_num = value;
            return this;
        }

        /// <summary>
        /// item_type is an unsigned byte, so it holds 0 to 255 and takes one byte on the wire.
        /// </summary>
        [Invar.InvarRule("uint8", "4")]
        public t_conf_login_reward SetItem_type(byte value) {
            this.item_type = value;
            return this;
        }

        /// <summary>
        /// desc is wrapped in double quotes, for example "{ Protocol.t_conf_login_reward, idx:1,
        /// day_idx:1, double_award_vip_level:3, desc:"abc", item_type:2, item_num:10, item_idx:1001
        /// }".
        /// </summary>
        public override string ToString() {
            StringBuilder __buf__ = new StringBuilder();
            __buf__.Append("{ ");
            __buf__.Append(base.GetType().ToString());
            __buf__.Append(", ");   __buf__.Append("idx");
            __buf__.Append(":");    __buf__.Append(this.idx.ToString());
            __buf__.Append(", ");   __buf__.Append("day_idx");
            __buf__.Append(":");    __buf__.Append(this.day_idx.ToString());
            __buf__.Append(", ");   __buf__.Append("double_award_vip_level");
            __buf__.Append(":");    __buf__.Append(this.double_award_vip_level.ToString());
            __buf__.Append(", ");   __buf__.Append("desc");
            __buf__.Append(":");    __buf__.Append("\"" + this.desc + "\"");
            __buf__.Append(", ");   __buf__.Append("item_type");
            __buf__.Append(":");    __buf__.Append(this.item_type.ToString());
            __buf__.Append(", ");   __buf__.Append("item_num");
            __buf__.Append(":");    __buf__.Append(this.item_num.ToString());
            __buf__.Append(", ");   __buf__.Append("item_idx");
            __buf__.Append(":");    __buf__.Append(this.item_idx.ToString());
            __buf__.Append(" }");
            return __buf__.ToString();
        }

        /// <summary>
        /// desc is appended as the string itself; the other fields go through ToString. Because
        /// children stays empty, the element always ends in "/&gt;".
        /// </summary>
        public string ToStringXml(string name) {
            StringBuilder attrs = new StringBuilder();
            StringBuilder children = new StringBuilder();
            attrs.Append(" idx=\"");  attrs.Append(this.idx.ToString()); attrs.Append("\"");
            attrs.Append(" day_idx=\"");  attrs.Append(this.day_idx.ToString()); attrs.Append("\"");
            attrs.Append(" double_award_vip_level=\"");  attrs.Append(this.double_award_vip_level.ToString()); attrs.Append("\"");
            attrs.Append(" desc=\"");  attrs.Append(this.desc); attrs.Append("\"");
            attrs.Append(" item_type=\"");  attrs.Append(this.item_type.ToString()); attrs.Append("\"");
            attrs.Append(" item_num=\"");  attrs.Append(this.item_num.ToString()); attrs.Append("\"");
            attrs.Append(" item_idx=\"");  attrs.Append(this.item_idx.ToString()); attrs.Append("\"");
            StringBuilder __buf__ = new StringBuilder();
            __buf__.Append("<"); __buf__.Append(name); __buf__.Append(attrs);
            if (children.Length == 0) __buf__.Append("/>");
            else { __buf__.Append(">"); __buf__.Append(children); __buf__.Append("</"); __buf__.Append(name); __buf__.Append(">"); }
            return __buf__.ToString();
        }

        /// <summary>
        /// desc is encoded to UTF-8 first so that the prefix is the byte count, not the character
        /// count: "é" is one character but 2 bytes, so the prefix written is 2. desc must not be
        /// null here, since Encoding.UTF8.GetBytes throws ArgumentNullException for a null string.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest) {
            dest.Write(this.idx);
            dest.Write(this.day_idx);
            dest.Write(this.double_award_vip_level);
            byte[] tmp_0 = System.Text.Encoding.UTF8.GetBytes(this.desc);
            dest.Write(tmp_0.Length);
            dest.Write(tmp_0);
            dest.Write(this.item_type);
            dest.Write(this.item_num);
            dest.Write(this.item_idx);
            return this;
        }

        /// <summary>
        /// Same field order and length-prefixed UTF-8 decoding of desc as the BinaryReader
        /// overload, for a SelriRex.DataStreamReader source.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            this.idx = from_.ReadInt32();
            this.day_idx = from_.ReadInt32();
            this.double_award_vip_level = from_.ReadInt32();
            this.desc = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            this.item_type = from_.ReadByte();
            this.item_num = from_.ReadInt32();
            this.item_idx = from_.ReadInt32();
            return this;
        }
    }
}
