/*
 * Holds one skill configuration row as 28 typed fields and moves it between memory and a byte
 * stream. Read and Write walk the fields in one fixed order, which is also the order of the
 * InvarRule ordinals 0 to 27. Every string is sent as an Int32 byte count followed by its UTF-8
 * bytes. Both stream kinds, BinaryReader/BinaryWriter and SelriRex's reader/writer, repeat that
 * order, so adding or moving a field means changing all four methods together. Reuse and Copy
 * reset or refill one instance in place, and ToString and ToStringXml render the current values as
 * text.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Config row: a skill, its effect, trigger and upgrade.
    /// </summary>
    public sealed class t_conf_skill : RushPacket
    {
        /// <summary>
        /// Defaults are -1 for int fields, 0 for byte fields, empty for strings and false for the
        /// bool. Reuse restores exactly these values, so any change here must be repeated there.
        /// </summary>
        private int idx = -1;
        private string skill_name = string.Empty;
        private string skill_desc = string.Empty;
        private byte skill_type = 0;
        /// <summary>
        /// Kept as one string and sent as text. Nothing in this class splits it into separate ids,
        /// so whatever format it holds passes through Read and Write unchanged.
        /// </summary>
        private string item_ids = string.Empty;
        private int skill_count = -1;
        private byte skill_percent = 0;
        private int skill_duration = -1;
        private byte skill_situation = 0;
        private byte add_type = 0;
        private byte add_func = 0;
        private int add_value = -1;
        private byte skill_level = 0;
        private byte skill_group = 0;
        private int upgrade_lucci = -1;
        private int upgrade_gem = -1;
        private int success_probability = -1;
        private int next_level_id = -1;
        private string icon_name = string.Empty;
        private string add_desc = string.Empty;
        private byte trigger_type = 0;
        private byte trigger_probability = 0;
        private byte trigger_track = 0;
        private string trigger_item_idxs = string.Empty;
        private byte trigger_add_type = 0;
        private int trigger_add_value = -1;
        private bool is_immune = false;
        private int new_item_idx = -1;

        /// <summary>
        /// Leaves every field at the defaults above, which is the same state Reuse produces.
        /// </summary>
        public t_conf_skill() {}

        /// <summary>
        /// Sets every field back to its initializer value and returns the same instance, so a used
        /// row can be refilled by Read or the setters without allocating. Any field left out here
        /// would carry the previous row's value into the next one.
        /// </summary>
        public t_conf_skill Reuse()
        {
            idx = -1;
            skill_name = string.Empty;
            skill_desc = string.Empty;
            skill_type = 0;
            item_ids = string.Empty;
            skill_count = -1;
            skill_percent = 0;
            skill_duration = -1;
            skill_situation = 0;
            add_type = 0;
            add_func = 0;
            add_value = -1;
            skill_level = 0;
            skill_group = 0;
            upgrade_lucci = -1;
            upgrade_gem = -1;
            success_probability = -1;
            next_level_id = -1;
            icon_name = string.Empty;
            add_desc = string.Empty;
            trigger_type = 0;
            trigger_probability = 0;
            trigger_track = 0;
            trigger_item_idxs = string.Empty;
            trigger_add_type = 0;
            trigger_add_value = -1;
            is_immune = false;
            new_item_idx = -1;
            return this;
        }

        public t_conf_skill Copy(t_conf_skill from)
        {
            // Copying from itself or from null does nothing but still returns this, so callers can
            // chain without checking first.
            if (this == from || from == null) { return this; }
            idx = from.idx;
            // Strings are assigned by reference, which is enough because .NET strings are
            // immutable. The value fields are copied outright, so later changes to from do not
            // reach this row.
            skill_name = from.skill_name;
            skill_desc = from.skill_desc;
            skill_type = from.skill_type;
            item_ids = from.item_ids;
            skill_count = from.skill_count;
            skill_percent = from.skill_percent;
            skill_duration = from.skill_duration;
            skill_situation = from.skill_situation;
            add_type = from.add_type;
            add_func = from.add_func;
            add_value = from.add_value;
            skill_level = from.skill_level;
            skill_group = from.skill_group;
            upgrade_lucci = from.upgrade_lucci;
            upgrade_gem = from.upgrade_gem;
            success_probability = from.success_probability;
            next_level_id = from.next_level_id;
            icon_name = from.icon_name;
            add_desc = from.add_desc;
            trigger_type = from.trigger_type;
            trigger_probability = from.trigger_probability;
            trigger_track = from.trigger_track;
            trigger_item_idxs = from.trigger_item_idxs;
            trigger_add_type = from.trigger_add_type;
            trigger_add_value = from.trigger_add_value;
            is_immune = from.is_immune;
            new_item_idx = from.new_item_idx;
            return this;
        }

        /// <summary>
        /// The attribute's first argument names the wire type and the second gives the field's
        /// position, here 0. Positions run 0 to 27 in the same order as Read and Write, and a
        /// field's getter and setter carry identical arguments.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetIdx() { return idx; }
        /// <summary>
        /// Setters return this, so a row can be built in one chain, for example new
        /// t_conf_skill().SetIdx(5).SetSkill_level(1).
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public t_conf_skill SetIdx(int value) { idx = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetSkill_name() { return skill_name; }
        /// <summary>
        /// Accepts any string, null included. The Write methods pass each string to
        /// Encoding.UTF8.GetBytes, which throws ArgumentNullException on null, so string fields
        /// must be non-null by the time the row is written.
        /// </summary>
        [Invar.InvarRule("string", "1")]
        public t_conf_skill SetSkill_name(string value) { skill_name = value; return this; }
        [Invar.InvarRule("string", "2")]
        public string GetSkill_desc() { return skill_desc; }
        [Invar.InvarRule("string", "2")]
        public t_conf_skill SetSkill_desc(string value) { skill_desc = value; return this; }
        [Invar.InvarRule("uint8", "3")]
        public byte GetSkill_type() { return skill_type; }
        /// <summary>
        /// uint8 fields are stored as byte, so they hold 0 to 255 and take one byte on the wire. A
        /// wider field type would change which Write overload is chosen and so change the row's
        /// layout.
        /// </summary>
        [Invar.InvarRule("uint8", "3")]
        public t_conf_skill SetSkill_type(byte value) { skill_type = value; return this; }
        [Invar.InvarRule("string", "4")]
        public string GetItem_ids() { return item_ids; }
        [Invar.InvarRule("string", "4")]
        public t_conf_skill SetItem_ids(string value) { item_ids = value; return this; }
        [Invar.InvarRule("int32", "5")]
        public int GetSkill_count() { return skill_count; }
        [Invar.InvarRule("int32", "5")]
        public t_conf_skill SetSkill_count(int value) { skill_count = value; return this; }
        [Invar.InvarRule("uint8", "6")]
        public byte GetSkill_percent() { return skill_percent; }
        /// <summary>
        /// Stored as a byte, so the value ranges from 0 to 255; this class applies no narrower
        /// limit.
        /// </summary>
        [Invar.InvarRule("uint8", "6")]
        public t_conf_skill SetSkill_percent(byte value) { skill_percent = value; return this; }
        [Invar.InvarRule("int32", "7")]
        public int GetSkill_duration() { return skill_duration; }
        [Invar.InvarRule("int32", "7")]
        public t_conf_skill SetSkill_duration(int value) { skill_duration = value; return this; }
        [Invar.InvarRule("uint8", "8")]
        public byte GetSkill_situation() { return skill_situation; }
        [Invar.InvarRule("uint8", "8")]
        public t_conf_skill SetSkill_situation(byte value) { skill_situation = value; return this; }
        [Invar.InvarRule("uint8", "9")]
        public byte GetAdd_type() { return add_type; }
        [Invar.InvarRule("uint8", "9")]
        public t_conf_skill SetAdd_type(byte value) { add_type = value; return this; }
        [Invar.InvarRule("uint8", "10")]
        public byte GetAdd_func() { return add_func; }
        [Invar.InvarRule("uint8", "10")]
        public t_conf_skill SetAdd_func(byte value) { add_func = value; return this; }
        [Invar.InvarRule("int32", "11")]
        public int GetAdd_value() { return add_value; }
        [Invar.InvarRule("int32", "11")]
        public t_conf_skill SetAdd_value(int value) { add_value = value; return this; }
        [Invar.InvarRule("uint8", "12")]
        public byte GetSkill_level() { return skill_level; }
        [Invar.InvarRule("uint8", "12")]
        public t_conf_skill SetSkill_level(byte value) { skill_level = value; return this; }
        [Invar.InvarRule("uint8", "13")]
        public byte GetSkill_group() { return skill_group; }
        [Invar.InvarRule("uint8", "13")]
        public t_conf_skill SetSkill_group(byte value) { skill_group = value; return this; }
        [Invar.InvarRule("int32", "14")]
        public int GetUpgrade_lucci() { return upgrade_lucci; }
        [Invar.InvarRule("int32", "14")]
        public t_conf_skill SetUpgrade_lucci(int value) { upgrade_lucci = value; return this; }
        [Invar.InvarRule("int32", "15")]
        public int GetUpgrade_gem() { return upgrade_gem; }
        [Invar.InvarRule("int32", "15")]
        public t_conf_skill SetUpgrade_gem(int value) { upgrade_gem = value; return this; }
        [Invar.InvarRule("int32", "16")]
        public int GetSuccess_probability() { return success_probability; }
        [Invar.InvarRule("int32", "16")]
        public t_conf_skill SetSuccess_probability(int value) { success_probability = value; return this; }
        [Invar.InvarRule("int32", "17")]
        public int GetNext_level_id() { return next_level_id; }
        [Invar.InvarRule("int32", "17")]
        public t_conf_skill SetNext_level_id(int value) { next_level_id = value; return this; }
        [Invar.InvarRule("string", "18")]
        public string GetIcon_name() { return icon_name; }
        [Invar.InvarRule("string", "18")]
        public t_conf_skill SetIcon_name(string value) { icon_name = value; return this; }
        [Invar.InvarRule("string", "19")]
        public string GetAdd_desc() { return add_desc; }
        [Invar.InvarRule("string", "19")]
        public t_conf_skill SetAdd_desc(string value) { add_desc = value; return this; }
        [Invar.InvarRule("uint8", "20")]
        public byte GetTrigger_type() { return trigger_type; }
        [Invar.InvarRule("uint8", "20")]
        public t_conf_skill SetTrigger_type(byte value) { trigger_type = value; return this; }
        [Invar.InvarRule("uint8", "21")]
        public byte GetTrigger_probability() { return trigger_probability; }
        /// <summary>
        /// Like skill_percent, this is a byte from 0 to 255 with no further check here.
        /// </summary>
        [Invar.InvarRule("uint8", "21")]
        public t_conf_skill SetTrigger_probability(byte value) { trigger_probability = value; return this; }
        [Invar.InvarRule("uint8", "22")]
        public byte GetTrigger_track() { return trigger_track; }
        [Invar.InvarRule("uint8", "22")]
        public t_conf_skill SetTrigger_track(byte value) { trigger_track = value; return this; }
        [Invar.InvarRule("string", "23")]
        public string GetTrigger_item_idxs() { return trigger_item_idxs; }
        [Invar.InvarRule("string", "23")]
        public t_conf_skill SetTrigger_item_idxs(string value) { trigger_item_idxs = value; return this; }
        [Invar.InvarRule("uint8", "24")]
        public byte GetTrigger_add_type() { return trigger_add_type; }
        [Invar.InvarRule("uint8", "24")]
        public t_conf_skill SetTrigger_add_type(byte value) { trigger_add_type = value; return this; }
        [Invar.InvarRule("int32", "25")]
        public int GetTrigger_add_value() { return trigger_add_value; }
        [Invar.InvarRule("int32", "25")]
        public t_conf_skill SetTrigger_add_value(int value) { trigger_add_value = value; return this; }
        /// <summary>
        /// The bool travels as one byte: BinaryWriter writes 1 or 0, and BinaryReader.ReadBoolean
        /// treats any nonzero byte as true.
        /// </summary>
        [Invar.InvarRule("bool", "26")]
        public bool GetIs_immune() { return is_immune; }
        [Invar.InvarRule("bool", "26")]
        public t_conf_skill SetIs_immune(bool value) { is_immune = value; return this; }
        [Invar.InvarRule("int32", "27")]
        public int GetNew_item_idx() { return new_item_idx; }
        [Invar.InvarRule("int32", "27")]
        public t_conf_skill SetNew_item_idx(int value) { new_item_idx = value; return this; }

        /// <summary>
        /// Overwrites every field from the stream in the fixed wire order and returns this. It does
        /// not reset first, but since all 28 fields are assigned, nothing from an earlier row
        /// survives. If the stream ends early, ReadInt32, ReadByte and ReadBoolean throw
        /// EndOfStreamException, and the fields read before that point have already been replaced.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            idx = from_.ReadInt32();
            // The inner ReadInt32 runs first and gives the byte count, then ReadBytes takes that
            // many bytes for UTF-8 decoding. For example, a count of 3 followed by the bytes for
            // a, b and c yields "abc". A negative count makes ReadBytes throw, while a count
            // running past the end returns fewer bytes instead of failing.
            skill_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            skill_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            skill_type = from_.ReadByte();
            item_ids = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            skill_count = from_.ReadInt32();
            skill_percent = from_.ReadByte();
            skill_duration = from_.ReadInt32();
            skill_situation = from_.ReadByte();
            add_type = from_.ReadByte();
            add_func = from_.ReadByte();
            add_value = from_.ReadInt32();
            skill_level = from_.ReadByte();
            skill_group = from_.ReadByte();
            upgrade_lucci = from_.ReadInt32();
            upgrade_gem = from_.ReadInt32();
            success_probability = from_.ReadInt32();
            next_level_id = from_.ReadInt32();
            icon_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            add_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            trigger_type = from_.ReadByte();
            trigger_probability = from_.ReadByte();
            trigger_track = from_.ReadByte();
            trigger_item_idxs = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            trigger_add_type = from_.ReadByte();
            trigger_add_value = from_.ReadInt32();
            is_immune = from_.ReadBoolean();
            new_item_idx = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Writes the fields in the same order Read consumes them. With BinaryWriter the fixed part
        /// is ten Int32 fields (40 bytes), eleven byte fields (11 bytes) and the bool (1 byte),
        /// plus a 4-byte count for each of the six strings. A row with all strings empty is
        /// therefore 40 + 11 + 1 + 24 = 76 bytes, and each string adds its UTF-8 length.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            // Each braced string block below writes the UTF-8 byte count as a plain Int32 and then
            // the bytes. It avoids BinaryWriter.Write(string), whose prefix has variable length,
            // because Read expects a 4-byte count. The count is in bytes, not characters, so "é"
            // is sent with a length of 2.
            dest.Write(idx);
            { byte[] _s = Encoding.UTF8.GetBytes(skill_name); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(skill_desc); dest.Write(_s.Length); dest.Write(_s); }
            // skill_type is a byte, so overload resolution picks Write(byte) and writes one byte.
            // Retyping or casting a field here silently changes its width on the wire.
            dest.Write(skill_type);
            { byte[] _s = Encoding.UTF8.GetBytes(item_ids); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(skill_count);
            dest.Write(skill_percent);
            dest.Write(skill_duration);
            dest.Write(skill_situation);
            dest.Write(add_type);
            dest.Write(add_func);
            dest.Write(add_value);
            dest.Write(skill_level);
            dest.Write(skill_group);
            dest.Write(upgrade_lucci);
            dest.Write(upgrade_gem);
            dest.Write(success_probability);
            dest.Write(next_level_id);
            { byte[] _s = Encoding.UTF8.GetBytes(icon_name); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(add_desc); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(trigger_type);
            dest.Write(trigger_probability);
            dest.Write(trigger_track);
            { byte[] _s = Encoding.UTF8.GetBytes(trigger_item_idxs); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(trigger_add_type);
            dest.Write(trigger_add_value);
            dest.Write(is_immune);
            dest.Write(new_item_idx);
            return this;
        }

        /// <summary>
        /// Uses the same field order and string framing as the BinaryReader overload, but reads
        /// from SelriRex's reader. All four Read and Write methods must list the fields
        /// identically, because each field is read starting exactly where the previous one ended.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            idx = from_.ReadInt32();
            skill_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            skill_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            skill_type = from_.ReadByte();
            item_ids = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            skill_count = from_.ReadInt32();
            skill_percent = from_.ReadByte();
            skill_duration = from_.ReadInt32();
            skill_situation = from_.ReadByte();
            add_type = from_.ReadByte();
            add_func = from_.ReadByte();
            add_value = from_.ReadInt32();
            skill_level = from_.ReadByte();
            skill_group = from_.ReadByte();
            upgrade_lucci = from_.ReadInt32();
            upgrade_gem = from_.ReadInt32();
            success_probability = from_.ReadInt32();
            next_level_id = from_.ReadInt32();
            icon_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            add_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            trigger_type = from_.ReadByte();
            trigger_probability = from_.ReadByte();
            trigger_track = from_.ReadByte();
            trigger_item_idxs = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            trigger_add_type = from_.ReadByte();
            trigger_add_value = from_.ReadInt32();
            is_immune = from_.ReadBoolean();
            new_item_idx = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Mirrors the BinaryWriter overload for SelriRex's writer, with the same order and the
        /// same Int32 count before each UTF-8 string.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(idx);
            { byte[] _s = Encoding.UTF8.GetBytes(skill_name); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(skill_desc); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(skill_type);
            { byte[] _s = Encoding.UTF8.GetBytes(item_ids); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(skill_count);
            dest.Write(skill_percent);
            dest.Write(skill_duration);
            dest.Write(skill_situation);
            dest.Write(add_type);
            dest.Write(add_func);
            dest.Write(add_value);
            dest.Write(skill_level);
            dest.Write(skill_group);
            dest.Write(upgrade_lucci);
            dest.Write(upgrade_gem);
            dest.Write(success_probability);
            dest.Write(next_level_id);
            { byte[] _s = Encoding.UTF8.GetBytes(icon_name); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(add_desc); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(trigger_type);
            dest.Write(trigger_probability);
            dest.Write(trigger_track);
            { byte[] _s = Encoding.UTF8.GetBytes(trigger_item_idxs); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(trigger_add_type);
            dest.Write(trigger_add_value);
            dest.Write(is_immune);
            dest.Write(new_item_idx);
            return this;
        }

        /// <summary>
        /// Builds a one-line debug text such as { Protocol.t_conf_skill, idx:5, skill_name:"x", ...
        /// } with fields in wire order. String values are wrapped in quotes as they stand.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            // GetType reports the runtime type, which for this sealed class is always
            // Protocol.t_conf_skill.
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", idx:").Append(idx);
            b.Append(", skill_name:\"").Append(skill_name).Append("\"");
            b.Append(", skill_desc:\"").Append(skill_desc).Append("\"");
            b.Append(", skill_type:").Append(skill_type);
            b.Append(", item_ids:\"").Append(item_ids).Append("\"");
            b.Append(", skill_count:").Append(skill_count);
            b.Append(", skill_percent:").Append(skill_percent);
            b.Append(", skill_duration:").Append(skill_duration);
            b.Append(", skill_situation:").Append(skill_situation);
            b.Append(", add_type:").Append(add_type);
            b.Append(", add_func:").Append(add_func);
            b.Append(", add_value:").Append(add_value);
            b.Append(", skill_level:").Append(skill_level);
            b.Append(", skill_group:").Append(skill_group);
            b.Append(", upgrade_lucci:").Append(upgrade_lucci);
            b.Append(", upgrade_gem:").Append(upgrade_gem);
            b.Append(", success_probability:").Append(success_probability);
            b.Append(", next_level_id:").Append(next_level_id);
            b.Append(", icon_name:\"").Append(icon_name).Append("\"");
            b.Append(", add_desc:\"").Append(add_desc).Append("\"");
            b.Append(", trigger_type:").Append(trigger_type);
            b.Append(", trigger_probability:").Append(trigger_probability);
            b.Append(", trigger_track:").Append(trigger_track);
            b.Append(", trigger_item_idxs:\"").Append(trigger_item_idxs).Append("\"");
            b.Append(", trigger_add_type:").Append(trigger_add_type);
            b.Append(", trigger_add_value:").Append(trigger_add_value);
            // StringBuilder.Append(bool) writes True or False.
            b.Append(", is_immune:").Append(is_immune);
            b.Append(", new_item_idx:").Append(new_item_idx);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Renders the row as one XML element named by name, with every field as an attribute. For
        /// example, the name skill gives &lt;skill idx="5" skill_name="x" .../&gt;. Values are
        /// appended verbatim, so name must already be a valid element name.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" idx=\"").Append(idx).Append("\"");
            att.Append(" skill_name=\"").Append(skill_name).Append("\"");
            att.Append(" skill_desc=\"").Append(skill_desc).Append("\"");
            att.Append(" skill_type=\"").Append(skill_type).Append("\"");
            att.Append(" item_ids=\"").Append(item_ids).Append("\"");
            att.Append(" skill_count=\"").Append(skill_count).Append("\"");
            att.Append(" skill_percent=\"").Append(skill_percent).Append("\"");
            att.Append(" skill_duration=\"").Append(skill_duration).Append("\"");
            att.Append(" skill_situation=\"").Append(skill_situation).Append("\"");
            att.Append(" add_type=\"").Append(add_type).Append("\"");
            att.Append(" add_func=\"").Append(add_func).Append("\"");
            att.Append(" add_value=\"").Append(add_value).Append("\"");
            att.Append(" skill_level=\"").Append(skill_level).Append("\"");
            att.Append(" skill_group=\"").Append(skill_group).Append("\"");
            att.Append(" upgrade_lucci=\"").Append(upgrade_lucci).Append("\"");
            att.Append(" upgrade_gem=\"").Append(upgrade_gem).Append("\"");
            att.Append(" success_probability=\"").Append(success_probability).Append("\"");
            att.Append(" next_level_id=\"").Append(next_level_id).Append("\"");
            att.Append(" icon_name=\"").Append(icon_name).Append("\"");
            att.Append(" add_desc=\"").Append(add_desc).Append("\"");
            att.Append(" trigger_type=\"").Append(trigger_type).Append("\"");
            att.Append(" trigger_probability=\"").Append(trigger_probability).Append("\"");
            att.Append(" trigger_track=\"").Append(trigger_track).Append("\"");
            att.Append(" trigger_item_idxs=\"").Append(trigger_item_idxs).Append("\"");
            att.Append(" trigger_add_type=\"").Append(trigger_add_type).Append("\"");
            att.Append(" trigger_add_value=\"").Append(trigger_add_value).Append("\"");
            att.Append(" is_immune=\"").Append(is_immune).Append("\"");
            att.Append(" new_item_idx=\"").Append(new_item_idx).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            // When there is no child content, the element closes itself with />.
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
