#pragma warning disable 1591
#region Designer generated code
namespace Protocol 
{
	/// <summary>pvectrl配置文件记录单元</summary>
	public sealed class t_conf_pve_ai : RushPacket
	{
		/// <summary>对应A.I的唯一id</summary>
		private int key = -1;
		
		/// <summary>ai无道具等待时间</summary>
		private int item_smart_level = -1;
		
		/// <summary>道具倾向</summary>
		private sbyte item_probability = -1;
		
		/// <summary>aikart配件</summary>
		private int body_item_id = -1;
		
		/// <summary>aikart等级</summary>
		private sbyte kart_level = -1;
		
		/// <summary>aisystem1等级</summary>
		private int system1_level = -1;
		
		/// <summary>aisystem2等级</summary>
		private int system2_level = -1;
		
		/// <summary>AI角色</summary>
		private int character_item_id = -1;
		
		/// <summary>AI取名</summary>
		private string display_name = string.Empty;
		
		/// <summary>最大速度</summary>
		private int speed_max = -1;
		
		/// <summary>加速时长</summary>
		private float boost_change = 0f;
		
		/// <summary>角色技能</summary>
		private string skill_id = string.Empty;
		
		/// <summary>移动时有多大几率加速</summary>
		private float speed_up = 0f;
		
		/// <summary>转向能力</summary>
		private int steer_ability = -1;
		
		/// <summary>防御属性</summary>
		private float defence = 0f;
		
		/// <summary>是否会走赛道中间</summary>
		private sbyte track_center = -1;
		
		/// <summary>获取道具的时间间隔</summary>
		private int item_get_interv = -1;
		
		/// <summary>道具请求倾向对应打到AK的道具</summary>
		private sbyte item_get = -1;
		
		/// <summary>前方道具权重</summary>
		private string item_beyond = string.Empty;
		
		/// <summary>后方道具权重</summary>
		private string item_behind = string.Empty;
		
		/// <summary>前方必杀道具权重</summary>
		private string rage_beyond = string.Empty;
		
		/// <summary>后方必杀道具权重</summary>
		private string rage_behind = string.Empty;
		
		/// <summary>AI的大小</summary>
		private int view_scale = -1;
		
		/// <summary>起点时间比赛开始的时间</summary>
		private int head_start = -1;
		
		/// <summary>随机偏差</summary>
		private int auto_speed_offeset = -1;
		
		/// <summary>AI血量</summary>
		private int health = -1;
		
		/// <summary>必杀激怒当前剩余能量百分数</summary>
		private int rage_trigger_percent = -1;
		
		/// <summary>对boss的生物半径内敌人的更多不屈的意志</summary>
		private int boss_attack_range = -1;
		
		/// <summary>进入boss示警敌对的意志</summary>
		private int boss_waring_range = -1;
		
		/// <summary>等待攻击时间意志</summary>
		private int boss_waiting_range = -1;
		
		/// <summary>被击中是否掉落金币</summary>
		private sbyte drop_gold_on_hitted = -1;
		
		/// <summary>道具命中掉落金币-总金币数</summary>
		private int drop_gold_total = -1;
		
		/// <summary>道具命中掉落金币的概率</summary>
		private float drop_gold_brick_prob = 0f;
		
		/// <summary>construct</summary>
		public t_conf_pve_ai()
		{
		}
		
		/// <summary>使用另一个同样类型的对象重新初始化自己</summary>
		public t_conf_pve_ai Copy(t_conf_pve_ai from)
		{
			// Returns without touching any field when the source is null or is this same instance,
			// so Copy(null) leaves the record as it was and still returns it for chaining.
			if (this != from && from != null)
			{
				// All 33 fields are assigned one by one in declaration order. A field added to the
				// class but not to this list would keep its old value after a copy.
				this.key = from.key; 
				this.item_smart_level = from.item_smart_level; 
				this.item_probability = from.item_probability; 
				this.body_item_id = from.body_item_id; 
				this.kart_level = from.kart_level; 
				this.system1_level = from.system1_level; 
				this.system2_level = from.system2_level; 
				this.character_item_id = from.character_item_id; 
				// The six string fields are reference assignments. .NET strings are immutable, so
				// a later Set on either record replaces only that record's reference and never
				// changes the other record's text.
				this.display_name = from.display_name; 
				this.speed_max = from.speed_max; 
				this.boost_change = from.boost_change; 
				this.skill_id = from.skill_id; 
				this.speed_up = from.speed_up; 
				this.steer_ability = from.steer_ability; 
				this.defence = from.defence; 
				this.track_center = from.track_center; 
				this.item_get_interv = from.item_get_interv; 
				this.item_get = from.item_get; 
				this.item_beyond = from.item_beyond; 
				this.item_behind = from.item_behind; 
				this.rage_beyond = from.rage_beyond; 
				this.rage_behind = from.rage_behind; 
				this.view_scale = from.view_scale; 
				this.head_start = from.head_start; 
				this.auto_speed_offeset = from.auto_speed_offeset; 
				this.health = from.health; 
				this.rage_trigger_percent = from.rage_trigger_percent; 
				this.boss_attack_range = from.boss_attack_range; 
				this.boss_waring_range = from.boss_waring_range; 
				this.boss_waiting_range = from.boss_waiting_range; 
				this.drop_gold_on_hitted = from.drop_gold_on_hitted; 
				this.drop_gold_total = from.drop_gold_total; 
				this.drop_gold_brick_prob = from.drop_gold_brick_prob; 
			}
			// Returns this rather than a new object, so the call reinitializes the receiver in
			// place and can be chained, e.g. new t_conf_pve_ai().Copy(src).SetKey(7).
			return this;
		}
		
		/// <summary>对应A.I的唯一id</summary>
		[global::Invar.InvarRule("int32", "0")]
		public int GetKey() { return this.key; }
		
		/// <summary>对应A.I的唯一id</summary>
		[global::Invar.InvarRule("int32", "0")]
		public t_conf_pve_ai SetKey(int value) { this.key = value; return this; }
		
		/// <summary>ai无道具等待时间</summary>
		[global::Invar.InvarRule("int32", "1")]
		public int GetItem_smart_level() { return this.item_smart_level; }
		
		/// <summary>ai无道具等待时间</summary>
		[global::Invar.InvarRule("int32", "1")]
		public t_conf_pve_ai SetItem_smart_level(int value) { this.item_smart_level = value; return this; }
		
		/// <summary>道具倾向</summary>
		[global::Invar.InvarRule("int8", "2")]
		public sbyte GetItem_probability() { return this.item_probability; }
		
		/// <summary>道具倾向</summary>
		[global::Invar.InvarRule("int8", "2")]
		public t_conf_pve_ai SetItem_probability(sbyte value) { this.item_probability = value; return this; }
		
		/// <summary>aikart配件</summary>
		[global::Invar.InvarRule("int32", "3")]
		public int GetBody_item_id() { return this.body_item_id; }
		
		/// <summary>aikart配件</summary>
		[global::Invar.InvarRule("int32", "3")]
		public t_conf_pve_ai SetBody_item_id(int value) { this.body_item_id = value; return this; }
		
		/// <summary>aikart等级</summary>
		[global::Invar.InvarRule("int8", "4")]
		public sbyte GetKart_level() { return this.kart_level; }
		
		/// <summary>aikart等级</summary>
		[global::Invar.InvarRule("int8", "4")]
		public t_conf_pve_ai SetKart_level(sbyte value) { this.kart_level = value; return this; }
		
		/// <summary>aisystem1等级</summary>
		[global::Invar.InvarRule("int32", "5")]
		public int GetSystem1_level() { return this.system1_level; }
		
		/// <summary>aisystem1等级</summary>
		[global::Invar.InvarRule("int32", "5")]
		public t_conf_pve_ai SetSystem1_level(int value) { this.system1_level = value; return this; }
		
		/// <summary>aisystem2等级</summary>
		[global::Invar.InvarRule("int32", "6")]
		public int GetSystem2_level() { return this.system2_level; }
		
		/// <summary>aisystem2等级</summary>
		[global::Invar.InvarRule("int32", "6")]
		public t_conf_pve_ai SetSystem2_level(int value) { this.system2_level = value; return this; }
		
		/// <summary>AI角色</summary>
		[global::Invar.InvarRule("int32", "7")]
		public int GetCharacter_item_id() { return this.character_item_id; }
		
		/// <summary>AI角色</summary>
		[global::Invar.InvarRule("int32", "7")]
		public t_conf_pve_ai SetCharacter_item_id(int value) { this.character_item_id = value; return this; }
		
		/// <summary>AI取名</summary>
		[global::Invar.InvarRule("string", "8")]
		public string GetDisplay_name() { return this.display_name; }
		
		/// <summary>AI取名</summary>
		[global::Invar.InvarRule("string", "8")]
		public t_conf_pve_ai SetDisplay_name(string value) { this.display_name = value; return this; }
		
		/// <summary>最大速度</summary>
		[global::Invar.InvarRule("int32", "9")]
		public int GetSpeed_max() { return this.speed_max; }
		
		/// <summary>最大速度</summary>
		[global::Invar.InvarRule("int32", "9")]
		public t_conf_pve_ai SetSpeed_max(int value) { this.speed_max = value; return this; }
		
		/// <summary>加速时长</summary>
		[global::Invar.InvarRule("float", "10")]
		public float GetBoost_change() { return this.boost_change; }
		
		/// <summary>加速时长</summary>
		[global::Invar.InvarRule("float", "10")]
		public t_conf_pve_ai SetBoost_change(float value) { this.boost_change = value; return this; }
		
		/// <summary>角色技能</summary>
		[global::Invar.InvarRule("string", "11")]
		public string GetSkill_id() { return this.skill_id; }
		
		/// <summary>角色技能</summary>
		[global::Invar.InvarRule("string", "11")]
		public t_conf_pve_ai SetSkill_id(string value) { this.skill_id = value; return this; }
		
		/// <summary>移动时有多大几率加速</summary>
		[global::Invar.InvarRule("float", "12")]
		public float GetSpeed_up() { return this.speed_up; }
		
		/// <summary>移动时有多大几率加速</summary>
		[global::Invar.InvarRule("float", "12")]
		public t_conf_pve_ai SetSpeed_up(float value) { this.speed_up = value; return this; }
		
		/// <summary>转向能力</summary>
		[global::Invar.InvarRule("int32", "13")]
		public int GetSteer_ability() { return this.steer_ability; }
		
		/// <summary>转向能力</summary>
		[global::Invar.InvarRule("int32", "13")]
		public t_conf_pve_ai SetSteer_ability(int value) { this.steer_ability = value; return this; }
		
		/// <summary>防御属性</summary>
		[global::Invar.InvarRule("float", "14")]
		public float GetDefence() { return this.defence; }
		
		/// <summary>防御属性</summary>
		[global::Invar.InvarRule("float", "14")]
		public t_conf_pve_ai SetDefence(float value) { this.defence = value; return this; }
		
		/// <summary>是否会走赛道中间</summary>
		[global::Invar.InvarRule("int8", "15")]
		public sbyte GetTrack_center() { return this.track_center; }
		
		/// <summary>是否会走赛道中间</summary>
		[global::Invar.InvarRule("int8", "15")]
		public t_conf_pve_ai SetTrack_center(sbyte value) { this.track_center = value; return this; }
		
		/// <summary>获取道具的时间间隔</summary>
		[global::Invar.InvarRule("int32", "16")]
		public int GetItem_get_interv() { return this.item_get_interv; }
		
		/// <summary>获取道具的时间间隔</summary>
		[global::Invar.InvarRule("int32", "16")]
		public t_conf_pve_ai SetItem_get_interv(int value) { this.item_get_interv = value; return this; }
		
		/// <summary>道具请求倾向对应打到AK的道具</summary>
		[global::Invar.InvarRule("int8", "17")]
		public sbyte GetItem_get() { return this.item_get; }
		
		/// <summary>道具请求倾向对应打到AK的道具</summary>
		[global::Invar.InvarRule("int8", "17")]
		public t_conf_pve_ai SetItem_get(sbyte value) { this.item_get = value; return this; }
		
		/// <summary>前方道具权重</summary>
		[global::Invar.InvarRule("string", "18")]
		public string GetItem_beyond() { return this.item_beyond; }
		
		/// <summary>前方道具权重</summary>
		[global::Invar.InvarRule("string", "18")]
		public t_conf_pve_ai SetItem_beyond(string value) { this.item_beyond = value; return this; }
		
		/// <summary>后方道具权重</summary>
		[global::Invar.InvarRule("string", "19")]
		public string GetItem_behind() { return this.item_behind; }
		
		/// <summary>后方道具权重</summary>
		[global::Invar.InvarRule("string", "19")]
		public t_conf_pve_ai SetItem_behind(string value) { this.item_behind = value; return this; }
		
		/// <summary>前方必杀道具权重</summary>
		[global::Invar.InvarRule("string", "20")]
		public string GetRage_beyond() { return this.rage_beyond; }
		
		/// <summary>前方必杀道具权重</summary>
		[global::Invar.InvarRule("string", "20")]
		public t_conf_pve_ai SetRage_beyond(string value) { this.rage_beyond = value; return this; }
		
		/// <summary>后方必杀道具权重</summary>
		[global::Invar.InvarRule("string", "21")]
		public string GetRage_behind() { return this.rage_behind; }
		
		/// <summary>后方必杀道具权重</summary>
		[global::Invar.InvarRule("string", "21")]
		public t_conf_pve_ai SetRage_behind(string value) { this.rage_behind = value; return this; }
		
		/// <summary>AI的大小</summary>
		[global::Invar.InvarRule("int32", "22")]
		public int GetView_scale() { return this.view_scale; }
		
		/// <summary>AI的大小</summary>
		[global::Invar.InvarRule("int32", "22")]
		public t_conf_pve_ai SetView_scale(int value) { this.view_scale = value; return this; }
		
		/// <summary>起点时间比赛开始的时间</summary>
		[global::Invar.InvarRule("int32", "23")]
		public int GetHead_start() { return this.head_start; }
		
		/// <summary>起点时间比赛开始的时间</summary>
		[global::Invar.InvarRule("int32", "23")]
		public t_conf_pve_ai SetHead_start(int value) { this.head_start = value; return this; }
		
		/// <summary>随机偏差</summary>
		[global::Invar.InvarRule("int32", "24")]
		public int GetAuto_speed_offeset() { return this.auto_speed_offeset; }
		
		/// <summary>随机偏差</summary>
		[global::Invar.InvarRule("int32", "24")]
		public t_conf_pve_ai SetAuto_speed_offeset(int value) { this.auto_speed_offeset = value; return this; }
		
		/// <summary>AI血量</summary>
		[global::Invar.InvarRule("int32", "25")]
		public int GetHealth() { return this.health; }
		
		/// <summary>AI血量</summary>
		[global::Invar.InvarRule("int32", "25")]
		public t_conf_pve_ai SetHealth(int value) { this.health = value; return this; }
		
		/// <summary>必杀激怒当前剩余能量百分数</summary>
		[global::Invar.InvarRule("int32", "26")]
		public int GetRage_trigger_percent() { return this.rage_trigger_percent; }
		
		/// <summary>必杀激怒当前剩余能量百分数</summary>
		[global::Invar.InvarRule("int32", "26")]
		public t_conf_pve_ai SetRage_trigger_percent(int value) { this.rage_trigger_percent = value; return this; }
		
		/// <summary>对boss的生物半径内敌人的更多不屈的意志</summary>
		[global::Invar.InvarRule("int32", "27")]
		public int GetBoss_attack_range() { return this.boss_attack_range; }
		
		/// <summary>对boss的生物半径内敌人的更多不屈的意志</summary>
		[global::Invar.InvarRule("int32", "27")]
		public t_conf_pve_ai SetBoss_attack_range(int value) { this.boss_attack_range = value; return this; }
		
		/// <summary>进入boss示警敌对的意志</summary>
		[global::Invar.InvarRule("int32", "28")]
		public int GetBoss_waring_range() { return this.boss_waring_range; }
		
		/// <summary>进入boss示警敌对的意志</summary>
		[global::Invar.InvarRule("int32", "28")]
		public t_conf_pve_ai SetBoss_waring_range(int value) { this.boss_waring_range = value; return this; }
		
		/// <summary>等待攻击时间意志</summary>
		[global::Invar.InvarRule("int32", "29")]
		public int GetBoss_waiting_range() { return this.boss_waiting_range; }
		
		/// <summary>等待攻击时间意志</summary>
		[global::Invar.InvarRule("int32", "29")]
		public t_conf_pve_ai SetBoss_waiting_range(int value) { this.boss_waiting_range = value; return this; }
		
		/// <summary>被击中是否掉落金币</summary>
		[global::Invar.InvarRule("int8", "30")]
		public sbyte GetDrop_gold_on_hitted() { return this.drop_gold_on_hitted; }
		
		/// <summary>被击中是否掉落金币</summary>
		[global::Invar.InvarRule("int8", "30")]
		public t_conf_pve_ai SetDrop_gold_on_hitted(sbyte value) { this.drop_gold_on_hitted = value; return this; }
		
		/// <summary>道具命中掉落金币-总金币数</summary>
		[global::Invar.InvarRule("int32", "31")]
		public int GetDrop_gold_total() { return this.drop_gold_total; }
		
		/// <summary>道具命中掉落金币-总金币数</summary>
		[global::Invar.InvarRule("int32", "31")]
		public t_conf_pve_ai SetDrop_gold_total(int value) { this.drop_gold_total = value; return this; }
		
		/// <summary>道具命中掉落金币的概率</summary>
		[global::Invar.InvarRule("float", "32")]
		public float GetDrop_gold_brick_prob() { return this.drop_gold_brick_prob; }
		
		/// <summary>道具命中掉落金币的概率</summary>
		[global::Invar.InvarRule("float", "32")]
		public t_conf_pve_ai SetDrop_gold_brick_prob(float value) { this.drop_gold_brick_prob = value; return this; }
		
		/// <summary>参考格式: { Protocol.t_conf_pve_ai, key:145671, item_smart_level:0, item_probability:1, body_item_id:113005, kart_level:3, system1_level:15, system2_level:1, character_item_id:102004, display_name:"", speed_max:20, boost_change:2, skill_id:"Rage_Jason", speed_up:0.1, steer_ability:24, defence:0.1, track_center:1, item_get_interv:12, item_get:1, item_beyond:"1001,0;1002,30;1003,0", item_behind:"1001,30;1002,0;1003,0", rage_beyond:"1001,0;1002,0;1003,10", rage_behind:"1001,30;1002,20;1003,0", view_scale:200, head_start:20, auto_speed_offeset:3, health:1000, rage_trigger_percent:20, boss_attack_range:5000, boss_waring_range:2000, boss_waiting_range:15000, drop_gold_on_hitted:0, drop_gold_total:0, drop_gold_brick_prob:0 }</summary>
		public override string ToString()
		{
			// Appends the fields in the same order as the binary layout, so a dump can be compared
			// field by field against a stream trace.
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("{ ");
			// GetType() gives the runtime type, and the class is sealed, so the output always
			// starts with the namespace-qualified name Protocol.t_conf_pve_ai.
			builder.Append(GetType().ToString());
			
			builder.Append(", key:");
			// Integers and sbytes print as plain decimal, so an integer field that was never set
			// or read shows its initial -1.
			builder.Append(key.ToString());
			builder.Append(", item_smart_level:");
			builder.Append(item_smart_level.ToString());
			builder.Append(", item_probability:");
			builder.Append(item_probability.ToString());
			builder.Append(", body_item_id:");
			builder.Append(body_item_id.ToString());
			builder.Append(", kart_level:");
			builder.Append(kart_level.ToString());
			builder.Append(", system1_level:");
			builder.Append(system1_level.ToString());
			builder.Append(", system2_level:");
			builder.Append(system2_level.ToString());
			builder.Append(", character_item_id:");
			builder.Append(character_item_id.ToString());
			builder.Append(", display_name:");
			// String fields are written between double quotes exactly as stored, which keeps
			// values containing commas, such as the weight lists, from blending into the comma
			// field separators.
			builder.Append("\"" + display_name + "\"");
			builder.Append(", speed_max:");
			builder.Append(speed_max.ToString());
			builder.Append(", boost_change:");
			// float.ToString() with no arguments formats with the current culture, so on a culture
			// using a comma decimal separator the value 0.1 prints as 0,1.
			builder.Append(boost_change.ToString());
			builder.Append(", skill_id:");
			builder.Append("\"" + skill_id + "\"");
			builder.Append(", speed_up:");
			builder.Append(speed_up.ToString());
			builder.Append(", steer_ability:");
			builder.Append(steer_ability.ToString());
			builder.Append(", defence:");
			builder.Append(defence.ToString());
			builder.Append(", track_center:");
			builder.Append(track_center.ToString());
			builder.Append(", item_get_interv:");
			builder.Append(item_get_interv.ToString());
			builder.Append(", item_get:");
			builder.Append(item_get.ToString());
			builder.Append(", item_beyond:");
			builder.Append("\"" + item_beyond + "\"");
			builder.Append(", item_behind:");
			builder.Append("\"" + item_behind + "\"");
			builder.Append(", rage_beyond:");
			builder.Append("\"" + rage_beyond + "\"");
			builder.Append(", rage_behind:");
			builder.Append("\"" + rage_behind + "\"");
			builder.Append(", view_scale:");
			builder.Append(view_scale.ToString());
			builder.Append(", head_start:");
			builder.Append(head_start.ToString());
			builder.Append(", auto_speed_offeset:");
			builder.Append(auto_speed_offeset.ToString());
			builder.Append(", health:");
			builder.Append(health.ToString());
			builder.Append(", rage_trigger_percent:");
			builder.Append(rage_trigger_percent.ToString());
			builder.Append(", boss_attack_range:");
			builder.Append(boss_attack_range.ToString());
			builder.Append(", boss_waring_range:");
			builder.Append(boss_waring_range.ToString());
			builder.Append(", boss_waiting_range:");
			builder.Append(boss_waiting_range.ToString());
			builder.Append(", drop_gold_on_hitted:");
			builder.Append(drop_gold_on_hitted.ToString());
			builder.Append(", drop_gold_total:");
			builder.Append(drop_gold_total.ToString());
			builder.Append(", drop_gold_brick_prob:");
			builder.Append(drop_gold_brick_prob.ToString());
			// The space before the closing brace mirrors the "{ " that opened the dump.
			builder.Append(" }");
			return builder.ToString();
		}
		
		/// <summary>
		/// Fills every field from a BinaryReader in the exact order Write emits them. The format
		/// has no tags or field count, so the order and widths here are all that ties bytes to
		/// fields. With all six strings empty a record occupies 117 bytes: 18 int32s (72), 5 sbytes
		/// (5), 4 floats (16) and 6 four-byte length prefixes (24).
		/// </summary>
		public override RushPacket Read(System.IO.BinaryReader from_)
		{
			// BinaryReader reads little-endian. Each ReadInt32 consumes 4 bytes and throws
			// EndOfStreamException if fewer remain, leaving the fields read so far already
			// overwritten.
			key = from_.ReadInt32();  // 1
			item_smart_level = from_.ReadInt32();  // 2
			// ReadSByte consumes a single byte, so this and the other sbyte fields hold values
			// from -128 to 127.
			item_probability = from_.ReadSByte();  // 3
			body_item_id = from_.ReadInt32();  // 4
			// kart_level sits between two int32s with no padding. Reading it as an int32 would
			// shift every later field by 3 bytes.
			kart_level = from_.ReadSByte();  // 5
			system1_level = from_.ReadInt32();  // 6
			system2_level = from_.ReadInt32();  // 7
			character_item_id = from_.ReadInt32();  // 8
			// Strings are a 4-byte byte count followed by that many UTF-8 bytes; for skill_id
			// "Rage_Jason" the prefix is 10 and 14 bytes are consumed in total. ReadBytes returns
			// a shorter array instead of throwing if the stream ends early, and a negative prefix
			// makes it throw ArgumentOutOfRangeException.
			display_name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 9
			speed_max = from_.ReadInt32();  // 10
			// ReadSingle takes 4 bytes as an IEEE 754 single-precision value.
			boost_change = from_.ReadSingle();  // 11
			skill_id = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 12
			speed_up = from_.ReadSingle();  // 13
			steer_ability = from_.ReadInt32();  // 14
			defence = from_.ReadSingle();  // 15
			// Fields sit back to back. With display_name empty and skill_id "Rage_Jason",
			// track_center is the byte at offset 64: 26 bytes before display_name, 4+0 for it, 8
			// for speed_max and boost_change, 4+10 for skill_id, and 12 for the next three 4-byte
			// fields.
			track_center = from_.ReadSByte();  // 16
			item_get_interv = from_.ReadInt32();  // 17
			item_get = from_.ReadSByte();  // 18
			// The four weight lists are kept as raw text here; nothing in this record splits a
			// value like "1001,0;1002,30;1003,0" into pairs.
			item_beyond = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 19
			item_behind = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 20
			rage_beyond = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 21
			// rage_behind ends the run of strings. After it the stream switches back to eight
			// int32 fields read without any prefix.
			rage_behind = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 22
			view_scale = from_.ReadInt32();  // 23
			head_start = from_.ReadInt32();  // 24
			auto_speed_offeset = from_.ReadInt32();  // 25
			// health and the boss values are plain int32s with no range check on read, so any
			// 32-bit value, including -1, is accepted.
			health = from_.ReadInt32();  // 26
			rage_trigger_percent = from_.ReadInt32();  // 27
			boss_attack_range = from_.ReadInt32();  // 28
			boss_waring_range = from_.ReadInt32();  // 29
			boss_waiting_range = from_.ReadInt32();  // 30
			drop_gold_on_hitted = from_.ReadSByte();  // 31
			drop_gold_total = from_.ReadInt32();  // 32
			// For the reference record in the summaries, the strings add 0+10+21+21+21+22 = 95
			// bytes to the fixed 117, giving 212 bytes in all.
			drop_gold_brick_prob = from_.ReadSingle();  // 33
			// Returns this typed as RushPacket, so a caller that needs the Get methods casts the
			// result back to t_conf_pve_ai.
			return this;
		}
		
		/// <summary>
		/// Reads the same 33 fields in the same order and types as the BinaryReader overload, so
		/// the two must be edited together. Unlike that overload, it reports the filled record to
		/// the log afterwards.
		/// </summary>
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			key = from_.ReadInt32();  // 1
			item_smart_level = from_.ReadInt32();  // 2
			item_probability = from_.ReadSByte();  // 3
			body_item_id = from_.ReadInt32();  // 4
			kart_level = from_.ReadSByte();  // 5
			system1_level = from_.ReadInt32();  // 6
			system2_level = from_.ReadInt32();  // 7
			character_item_id = from_.ReadInt32();  // 8
			// Uses the same length-prefixed UTF-8 layout as the other Read. The count comes from
			// this reader's ReadInt32 before ReadBytes is called.
			display_name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 9
			speed_max = from_.ReadInt32();  // 10
			boost_change = from_.ReadSingle();  // 11
			skill_id = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 12
			speed_up = from_.ReadSingle();  // 13
			steer_ability = from_.ReadInt32();  // 14
			defence = from_.ReadSingle();  // 15
			track_center = from_.ReadSByte();  // 16
			item_get_interv = from_.ReadInt32();  // 17
			// The sbyte fields must occupy the same width here as the matching writer gives them,
			// because every later field is located only by position.
			item_get = from_.ReadSByte();  // 18
			item_beyond = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 19
			item_behind = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 20
			rage_beyond = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 21
			rage_behind = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));  // 22
			view_scale = from_.ReadInt32();  // 23
			head_start = from_.ReadInt32();  // 24
			auto_speed_offeset = from_.ReadInt32();  // 25
			health = from_.ReadInt32();  // 26
			rage_trigger_percent = from_.ReadInt32();  // 27
			boss_attack_range = from_.ReadInt32();  // 28
			boss_waring_range = from_.ReadInt32();  // 29
			boss_waiting_range = from_.ReadInt32();  // 30
			drop_gold_on_hitted = from_.ReadSByte();  // 31
			drop_gold_total = from_.ReadInt32();  // 32
			drop_gold_brick_prob = from_.ReadSingle();  // 33
			// Runs only after the last field is read, so the log receives a complete record. If
			// any read throws first, nothing is logged.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}
		
		/// <summary>
		/// Emits the fields in the order both Read overloads expect. Each string is first encoded
		/// to UTF-8, and the byte length, not the character count, is written as the prefix: a name
		/// of two CJK characters is written as 6 followed by 6 bytes. A null string set through a
		/// setter makes Encoding.GetBytes throw ArgumentNullException after the earlier fields have
		/// already reached the stream.
		/// </summary>
		public override RushPacket Write(System.IO.BinaryWriter dest)
		{
			// BinaryWriter.Write picks its overload from the field's static type, so int fields
			// write 4 bytes and sbyte fields 1. Changing a field's type changes its width and must
			// be matched in both Read overloads.
			dest.Write(key);  // 1
			dest.Write(item_smart_level);  // 2
			// item_probability is sbyte, so Write(sbyte) emits one byte, matching ReadSByte.
			dest.Write(item_probability);  // 3
			dest.Write(body_item_id);  // 4
			dest.Write(kart_level);  // 5
			dest.Write(system1_level);  // 6
			dest.Write(system2_level);  // 7
			dest.Write(character_item_id);  // 8
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(display_name); dest.Write(tmp.Length); dest.Write(tmp);}  // 9
			dest.Write(speed_max);  // 10
			// Floats go out as 4-byte single-precision values for ReadSingle.
			dest.Write(boost_change);  // 11
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(skill_id); dest.Write(tmp.Length); dest.Write(tmp);}  // 12
			dest.Write(speed_up);  // 13
			dest.Write(steer_ability);  // 14
			dest.Write(defence);  // 15
			// track_center is sbyte, so it takes one byte. Widening it would need the same change
			// in both Read overloads and both Write overloads.
			dest.Write(track_center);  // 16
			dest.Write(item_get_interv);  // 17
			dest.Write(item_get);  // 18
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(item_beyond); dest.Write(tmp.Length); dest.Write(tmp);}  // 19
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(item_behind); dest.Write(tmp.Length); dest.Write(tmp);}  // 20
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(rage_beyond); dest.Write(tmp.Length); dest.Write(tmp);}  // 21
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(rage_behind); dest.Write(tmp.Length); dest.Write(tmp);}  // 22
			dest.Write(view_scale);  // 23
			dest.Write(head_start);  // 24
			dest.Write(auto_speed_offeset);  // 25
			dest.Write(health);  // 26
			dest.Write(rage_trigger_percent);  // 27
			dest.Write(boss_attack_range);  // 28
			dest.Write(boss_waring_range);  // 29
			dest.Write(boss_waiting_range);  // 30
			// drop_gold_on_hitted is the fifth and last sbyte, written as one byte between two
			// int32 fields.
			dest.Write(drop_gold_on_hitted);  // 31
			dest.Write(drop_gold_total);  // 32
			// No terminator or checksum follows the last field, so a reader knows the record has
			// ended only by having read all 33 values.
			dest.Write(drop_gold_brick_prob);  // 33
			// Returns this as RushPacket so the caller can chain further calls.
			return this;
		}
		
		/// <summary>
		/// Mirrors the BinaryWriter overload field for field for SelriRex.DataStreamWriter, and
		/// also passes the record to the log once all fields are written.
		/// </summary>
		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			// The byte width of each call depends on this writer's Write overloads. The
			// DataStreamReader Read overload expects the same sequence of types.
			dest.Write(key);  // 1
			dest.Write(item_smart_level);  // 2
			dest.Write(item_probability);  // 3
			dest.Write(body_item_id);  // 4
			dest.Write(kart_level);  // 5
			dest.Write(system1_level);  // 6
			dest.Write(system2_level);  // 7
			dest.Write(character_item_id);  // 8
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(display_name); dest.Write(tmp.Length); dest.Write(tmp);}  // 9
			// speed_max follows the display_name bytes directly, so its position in the stream
			// depends on that string's encoded length.
			dest.Write(speed_max);  // 10
			dest.Write(boost_change);  // 11
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(skill_id); dest.Write(tmp.Length); dest.Write(tmp);}  // 12
			dest.Write(speed_up);  // 13
			dest.Write(steer_ability);  // 14
			dest.Write(defence);  // 15
			dest.Write(track_center);  // 16
			dest.Write(item_get_interv);  // 17
			dest.Write(item_get);  // 18
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(item_beyond); dest.Write(tmp.Length); dest.Write(tmp);}  // 19
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(item_behind); dest.Write(tmp.Length); dest.Write(tmp);}  // 20
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(rage_beyond); dest.Write(tmp.Length); dest.Write(tmp);}  // 21
			{byte[] tmp = System.Text.Encoding.UTF8.GetBytes(rage_behind); dest.Write(tmp.Length); dest.Write(tmp);}  // 22
			dest.Write(view_scale);  // 23
			dest.Write(head_start);  // 24
			dest.Write(auto_speed_offeset);  // 25
			dest.Write(health);  // 26
			dest.Write(rage_trigger_percent);  // 27
			dest.Write(boss_attack_range);  // 28
			dest.Write(boss_waring_range);  // 29
			dest.Write(boss_waiting_range);  // 30
			dest.Write(drop_gold_on_hitted);  // 31
			dest.Write(drop_gold_total);  // 32
			dest.Write(drop_gold_brick_prob);  // 33

			// Logged after the last field, so a throw from an earlier write, such as a null
			// string, skips the log entry.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
		
		/// <summary>reuse</summary>
		public t_conf_pve_ai Reuse()
		{
			// Restores every field to the value its initializer gives: -1 for integer and sbyte
			// fields, 0f for floats and string.Empty for strings. These must stay in step with the
			// field declarations, or a reused instance would differ from a new one.
			key = -1;
			item_smart_level = -1;
			item_probability = -1;
			body_item_id = -1;
			kart_level = -1;
			system1_level = -1;
			system2_level = -1;
			character_item_id = -1;
			// Strings go back to string.Empty rather than null, so Write can encode them without a
			// Set call first.
			display_name = string.Empty;
			speed_max = -1;
			// Float fields reset to 0f, not -1, matching their initializers.
			boost_change = 0f;
			skill_id = string.Empty;
			speed_up = 0f;
			steer_ability = -1;
			defence = 0f;
			track_center = -1;
			item_get_interv = -1;
			item_get = -1;
			item_beyond = string.Empty;
			item_behind = string.Empty;
			rage_beyond = string.Empty;
			rage_behind = string.Empty;
			// The int block resets to -1 as well, which is also the value an unset field reads
			// back as after a Write and Read round trip.
			view_scale = -1;
			head_start = -1;
			auto_speed_offeset = -1;
			health = -1;
			rage_trigger_percent = -1;
			boss_attack_range = -1;
			boss_waring_range = -1;
			boss_waiting_range = -1;
			// drop_gold_on_hitted is sbyte, so this -1 becomes the single byte 0xFF when written
			// by BinaryWriter.
			drop_gold_on_hitted = -1;
			drop_gold_total = -1;
			drop_gold_brick_prob = 0f;
			// Returns this so a pooled instance can be cleared and refilled in one chain, e.g.
			// rec.Reuse().SetKey(1).
			return this;
		}
		
		/// <summary>参考格式: &lt;t_conf_pve_ai key="145671" item_smart_level="0" item_probability="1" body_item_id="113005" kart_level="3" system1_level="15" system2_level="1" character_item_id="102004" display_name="" speed_max="20" boost_change="2" skill_id="Rage_Jason" speed_up="0.1" steer_ability="24" defence="0.1" track_center="1" item_get_interv="12" item_get="1" item_beyond="1001,0;1002,30;1003,0" item_behind="1001,30;1002,0;1003,0" rage_beyond="1001,0;1002,0;1003,10" rage_behind="1001,30;1002,20;1003,0" view_scale="200" head_start="20" auto_speed_offeset="3" health="1000" rage_trigger_percent="20" boss_attack_range="5000" boss_waring_range="2000" boss_waiting_range="15000" drop_gold_on_hitted="0" drop_gold_total="0" drop_gold_brick_prob="0"/&gt;</summary>
		public string ToStringXml(string name)
		{
			// Renders the record as one XML element whose attributes are the 33 fields in binary
			// order. meta collects the attribute text and children the element content.
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			System.Text.StringBuilder meta = new System.Text.StringBuilder();
			System.Text.StringBuilder children = new System.Text.StringBuilder();
			
			// Each attribute is a leading space, the name, =", the value and a closing quote, so
			// consecutive appends yield key="145671" item_smart_level="0" and so on.
			meta.Append(" key=\"");
			meta.Append(key.ToString());
			meta.Append("\"");
			meta.Append(" item_smart_level=\"");
			meta.Append(item_smart_level.ToString());
			meta.Append("\"");
			meta.Append(" item_probability=\"");
			meta.Append(item_probability.ToString());
			meta.Append("\"");
			meta.Append(" body_item_id=\"");
			meta.Append(body_item_id.ToString());
			meta.Append("\"");
			meta.Append(" kart_level=\"");
			meta.Append(kart_level.ToString());
			meta.Append("\"");
			meta.Append(" system1_level=\"");
			meta.Append(system1_level.ToString());
			meta.Append("\"");
			meta.Append(" system2_level=\"");
			meta.Append(system2_level.ToString());
			meta.Append("\"");
			meta.Append(" character_item_id=\"");
			meta.Append(character_item_id.ToString());
			meta.Append("\"");
			meta.Append(" display_name=\"");
			// String values are appended directly, while numeric ones go through ToString. Floats
			// use the current culture here too.
			meta.Append(display_name);
			meta.Append("\"");
			meta.Append(" speed_max=\"");
			meta.Append(speed_max.ToString());
			meta.Append("\"");
			meta.Append(" boost_change=\"");
			meta.Append(boost_change.ToString());
			meta.Append("\"");
			meta.Append(" skill_id=\"");
			meta.Append(skill_id);
			meta.Append("\"");
			meta.Append(" speed_up=\"");
			meta.Append(speed_up.ToString());
			meta.Append("\"");
			meta.Append(" steer_ability=\"");
			meta.Append(steer_ability.ToString());
			meta.Append("\"");
			meta.Append(" defence=\"");
			meta.Append(defence.ToString());
			meta.Append("\"");
			meta.Append(" track_center=\"");
			meta.Append(track_center.ToString());
			meta.Append("\"");
			meta.Append(" item_get_interv=\"");
			meta.Append(item_get_interv.ToString());
			meta.Append("\"");
			meta.Append(" item_get=\"");
			meta.Append(item_get.ToString());
			meta.Append("\"");
			meta.Append(" item_beyond=\"");
			meta.Append(item_beyond);
			meta.Append("\"");
			meta.Append(" item_behind=\"");
			meta.Append(item_behind);
			meta.Append("\"");
			meta.Append(" rage_beyond=\"");
			meta.Append(rage_beyond);
			meta.Append("\"");
			meta.Append(" rage_behind=\"");
			meta.Append(rage_behind);
			meta.Append("\"");
			meta.Append(" view_scale=\"");
			meta.Append(view_scale.ToString());
			meta.Append("\"");
			meta.Append(" head_start=\"");
			meta.Append(head_start.ToString());
			meta.Append("\"");
			meta.Append(" auto_speed_offeset=\"");
			meta.Append(auto_speed_offeset.ToString());
			meta.Append("\"");
			meta.Append(" health=\"");
			meta.Append(health.ToString());
			meta.Append("\"");
			meta.Append(" rage_trigger_percent=\"");
			meta.Append(rage_trigger_percent.ToString());
			meta.Append("\"");
			meta.Append(" boss_attack_range=\"");
			meta.Append(boss_attack_range.ToString());
			meta.Append("\"");
			meta.Append(" boss_waring_range=\"");
			meta.Append(boss_waring_range.ToString());
			meta.Append("\"");
			meta.Append(" boss_waiting_range=\"");
			meta.Append(boss_waiting_range.ToString());
			meta.Append("\"");
			meta.Append(" drop_gold_on_hitted=\"");
			meta.Append(drop_gold_on_hitted.ToString());
			meta.Append("\"");
			meta.Append(" drop_gold_total=\"");
			meta.Append(drop_gold_total.ToString());
			meta.Append("\"");
			meta.Append(" drop_gold_brick_prob=\"");
			meta.Append(drop_gold_brick_prob.ToString());
			meta.Append("\"");
			
			// The tag name comes from the caller, not from the type, so ToStringXml("ai") produces
			// an element starting <ai key="...".
			builder.Append("<");
			builder.Append(name);
			// meta already starts each attribute with a space, so it follows the name directly
			// with no separator.
			builder.Append(meta);
			if(children.Length == 0)
				builder.Append("/>");
			else
			{
				builder.Append(">");
				builder.Append(children);
				builder.Append("</");
				builder.Append(name);
				builder.Append(">");
			}
			
			return builder.ToString();
		}
	}
}
#endregion
#pragma warning restore 1591
