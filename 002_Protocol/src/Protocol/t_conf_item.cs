/*
 * Holds one item config row of 29 fields and moves it between objects and byte streams. Both Read
 * overloads consume the fields in one fixed order, and both Write overloads emit them in that same
 * order, which is also the order of the index numbers in the InvarRule attributes. A row written
 * by either Write therefore reads back unchanged through the matching Read. Reuse wipes an
 * instance back to its initial values and Copy overwrites it from another row, so callers can
 * refill an existing object, and every mutator returns this so calls chain. ToString and
 * ToStringXml render all fields in the same order.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Config row: an item (kart, character, part...), its attributes, upgrade and sale.
    /// </summary>
    public sealed class t_conf_item : RushPacket
    {
        /// <summary>
        /// These Int32 fields, and the other Int32 fields further down, start at -1. Reuse restores
        /// exactly these initial values, so the two lists must agree.
        /// </summary>
        private int idx = -1;
        private int serial_id = -1;
        /// <summary>
        /// Byte fields hold 0 to 255, start at 0, and each travels as a single byte.
        /// </summary>
        private byte item_type = 0;
        /// <summary>
        /// String fields start as string.Empty rather than null, and Write relies on this.
        /// Encoding.UTF8.GetBytes throws on a null string, so a null stored through a setter fails
        /// at write time, not at set time.
        /// </summary>
        private string item_name = string.Empty;
        private string item_desc = string.Empty;
        private string asset = string.Empty;
        private string model = string.Empty;
        private byte attri_type = 0;
        /// <summary>
        /// Float fields start at 0f and travel as 4-byte single-precision values. The setters take
        /// float, so a double must be narrowed first and may lose precision.
        /// </summary>
        private float attri_value = 0f;
        private byte max_level = 0;
        private float strengthen_value = 0f;
        private string level_model = string.Empty;
        /// <summary>
        /// skill_idxs is carried as one opaque string, and nothing here splits or checks it.
        /// </summary>
        private string skill_idxs = string.Empty;
        private byte attri_level = 0;
        private float speed = 0f;
        private float speed_increment = 0f;
        private float attack = 0f;
        private float attack_increment = 0f;
        private float defense = 0f;
        private float defense_increment = 0f;
        private byte skill_max_level = 0;
        private int upgrade_lucci = -1;
        private int upgrade_gem = -1;
        private int upgrade_treasure_idx = -1;
        /// <summary>
        /// As a byte, this value is bounded to 0 to 255 by its type alone, and no setter or Read
        /// clamps it further.
        /// </summary>
        private byte upgrade_success_probability = 0;
        private int attri_point_group = -1;
        private byte attri_desc = 0;
        private int sale_lucci = -1;
        private byte is_use = 0;

        public t_conf_item() {}

        /// <summary>
        /// Resets all 29 fields to their initializer values and returns this, so a reset row looks
        /// the same as a new one. A field added to the class but left out here would keep its
        /// previous value until the next Read or Copy overwrites it.
        /// </summary>
        public t_conf_item Reuse()
        {
            idx = -1;
            serial_id = -1;
            item_type = 0;
            item_name = string.Empty;
            item_desc = string.Empty;
            asset = string.Empty;
            model = string.Empty;
            attri_type = 0;
            attri_value = 0f;
            max_level = 0;
            strengthen_value = 0f;
            level_model = string.Empty;
            skill_idxs = string.Empty;
            attri_level = 0;
            speed = 0f;
            speed_increment = 0f;
            attack = 0f;
            attack_increment = 0f;
            defense = 0f;
            defense_increment = 0f;
            skill_max_level = 0;
            upgrade_lucci = -1;
            upgrade_gem = -1;
            upgrade_treasure_idx = -1;
            upgrade_success_probability = 0;
            attri_point_group = -1;
            attri_desc = 0;
            sale_lucci = -1;
            is_use = 0;
            return this;
        }

        public t_conf_item Copy(t_conf_item from)
        {
            // Copying from itself or from null does nothing and returns this, rather than
            // throwing.
            if (this == from || from == null) { return this; }
            // Copies field by field. The string fields share references with from, which is
            // harmless because strings are immutable, and all other fields are value types, so
            // later changes to from never show up here.
            idx = from.idx;
            serial_id = from.serial_id;
            item_type = from.item_type;
            item_name = from.item_name;
            item_desc = from.item_desc;
            asset = from.asset;
            model = from.model;
            attri_type = from.attri_type;
            attri_value = from.attri_value;
            max_level = from.max_level;
            strengthen_value = from.strengthen_value;
            level_model = from.level_model;
            skill_idxs = from.skill_idxs;
            attri_level = from.attri_level;
            speed = from.speed;
            speed_increment = from.speed_increment;
            attack = from.attack;
            attack_increment = from.attack_increment;
            defense = from.defense;
            defense_increment = from.defense_increment;
            skill_max_level = from.skill_max_level;
            upgrade_lucci = from.upgrade_lucci;
            upgrade_gem = from.upgrade_gem;
            upgrade_treasure_idx = from.upgrade_treasure_idx;
            upgrade_success_probability = from.upgrade_success_probability;
            attri_point_group = from.attri_point_group;
            attri_desc = from.attri_desc;
            sale_lucci = from.sale_lucci;
            is_use = from.is_use;
            return this;
        }

        /// <summary>
        /// Each accessor pair carries the same InvarRule. The first argument names the wire type
        /// (int32, uint8, float or string), matching the C# type and the width Read consumes. The
        /// second is the field's position, 0 to 28, in the Read and Write order; for example,
        /// serial_id is 1 and is read second, right after idx.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetIdx() { return idx; }
        [Invar.InvarRule("int32", "0")]
        public t_conf_item SetIdx(int value) { idx = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetSerial_id() { return serial_id; }
        [Invar.InvarRule("int32", "1")]
        public t_conf_item SetSerial_id(int value) { serial_id = value; return this; }
        /// <summary>
        /// uint8 here corresponds to the C# byte type, and the setter accepts only a byte, so an
        /// int must be cast before it is stored.
        /// </summary>
        [Invar.InvarRule("uint8", "2")]
        public byte GetItem_type() { return item_type; }
        [Invar.InvarRule("uint8", "2")]
        public t_conf_item SetItem_type(byte value) { item_type = value; return this; }
        [Invar.InvarRule("string", "3")]
        public string GetItem_name() { return item_name; }
        [Invar.InvarRule("string", "3")]
        public t_conf_item SetItem_name(string value) { item_name = value; return this; }
        [Invar.InvarRule("string", "4")]
        public string GetItem_desc() { return item_desc; }
        [Invar.InvarRule("string", "4")]
        public t_conf_item SetItem_desc(string value) { item_desc = value; return this; }
        [Invar.InvarRule("string", "5")]
        public string GetAsset() { return asset; }
        [Invar.InvarRule("string", "5")]
        public t_conf_item SetAsset(string value) { asset = value; return this; }
        [Invar.InvarRule("string", "6")]
        public string GetModel() { return model; }
        [Invar.InvarRule("string", "6")]
        public t_conf_item SetModel(string value) { model = value; return this; }
        [Invar.InvarRule("uint8", "7")]
        public byte GetAttri_type() { return attri_type; }
        [Invar.InvarRule("uint8", "7")]
        public t_conf_item SetAttri_type(byte value) { attri_type = value; return this; }
        [Invar.InvarRule("float", "8")]
        public float GetAttri_value() { return attri_value; }
        [Invar.InvarRule("float", "8")]
        public t_conf_item SetAttri_value(float value) { attri_value = value; return this; }
        [Invar.InvarRule("uint8", "9")]
        public byte GetMax_level() { return max_level; }
        [Invar.InvarRule("uint8", "9")]
        public t_conf_item SetMax_level(byte value) { max_level = value; return this; }
        [Invar.InvarRule("float", "10")]
        public float GetStrengthen_value() { return strengthen_value; }
        [Invar.InvarRule("float", "10")]
        public t_conf_item SetStrengthen_value(float value) { strengthen_value = value; return this; }
        [Invar.InvarRule("string", "11")]
        public string GetLevel_model() { return level_model; }
        [Invar.InvarRule("string", "11")]
        public t_conf_item SetLevel_model(string value) { level_model = value; return this; }
        [Invar.InvarRule("string", "12")]
        public string GetSkill_idxs() { return skill_idxs; }
        [Invar.InvarRule("string", "12")]
        public t_conf_item SetSkill_idxs(string value) { skill_idxs = value; return this; }
        [Invar.InvarRule("uint8", "13")]
        public byte GetAttri_level() { return attri_level; }
        [Invar.InvarRule("uint8", "13")]
        public t_conf_item SetAttri_level(byte value) { attri_level = value; return this; }
        [Invar.InvarRule("float", "14")]
        public float GetSpeed() { return speed; }
        [Invar.InvarRule("float", "14")]
        public t_conf_item SetSpeed(float value) { speed = value; return this; }
        [Invar.InvarRule("float", "15")]
        public float GetSpeed_increment() { return speed_increment; }
        [Invar.InvarRule("float", "15")]
        public t_conf_item SetSpeed_increment(float value) { speed_increment = value; return this; }
        [Invar.InvarRule("float", "16")]
        public float GetAttack() { return attack; }
        [Invar.InvarRule("float", "16")]
        public t_conf_item SetAttack(float value) { attack = value; return this; }
        [Invar.InvarRule("float", "17")]
        public float GetAttack_increment() { return attack_increment; }
        [Invar.InvarRule("float", "17")]
        public t_conf_item SetAttack_increment(float value) { attack_increment = value; return this; }
        [Invar.InvarRule("float", "18")]
        public float GetDefense() { return defense; }
        [Invar.InvarRule("float", "18")]
        public t_conf_item SetDefense(float value) { defense = value; return this; }
        [Invar.InvarRule("float", "19")]
        public float GetDefense_increment() { return defense_increment; }
        [Invar.InvarRule("float", "19")]
        public t_conf_item SetDefense_increment(float value) { defense_increment = value; return this; }
        [Invar.InvarRule("uint8", "20")]
        public byte GetSkill_max_level() { return skill_max_level; }
        [Invar.InvarRule("uint8", "20")]
        public t_conf_item SetSkill_max_level(byte value) { skill_max_level = value; return this; }
        [Invar.InvarRule("int32", "21")]
        public int GetUpgrade_lucci() { return upgrade_lucci; }
        [Invar.InvarRule("int32", "21")]
        public t_conf_item SetUpgrade_lucci(int value) { upgrade_lucci = value; return this; }
        [Invar.InvarRule("int32", "22")]
        public int GetUpgrade_gem() { return upgrade_gem; }
        [Invar.InvarRule("int32", "22")]
        public t_conf_item SetUpgrade_gem(int value) { upgrade_gem = value; return this; }
        [Invar.InvarRule("int32", "23")]
        public int GetUpgrade_treasure_idx() { return upgrade_treasure_idx; }
        [Invar.InvarRule("int32", "23")]
        public t_conf_item SetUpgrade_treasure_idx(int value) { upgrade_treasure_idx = value; return this; }
        [Invar.InvarRule("uint8", "24")]
        public byte GetUpgrade_success_probability() { return upgrade_success_probability; }
        [Invar.InvarRule("uint8", "24")]
        public t_conf_item SetUpgrade_success_probability(byte value) { upgrade_success_probability = value; return this; }
        [Invar.InvarRule("int32", "25")]
        public int GetAttri_point_group() { return attri_point_group; }
        [Invar.InvarRule("int32", "25")]
        public t_conf_item SetAttri_point_group(int value) { attri_point_group = value; return this; }
        [Invar.InvarRule("uint8", "26")]
        public byte GetAttri_desc() { return attri_desc; }
        [Invar.InvarRule("uint8", "26")]
        public t_conf_item SetAttri_desc(byte value) { attri_desc = value; return this; }
        [Invar.InvarRule("int32", "27")]
        public int GetSale_lucci() { return sale_lucci; }
        [Invar.InvarRule("int32", "27")]
        public t_conf_item SetSale_lucci(int value) { sale_lucci = value; return this; }
        [Invar.InvarRule("uint8", "28")]
        public byte GetIs_use() { return is_use; }
        [Invar.InvarRule("uint8", "28")]
        public t_conf_item SetIs_use(byte value) { is_use = value; return this; }

        /// <summary>
        /// Fills every field from the stream in the fixed order and overwrites all prior values, so
        /// no Reuse is needed before it. The fixed-width part takes 92 bytes: 28 for seven Int32
        /// fields, 8 for eight byte fields, 32 for eight floats and 24 for six string length
        /// prefixes. Each string then adds its UTF-8 byte count, so a row whose item_name is "Kart"
        /// and whose other strings are empty spans 96 bytes. BinaryReader reads these values
        /// little-endian.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            // If the data runs out, ReadInt32, ReadByte or ReadSingle throws EndOfStreamException,
            // and the fields read before that point stay overwritten.
            idx = from_.ReadInt32();
            serial_id = from_.ReadInt32();
            item_type = from_.ReadByte();
            // Each string is an Int32 byte count followed by that many UTF-8 bytes. A count of 0
            // yields string.Empty, and a negative count makes ReadBytes throw
            // ArgumentOutOfRangeException.
            item_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            item_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            asset = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            model = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            attri_type = from_.ReadByte();
            // attri_value starts at no fixed offset, because the offset depends on the lengths of
            // the four strings read before it.
            attri_value = from_.ReadSingle();
            max_level = from_.ReadByte();
            strengthen_value = from_.ReadSingle();
            level_model = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            skill_idxs = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            attri_level = from_.ReadByte();
            speed = from_.ReadSingle();
            speed_increment = from_.ReadSingle();
            attack = from_.ReadSingle();
            attack_increment = from_.ReadSingle();
            defense = from_.ReadSingle();
            defense_increment = from_.ReadSingle();
            skill_max_level = from_.ReadByte();
            upgrade_lucci = from_.ReadInt32();
            upgrade_gem = from_.ReadInt32();
            upgrade_treasure_idx = from_.ReadInt32();
            upgrade_success_probability = from_.ReadByte();
            attri_point_group = from_.ReadInt32();
            attri_desc = from_.ReadByte();
            sale_lucci = from_.ReadInt32();
            // is_use is the last field read, which leaves the stream positioned right after this
            // row.
            is_use = from_.ReadByte();
            // Returns this typed as RushPacket, so a caller holding the base type can chain
            // without a cast.
            return this;
        }

        /// <summary>
        /// Emits the fields in exactly the order Read consumes them. Moving or dropping one line
        /// would shift every later field and make the matching Read misparse the rest of the row.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(idx);
            dest.Write(serial_id);
            // Each string block below writes the UTF-8 byte count as an Int32 and then the bytes,
            // not BinaryWriter.Write(string), whose 7-bit length prefix the Read methods here
            // would not parse. The count is in bytes, not characters: "é" is one character but
            // writes 2 bytes.
            dest.Write(item_type);
            { byte[] _s = Encoding.UTF8.GetBytes(item_name); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(item_desc); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(asset); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(model); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(attri_type);
            // Float fields go out through the float overload of Write as 4 bytes each; writing
            // them as another numeric type would change the row width.
            dest.Write(attri_value);
            dest.Write(max_level);
            dest.Write(strengthen_value);
            { byte[] _s = Encoding.UTF8.GetBytes(level_model); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(skill_idxs); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(attri_level);
            dest.Write(speed);
            dest.Write(speed_increment);
            dest.Write(attack);
            dest.Write(attack_increment);
            dest.Write(defense);
            dest.Write(defense_increment);
            dest.Write(skill_max_level);
            // Each Int32 field writes 4 bytes, including the -1 default, which goes out as four
            // 0xFF bytes.
            dest.Write(upgrade_lucci);
            dest.Write(upgrade_gem);
            dest.Write(upgrade_treasure_idx);
            // upgrade_success_probability goes out as one byte because the field is a byte,
            // matching ReadByte on the reading side.
            dest.Write(upgrade_success_probability);
            dest.Write(attri_point_group);
            dest.Write(attri_desc);
            dest.Write(sale_lucci);
            dest.Write(is_use);
            return this;
        }

        /// <summary>
        /// Uses the same field order and string framing as the BinaryReader overload, read through
        /// SelriRex.DataStreamReader instead.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            idx = from_.ReadInt32();
            serial_id = from_.ReadInt32();
            item_type = from_.ReadByte();
            item_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            item_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            asset = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            model = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            attri_type = from_.ReadByte();
            attri_value = from_.ReadSingle();
            max_level = from_.ReadByte();
            strengthen_value = from_.ReadSingle();
            level_model = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            skill_idxs = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            attri_level = from_.ReadByte();
            speed = from_.ReadSingle();
            speed_increment = from_.ReadSingle();
            attack = from_.ReadSingle();
            attack_increment = from_.ReadSingle();
            defense = from_.ReadSingle();
            defense_increment = from_.ReadSingle();
            skill_max_level = from_.ReadByte();
            upgrade_lucci = from_.ReadInt32();
            upgrade_gem = from_.ReadInt32();
            upgrade_treasure_idx = from_.ReadInt32();
            upgrade_success_probability = from_.ReadByte();
            attri_point_group = from_.ReadInt32();
            attri_desc = from_.ReadByte();
            sale_lucci = from_.ReadInt32();
            is_use = from_.ReadByte();
            return this;
        }

        /// <summary>
        /// Mirrors the BinaryWriter overload for SelriRex.DataStreamWriter. The two Write overloads
        /// must keep the same order, as must the two Read overloads.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(idx);
            dest.Write(serial_id);
            dest.Write(item_type);
            { byte[] _s = Encoding.UTF8.GetBytes(item_name); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(item_desc); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(asset); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(model); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(attri_type);
            dest.Write(attri_value);
            dest.Write(max_level);
            dest.Write(strengthen_value);
            { byte[] _s = Encoding.UTF8.GetBytes(level_model); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(skill_idxs); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(attri_level);
            dest.Write(speed);
            dest.Write(speed_increment);
            dest.Write(attack);
            dest.Write(attack_increment);
            dest.Write(defense);
            dest.Write(defense_increment);
            dest.Write(skill_max_level);
            dest.Write(upgrade_lucci);
            dest.Write(upgrade_gem);
            dest.Write(upgrade_treasure_idx);
            dest.Write(upgrade_success_probability);
            dest.Write(attri_point_group);
            dest.Write(attri_desc);
            dest.Write(sale_lucci);
            dest.Write(is_use);
            return this;
        }

        /// <summary>
        /// Lists every field in field order, with strings in double quotes. A reset row starts {
        /// Protocol.t_conf_item, idx:-1, serial_id:-1, item_type:0, item_name:"" and continues the
        /// same way.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", idx:").Append(idx);
            b.Append(", serial_id:").Append(serial_id);
            b.Append(", item_type:").Append(item_type);
            b.Append(", item_name:\"").Append(item_name).Append("\"");
            b.Append(", item_desc:\"").Append(item_desc).Append("\"");
            b.Append(", asset:\"").Append(asset).Append("\"");
            b.Append(", model:\"").Append(model).Append("\"");
            b.Append(", attri_type:").Append(attri_type);
            // StringBuilder.Append(float) formats with the current culture, so the text for float
            // fields follows that culture's decimal separator, for example 1.5 or 1,5.
            b.Append(", attri_value:").Append(attri_value);
            b.Append(", max_level:").Append(max_level);
            b.Append(", strengthen_value:").Append(strengthen_value);
            b.Append(", level_model:\"").Append(level_model).Append("\"");
            b.Append(", skill_idxs:\"").Append(skill_idxs).Append("\"");
            b.Append(", attri_level:").Append(attri_level);
            b.Append(", speed:").Append(speed);
            b.Append(", speed_increment:").Append(speed_increment);
            b.Append(", attack:").Append(attack);
            b.Append(", attack_increment:").Append(attack_increment);
            b.Append(", defense:").Append(defense);
            b.Append(", defense_increment:").Append(defense_increment);
            b.Append(", skill_max_level:").Append(skill_max_level);
            b.Append(", upgrade_lucci:").Append(upgrade_lucci);
            b.Append(", upgrade_gem:").Append(upgrade_gem);
            b.Append(", upgrade_treasure_idx:").Append(upgrade_treasure_idx);
            b.Append(", upgrade_success_probability:").Append(upgrade_success_probability);
            b.Append(", attri_point_group:").Append(attri_point_group);
            b.Append(", attri_desc:").Append(attri_desc);
            b.Append(", sale_lucci:").Append(sale_lucci);
            b.Append(", is_use:").Append(is_use);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Builds one element named by name, with all 29 fields as attributes in field order. cont
        /// is never appended to, so the length check always takes the self-closing branch and the
        /// element has no body.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" idx=\"").Append(idx).Append("\"");
            att.Append(" serial_id=\"").Append(serial_id).Append("\"");
            att.Append(" item_type=\"").Append(item_type).Append("\"");
            att.Append(" item_name=\"").Append(item_name).Append("\"");
            att.Append(" item_desc=\"").Append(item_desc).Append("\"");
            att.Append(" asset=\"").Append(asset).Append("\"");
            att.Append(" model=\"").Append(model).Append("\"");
            att.Append(" attri_type=\"").Append(attri_type).Append("\"");
            att.Append(" attri_value=\"").Append(attri_value).Append("\"");
            att.Append(" max_level=\"").Append(max_level).Append("\"");
            att.Append(" strengthen_value=\"").Append(strengthen_value).Append("\"");
            att.Append(" level_model=\"").Append(level_model).Append("\"");
            att.Append(" skill_idxs=\"").Append(skill_idxs).Append("\"");
            att.Append(" attri_level=\"").Append(attri_level).Append("\"");
            att.Append(" speed=\"").Append(speed).Append("\"");
            att.Append(" speed_increment=\"").Append(speed_increment).Append("\"");
            att.Append(" attack=\"").Append(attack).Append("\"");
            att.Append(" attack_increment=\"").Append(attack_increment).Append("\"");
            att.Append(" defense=\"").Append(defense).Append("\"");
            att.Append(" defense_increment=\"").Append(defense_increment).Append("\"");
            att.Append(" skill_max_level=\"").Append(skill_max_level).Append("\"");
            att.Append(" upgrade_lucci=\"").Append(upgrade_lucci).Append("\"");
            att.Append(" upgrade_gem=\"").Append(upgrade_gem).Append("\"");
            att.Append(" upgrade_treasure_idx=\"").Append(upgrade_treasure_idx).Append("\"");
            att.Append(" upgrade_success_probability=\"").Append(upgrade_success_probability).Append("\"");
            att.Append(" attri_point_group=\"").Append(attri_point_group).Append("\"");
            att.Append(" attri_desc=\"").Append(attri_desc).Append("\"");
            att.Append(" sale_lucci=\"").Append(sale_lucci).Append("\"");
            att.Append(" is_use=\"").Append(is_use).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
