/*
 * Holds one record of 42 fields and moves it between memory and a binary stream. Both Read
 * overloads fill every field in one fixed sequence, and Write emits that same sequence, so a
 * record written by Write reads back field for field through Read(BinaryReader). Any change to the
 * field list must be made at the same position in both Read overloads, Write, Copy, Reuse,
 * ToString and ToStringXml. Each string travels as a 4-byte count of UTF-8 bytes followed by those
 * bytes. Getters and chained setters expose each field, Copy and Reuse overwrite an instance in
 * place, and the two string methods render it as text or markup.
 */
using System.IO;
using System.Text;
using SelriRex;


namespace Protocol {
/// <summary>
/// A flat data record whose fields are fixed-size numbers or UTF-8 strings. It overrides
/// RushPacket's Read and Write so it can be decoded from a BinaryReader or a DataStreamReader and
/// encoded to a BinaryWriter. No member here checks ranges or relations between fields.
/// </summary>
public sealed class t_conf_pve_point : RushPacket {
	/// <summary>
	/// Fields start at the same values Reuse restores: -1 for int and long fields, string.Empty for
	/// strings, and 0 for byte fields, since a byte cannot hold -1. A fresh or reused record
	/// therefore encodes to 175 bytes (see Write).
	/// </summary>
	private int idx = -1;
	private int pve_idx = -1;
	private string pve_point_name = string.Empty;
	private string pve_point_icon = string.Empty;
	/// <summary>
	/// prev_idx and next_idx are strings, unlike the int32 idx and pve_idx, so they are
	/// length-prefixed on the wire like the other text fields.
	/// </summary>
	private string prev_idx = string.Empty;
	private string next_idx = string.Empty;
	/// <summary>
	/// level_num and order_num hold 0 to 255 and reset to 0.
	/// </summary>
	private byte level_num;
	private byte order_num;
	private int track_idx = -1;
	private int limit_time = -1;
	private string ai_idx = string.Empty;
	private string ai = string.Empty;
	/// <summary>
	/// Three parallel slots, each a 64-bit id followed by a 32-bit star level. The wire order
	/// interleaves them as id, level, id, level, id, level.
	/// </summary>
	private long ai1_id = -1L;
	private int ai1_star_level = -1;
	private long ai2_id = -1L;
	private int ai2_star_level = -1;
	private long ai3_id = -1L;
	private int ai3_star_level = -1;
	/// <summary>
	/// The three condition groups share one five-field layout: a type byte, a symbol string, an
	/// int32 value, then desc and progress strings. Read, Write, Copy and Reuse each handle them
	/// group by group in that order.
	/// </summary>
	private byte conditions_1_type;
	private string conditions_1_symbol = string.Empty;
	private int conditions_1_value = -1;
	private string conditions_1_desc = string.Empty;
	private string conditions_1_progress = string.Empty;
	private byte conditions_2_type;
	private string conditions_2_symbol = string.Empty;
	private int conditions_2_value = -1;
	private string conditions_2_desc = string.Empty;
	private string conditions_2_progress = string.Empty;
	private byte conditions_3_type;
	private string conditions_3_symbol = string.Empty;
	private int conditions_3_value = -1;
	private string conditions_3_desc = string.Empty;
	private string conditions_3_progress = string.Empty;
	private byte sweep_count;
	private string pve_point_desc = string.Empty;
	/// <summary>
	/// The four 64-bit treasure_icon values sit back to back on the wire, 32 bytes in total.
	/// </summary>
	private long treasure_icon1 = -1L;
	private long treasure_icon2 = -1L;
	private long treasure_icon3 = -1L;
	private long treasure_icon4 = -1L;
	private int clear_count = -1;
	private int oil_cost = -1;
	/// <summary>
	/// match_type is the last field in every sequence. It is a byte, so its reset value is 0.
	/// </summary>
	private byte match_type;

	// use this for copy constructor
	public t_conf_pve_point() {}

	// copy
	public t_conf_pve_point Copy(t_conf_pve_point from) {
		// Copying onto itself or from null does nothing and returns this unchanged. Otherwise
		// every field is assigned from the source. String fields end up referring to the same
		// string objects, which is harmless because .NET strings cannot change in place. Returning
		// this allows new t_conf_pve_point().Copy(other).
		if (this == from || from == null) return this;
		this.idx = from.idx;
		this.pve_idx = from.pve_idx;
		this.pve_point_name = from.pve_point_name;
		this.pve_point_icon = from.pve_point_icon;
		this.prev_idx = from.prev_idx;
		this.next_idx = from.next_idx;
		this.level_num = from.level_num;
		this.order_num = from.order_num;
		this.track_idx = from.track_idx;
		this.limit_time = from.limit_time;
		this.ai_idx = from.ai_idx;
		this.ai = from.ai;
		this.ai1_id = from.ai1_id;
		this.ai1_star_level = from.ai1_star_level;
		this.ai2_id = from.ai2_id;
		this.ai2_star_level = from.ai2_star_level;
		this.ai3_id = from.ai3_id;
		this.ai3_star_level = from.ai3_star_level;
		this.conditions_1_type = from.conditions_1_type;
		this.conditions_1_symbol = from.conditions_1_symbol;
		this.conditions_1_value = from.conditions_1_value;
		this.conditions_1_desc = from.conditions_1_desc;
		this.conditions_1_progress = from.conditions_1_progress;
		this.conditions_2_type = from.conditions_2_type;
		this.conditions_2_symbol = from.conditions_2_symbol;
		this.conditions_2_value = from.conditions_2_value;
		this.conditions_2_desc = from.conditions_2_desc;
		this.conditions_2_progress = from.conditions_2_progress;
		this.conditions_3_type = from.conditions_3_type;
		this.conditions_3_symbol = from.conditions_3_symbol;
		this.conditions_3_value = from.conditions_3_value;
		this.conditions_3_desc = from.conditions_3_desc;
		this.conditions_3_progress = from.conditions_3_progress;
		this.sweep_count = from.sweep_count;
		this.pve_point_desc = from.pve_point_desc;
		this.treasure_icon1 = from.treasure_icon1;
		this.treasure_icon2 = from.treasure_icon2;
		this.treasure_icon3 = from.treasure_icon3;
		this.treasure_icon4 = from.treasure_icon4;
		this.clear_count = from.clear_count;
		this.oil_cost = from.oil_cost;
		this.match_type = from.match_type;
		return this;
	}

	// Get methods

	[Invar.InvarRule("string", "11")]
	public string GetAi() {
		return ai;
	}

	/// <summary>
	/// Each accessor carries an InvarRule pair. The first string names the wire type that matches
	/// the call Read uses: string for length-prefixed UTF-8, int32, int64 or uint8. The second
	/// equals the field's zero-based position in the Read/Write sequence; for example, ai_idx is
	/// the eleventh field read, so it is position 10. Accessors are listed by name rather than by
	/// position, so their order here says nothing about wire order.
	/// </summary>
	[Invar.InvarRule("string", "10")]
	public string GetAi_idx() {
		return ai_idx;
	}

	[Invar.InvarRule("int64", "12")]
	public long GetAi1_id() {
		return ai1_id;
	}

	[Invar.InvarRule("int32", "13")]
	public int GetAi1_star_level() {
		return ai1_star_level;
	}

	[Invar.InvarRule("int64", "14")]
	public long GetAi2_id() {
		return ai2_id;
	}

	[Invar.InvarRule("int32", "15")]
	public int GetAi2_star_level() {
		return ai2_star_level;
	}

	[Invar.InvarRule("int64", "16")]
	public long GetAi3_id() {
		return ai3_id;
	}

	[Invar.InvarRule("int32", "17")]
	public int GetAi3_star_level() {
		return ai3_star_level;
	}

	/// <summary>
	/// clear_count is position 39, near the end of the wire sequence, even though it appears early
	/// among the getters.
	/// </summary>
	[Invar.InvarRule("int32", "39")]
	public int GetClear_count() {
		return clear_count;
	}

	[Invar.InvarRule("string", "21")]
	public string GetConditions_1_desc() {
		return conditions_1_desc;
	}

	[Invar.InvarRule("string", "22")]
	public string GetConditions_1_progress() {
		return conditions_1_progress;
	}

	[Invar.InvarRule("string", "19")]
	public string GetConditions_1_symbol() {
		return conditions_1_symbol;
	}

	/// <summary>
	/// uint8 fields map to C# byte, are read with ReadByte and are written as a single byte.
	/// </summary>
	[Invar.InvarRule("uint8", "18")]
	public byte GetConditions_1_type() {
		return conditions_1_type;
	}

	[Invar.InvarRule("int32", "20")]
	public int GetConditions_1_value() {
		return conditions_1_value;
	}

	[Invar.InvarRule("string", "26")]
	public string GetConditions_2_desc() {
		return conditions_2_desc;
	}

	[Invar.InvarRule("string", "27")]
	public string GetConditions_2_progress() {
		return conditions_2_progress;
	}

	[Invar.InvarRule("string", "24")]
	public string GetConditions_2_symbol() {
		return conditions_2_symbol;
	}

	[Invar.InvarRule("uint8", "23")]
	public byte GetConditions_2_type() {
		return conditions_2_type;
	}

	[Invar.InvarRule("int32", "25")]
	public int GetConditions_2_value() {
		return conditions_2_value;
	}

	[Invar.InvarRule("string", "31")]
	public string GetConditions_3_desc() {
		return conditions_3_desc;
	}

	[Invar.InvarRule("string", "32")]
	public string GetConditions_3_progress() {
		return conditions_3_progress;
	}

	[Invar.InvarRule("string", "29")]
	public string GetConditions_3_symbol() {
		return conditions_3_symbol;
	}

	[Invar.InvarRule("uint8", "28")]
	public byte GetConditions_3_type() {
		return conditions_3_type;
	}

	[Invar.InvarRule("int32", "30")]
	public int GetConditions_3_value() {
		return conditions_3_value;
	}

	/// <summary>
	/// idx is position 0, the first four bytes of every encoded record.
	/// </summary>
	[Invar.InvarRule("int32", "0")]
	public int GetIdx() {
		return idx;
	}

	[Invar.InvarRule("uint8", "6")]
	public byte GetLevel_num() {
		return level_num;
	}

	[Invar.InvarRule("int32", "9")]
	public int GetLimit_time() {
		return limit_time;
	}

	/// <summary>
	/// match_type is position 41, the final byte of every encoded record.
	/// </summary>
	[Invar.InvarRule("uint8", "41")]
	public byte GetMatch_type() {
		return match_type;
	}

	/// <summary>
	/// A string getter returns whatever was last stored, which can be null because the setters do
	/// not check.
	/// </summary>
	[Invar.InvarRule("string", "5")]
	public string GetNext_idx() {
		return next_idx;
	}

	[Invar.InvarRule("int32", "40")]
	public int GetOil_cost() {
		return oil_cost;
	}

	[Invar.InvarRule("uint8", "7")]
	public byte GetOrder_num() {
		return order_num;
	}

	[Invar.InvarRule("string", "4")]
	public string GetPrev_idx() {
		return prev_idx;
	}

	[Invar.InvarRule("int32", "1")]
	public int GetPve_idx() {
		return pve_idx;
	}

	[Invar.InvarRule("string", "34")]
	public string GetPve_point_desc() {
		return pve_point_desc;
	}

	[Invar.InvarRule("string", "3")]
	public string GetPve_point_icon() {
		return pve_point_icon;
	}

	[Invar.InvarRule("string", "2")]
	public string GetPve_point_name() {
		return pve_point_name;
	}

	[Invar.InvarRule("uint8", "33")]
	public byte GetSweep_count() {
		return sweep_count;
	}

	[Invar.InvarRule("int32", "8")]
	public int GetTrack_idx() {
		return track_idx;
	}

	[Invar.InvarRule("int64", "35")]
	public long GetTreasure_icon1() {
		return treasure_icon1;
	}

	[Invar.InvarRule("int64", "36")]
	public long GetTreasure_icon2() {
		return treasure_icon2;
	}

	[Invar.InvarRule("int64", "37")]
	public long GetTreasure_icon3() {
		return treasure_icon3;
	}

	[Invar.InvarRule("int64", "38")]
	public long GetTreasure_icon4() {
		return treasure_icon4;
	}

	// Read
	public override RushPacket Read(BinaryReader from_) {
		// Overwrites every field from the stream in the exact order Write emits them. Nothing is
		// reset first, so if an exception stops the read midway, fields already read hold new
		// values and the rest keep old ones. BinaryReader reads numbers little-endian, and
		// ReadInt32, ReadInt64 and ReadByte throw EndOfStreamException when the stream runs out.
		idx = from_.ReadInt32(); 
		pve_idx = from_.ReadInt32(); 
		// A string is a 4-byte length followed by that many UTF-8 bytes. The inner ReadInt32 runs
		// before ReadBytes because C# evaluates the argument first. For example, 03 00 00 00 61 62
		// 63 decodes to "abc", and a length of 0 gives string.Empty. BinaryReader.ReadBytes
		// returns a shorter array if the stream ends early and throws on a negative count.
		pve_point_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		pve_point_icon = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		prev_idx = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		next_idx = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		// level_num and order_num are one byte each, so the layout is not 4-byte aligned. Offsets
		// from here on also depend on the lengths of the four strings before.
		level_num = from_.ReadByte(); 
		order_num = from_.ReadByte(); 
		track_idx = from_.ReadInt32(); 
		limit_time = from_.ReadInt32(); 
		ai_idx = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		ai = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		// The three ai slots alternate an 8-byte id and a 4-byte star level, 36 bytes in total.
		ai1_id = from_.ReadInt64(); 
		ai1_star_level = from_.ReadInt32(); 
		ai2_id = from_.ReadInt64(); 
		ai2_star_level = from_.ReadInt32(); 
		ai3_id = from_.ReadInt64(); 
		ai3_star_level = from_.ReadInt32(); 
		// Condition group 1 starts here. Groups 2 and 3 repeat the same type, symbol, value, desc,
		// progress pattern.
		conditions_1_type = from_.ReadByte(); 
		conditions_1_symbol = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_1_value = from_.ReadInt32(); 
		conditions_1_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_1_progress = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_2_type = from_.ReadByte(); 
		conditions_2_symbol = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_2_value = from_.ReadInt32(); 
		conditions_2_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_2_progress = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_3_type = from_.ReadByte(); 
		conditions_3_symbol = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_3_value = from_.ReadInt32(); 
		conditions_3_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_3_progress = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		// sweep_count sits between the third condition group and pve_point_desc. Moving it in one
		// method but not the others would shift every later field.
		sweep_count = from_.ReadByte(); 
		pve_point_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		treasure_icon1 = from_.ReadInt64(); 
		treasure_icon2 = from_.ReadInt64(); 
		treasure_icon3 = from_.ReadInt64(); 
		treasure_icon4 = from_.ReadInt64(); 
		clear_count = from_.ReadInt32(); 
		oil_cost = from_.ReadInt32(); 
		match_type = from_.ReadByte(); 
		// Returns this as a RushPacket, so callers holding the base type can chain or cast back.
		return this;
	}
	/// <summary>
	/// Restores every field to its initializer value, so a reused instance behaves like a new one
	/// before the next Read or Set calls. It returns this for chaining. A field added to the class
	/// needs a matching line here, or a reused instance would carry the previous record's value.
	/// </summary>
	public t_conf_pve_point Reuse() {
		idx = -1;
		pve_idx = -1;
		pve_point_name = string.Empty;
		pve_point_icon = string.Empty;
		prev_idx = string.Empty;
		next_idx = string.Empty;
		// Byte fields reset to 0 rather than -1 because byte is unsigned.
		level_num = 0;
		order_num = 0;
		track_idx = -1;
		limit_time = -1;
		ai_idx = string.Empty;
		ai = string.Empty;
		ai1_id = -1L;
		ai1_star_level = -1;
		ai2_id = -1L;
		ai2_star_level = -1;
		ai3_id = -1L;
		ai3_star_level = -1;
		conditions_1_type = 0;
		conditions_1_symbol = string.Empty;
		conditions_1_value = -1;
		conditions_1_desc = string.Empty;
		conditions_1_progress = string.Empty;
		conditions_2_type = 0;
		conditions_2_symbol = string.Empty;
		conditions_2_value = -1;
		conditions_2_desc = string.Empty;
		conditions_2_progress = string.Empty;
		conditions_3_type = 0;
		conditions_3_symbol = string.Empty;
		conditions_3_value = -1;
		conditions_3_desc = string.Empty;
		conditions_3_progress = string.Empty;
		sweep_count = 0;
		pve_point_desc = string.Empty;
		treasure_icon1 = -1L;
		treasure_icon2 = -1L;
		treasure_icon3 = -1L;
		treasure_icon4 = -1L;
		clear_count = -1;
		oil_cost = -1;
		match_type = 0;
		return this;
	}
	// Set methods

	[Invar.InvarRule("string", "11")]
	public t_conf_pve_point SetAi(string value) {
		// Setters store the value without checks and return this, so calls chain, e.g. new
		// t_conf_pve_point().SetIdx(5).SetPve_idx(2). A null string is accepted here, but
		// Encoding.UTF8.GetBytes then throws ArgumentNullException in Write.
		this.ai = value;	
		return this;
	}

	[Invar.InvarRule("string", "10")]
	public t_conf_pve_point SetAi_idx(string value) {
		this.ai_idx = value;	
		return this;
	}

	[Invar.InvarRule("int64", "12")]
	public t_conf_pve_point SetAi1_id(long value) {
		// The parameter is long, so an int argument widens implicitly; SetAi1_id(7) stores 7L.
		this.ai1_id = value;	
		return this;
	}

	[Invar.InvarRule("int32", "13")]
	public t_conf_pve_point SetAi1_star_level(int value) {
		this.ai1_star_level = value;	
		return this;
	}

	[Invar.InvarRule("int64", "14")]
	public t_conf_pve_point SetAi2_id(long value) {
		this.ai2_id = value;	
		return this;
	}

	[Invar.InvarRule("int32", "15")]
	public t_conf_pve_point SetAi2_star_level(int value) {
		this.ai2_star_level = value;	
		return this;
	}

	[Invar.InvarRule("int64", "16")]
	public t_conf_pve_point SetAi3_id(long value) {
		this.ai3_id = value;	
		return this;
	}

	[Invar.InvarRule("int32", "17")]
	public t_conf_pve_point SetAi3_star_level(int value) {
		this.ai3_star_level = value;	
		return this;
	}

	[Invar.InvarRule("int32", "39")]
	public t_conf_pve_point SetClear_count(int value) {
		this.clear_count = value;	
		return this;
	}

	[Invar.InvarRule("string", "21")]
	public t_conf_pve_point SetConditions_1_desc(string value) {
		this.conditions_1_desc = value;	
		return this;
	}

	[Invar.InvarRule("string", "22")]
	public t_conf_pve_point SetConditions_1_progress(string value) {
		this.conditions_1_progress = value;	
		return this;
	}

	[Invar.InvarRule("string", "19")]
	public t_conf_pve_point SetConditions_1_symbol(string value) {
		this.conditions_1_symbol = value;	
		return this;
	}

	[Invar.InvarRule("uint8", "18")]
	public t_conf_pve_point SetConditions_1_type(byte value) {
		// Takes a byte, so a caller holding an int must cast. In an unchecked context, casting 300
		// stores 44.
		this.conditions_1_type = value;	
		return this;
	}

	[Invar.InvarRule("int32", "20")]
	public t_conf_pve_point SetConditions_1_value(int value) {
		this.conditions_1_value = value;	
		return this;
	}

	[Invar.InvarRule("string", "26")]
	public t_conf_pve_point SetConditions_2_desc(string value) {
		this.conditions_2_desc = value;	
		return this;
	}

	[Invar.InvarRule("string", "27")]
	public t_conf_pve_point SetConditions_2_progress(string value) {
		this.conditions_2_progress = value;	
		return this;
	}

	[Invar.InvarRule("string", "24")]
	public t_conf_pve_point SetConditions_2_symbol(string value) {
		this.conditions_2_symbol = value;	
		return this;
	}

	[Invar.InvarRule("uint8", "23")]
	public t_conf_pve_point SetConditions_2_type(byte value) {
		this.conditions_2_type = value;	
		return this;
	}

	[Invar.InvarRule("int32", "25")]
	public t_conf_pve_point SetConditions_2_value(int value) {
		this.conditions_2_value = value;	
		return this;
	}

	[Invar.InvarRule("string", "31")]
	public t_conf_pve_point SetConditions_3_desc(string value) {
		this.conditions_3_desc = value;	
		return this;
	}

	[Invar.InvarRule("string", "32")]
	public t_conf_pve_point SetConditions_3_progress(string value) {
		this.conditions_3_progress = value;	
		return this;
	}

	[Invar.InvarRule("string", "29")]
	public t_conf_pve_point SetConditions_3_symbol(string value) {
		this.conditions_3_symbol = value;	
		return this;
	}

	[Invar.InvarRule("uint8", "28")]
	public t_conf_pve_point SetConditions_3_type(byte value) {
		this.conditions_3_type = value;	
		return this;
	}

	[Invar.InvarRule("int32", "30")]
	public t_conf_pve_point SetConditions_3_value(int value) {
		this.conditions_3_value = value;	
		return this;
	}

	[Invar.InvarRule("int32", "0")]
	public t_conf_pve_point SetIdx(int value) {
		this.idx = value;	
		return this;
	}

	[Invar.InvarRule("uint8", "6")]
	public t_conf_pve_point SetLevel_num(byte value) {
		this.level_num = value;	
		return this;
	}

	[Invar.InvarRule("int32", "9")]
	public t_conf_pve_point SetLimit_time(int value) {
		this.limit_time = value;	
		return this;
	}

	[Invar.InvarRule("uint8", "41")]
	public t_conf_pve_point SetMatch_type(byte value) {
		this.match_type = value;	
		return this;
	}

	[Invar.InvarRule("string", "5")]
	public t_conf_pve_point SetNext_idx(string value) {
		this.next_idx = value;	
		return this;
	}

	[Invar.InvarRule("int32", "40")]
	public t_conf_pve_point SetOil_cost(int value) {
		this.oil_cost = value;	
		return this;
	}

	[Invar.InvarRule("uint8", "7")]
	public t_conf_pve_point SetOrder_num(byte value) {
		this.order_num = value;	
		return this;
	}

	[Invar.InvarRule("string", "4")]
	public t_conf_pve_point SetPrev_idx(string value) {
		this.prev_idx = value;	
		return this;
	}

	[Invar.InvarRule("int32", "1")]
	public t_conf_pve_point SetPve_idx(int value) {
		this.pve_idx = value;	
		return this;
	}

	[Invar.InvarRule("string", "34")]
	public t_conf_pve_point SetPve_point_desc(string value) {
		this.pve_point_desc = value;	
		return this;
	}

	[Invar.InvarRule("string", "3")]
	public t_conf_pve_point SetPve_point_icon(string value) {
		this.pve_point_icon = value;	
		return this;
	}

	[Invar.InvarRule("string", "2")]
	public t_conf_pve_point SetPve_point_name(string value) {
		this.pve_point_name = value;	
		return this;
	}

	[Invar.InvarRule("uint8", "33")]
	public t_conf_pve_point SetSweep_count(byte value) {
		this.sweep_count = value;	
		return this;
	}

	[Invar.InvarRule("int32", "8")]
	public t_conf_pve_point SetTrack_idx(int value) {
		this.track_idx = value;	
		return this;
	}

	[Invar.InvarRule("int64", "35")]
	public t_conf_pve_point SetTreasure_icon1(long value) {
		this.treasure_icon1 = value;	
		return this;
	}

	[Invar.InvarRule("int64", "36")]
	public t_conf_pve_point SetTreasure_icon2(long value) {
		this.treasure_icon2 = value;	
		return this;
	}

	[Invar.InvarRule("int64", "37")]
	public t_conf_pve_point SetTreasure_icon3(long value) {
		this.treasure_icon3 = value;	
		return this;
	}

	[Invar.InvarRule("int64", "38")]
	public t_conf_pve_point SetTreasure_icon4(long value) {
		this.treasure_icon4 = value;	
		return this;
	}

	// ToString
	public override string ToString() {
		// Builds a one-line dump in field order: the runtime type name from GetType(), then
		// name:value pairs separated by commas, with string fields in double quotes. A fresh
		// instance starts { Protocol.t_conf_pve_point, idx:-1, pve_idx:-1, pve_point_name:"" and
		// ends match_type:0 }.
		StringBuilder _r_ = new StringBuilder();
		_r_.Append("{ ");
		_r_.Append(this.GetType().ToString());
		_r_.Append(", idx:");
		_r_.Append(idx.ToString());
		_r_.Append(", pve_idx:");
		_r_.Append(pve_idx.ToString());
		_r_.Append(", pve_point_name:");
		// String concatenation turns a null field into an empty pair of quotes rather than
		// throwing.
		_r_.Append("\"" + pve_point_name + "\"");
		_r_.Append(", pve_point_icon:");
		_r_.Append("\"" + pve_point_icon + "\"");
		_r_.Append(", prev_idx:");
		_r_.Append("\"" + prev_idx + "\"");
		_r_.Append(", next_idx:");
		_r_.Append("\"" + next_idx + "\"");
		_r_.Append(", level_num:");
		_r_.Append(level_num.ToString());
		_r_.Append(", order_num:");
		_r_.Append(order_num.ToString());
		_r_.Append(", track_idx:");
		_r_.Append(track_idx.ToString());
		_r_.Append(", limit_time:");
		_r_.Append(limit_time.ToString());
		_r_.Append(", ai_idx:");
		_r_.Append("\"" + ai_idx + "\"");
		_r_.Append(", ai:");
		_r_.Append("\"" + ai + "\"");
		_r_.Append(", ai1_id:");
		_r_.Append(ai1_id.ToString());
		_r_.Append(", ai1_star_level:");
		_r_.Append(ai1_star_level.ToString());
		_r_.Append(", ai2_id:");
		_r_.Append(ai2_id.ToString());
		_r_.Append(", ai2_star_level:");
		_r_.Append(ai2_star_level.ToString());
		_r_.Append(", ai3_id:");
		_r_.Append(ai3_id.ToString());
		_r_.Append(", ai3_star_level:");
		_r_.Append(ai3_star_level.ToString());
		_r_.Append(", conditions_1_type:");
		_r_.Append(conditions_1_type.ToString());
		_r_.Append(", conditions_1_symbol:");
		_r_.Append("\"" + conditions_1_symbol + "\"");
		_r_.Append(", conditions_1_value:");
		_r_.Append(conditions_1_value.ToString());
		_r_.Append(", conditions_1_desc:");
		_r_.Append("\"" + conditions_1_desc + "\"");
		_r_.Append(", conditions_1_progress:");
		_r_.Append("\"" + conditions_1_progress + "\"");
		_r_.Append(", conditions_2_type:");
		_r_.Append(conditions_2_type.ToString());
		_r_.Append(", conditions_2_symbol:");
		_r_.Append("\"" + conditions_2_symbol + "\"");
		_r_.Append(", conditions_2_value:");
		_r_.Append(conditions_2_value.ToString());
		_r_.Append(", conditions_2_desc:");
		_r_.Append("\"" + conditions_2_desc + "\"");
		_r_.Append(", conditions_2_progress:");
		_r_.Append("\"" + conditions_2_progress + "\"");
		_r_.Append(", conditions_3_type:");
		_r_.Append(conditions_3_type.ToString());
		_r_.Append(", conditions_3_symbol:");
		_r_.Append("\"" + conditions_3_symbol + "\"");
		_r_.Append(", conditions_3_value:");
		_r_.Append(conditions_3_value.ToString());
		_r_.Append(", conditions_3_desc:");
		_r_.Append("\"" + conditions_3_desc + "\"");
		_r_.Append(", conditions_3_progress:");
		_r_.Append("\"" + conditions_3_progress + "\"");
		_r_.Append(", sweep_count:");
		_r_.Append(sweep_count.ToString());
		_r_.Append(", pve_point_desc:");
		_r_.Append("\"" + pve_point_desc + "\"");
		_r_.Append(", treasure_icon1:");
		_r_.Append(treasure_icon1.ToString());
		_r_.Append(", treasure_icon2:");
		_r_.Append(treasure_icon2.ToString());
		_r_.Append(", treasure_icon3:");
		_r_.Append(treasure_icon3.ToString());
		_r_.Append(", treasure_icon4:");
		_r_.Append(treasure_icon4.ToString());
		_r_.Append(", clear_count:");
		_r_.Append(clear_count.ToString());
		_r_.Append(", oil_cost:");
		_r_.Append(oil_cost.ToString());
		_r_.Append(", match_type:");
		_r_.Append(match_type.ToString());
		_r_.Append(" }");
		return _r_.ToString();
	}

	// ToStringXml
	public string ToStringXml(string name) {
		// Renders the record as one element named by the name argument, with every field as an
		// attribute in wire order. Numbers go through ToString, and strings are appended as
		// stored. A null string adds nothing between its quotes, since StringBuilder.Append
		// ignores null.
		StringBuilder _r_ = new StringBuilder();
		StringBuilder _attrs_ = new StringBuilder();
		StringBuilder _childs_ = new StringBuilder();
		_attrs_.Append(" idx=\"");
		_attrs_.Append(idx.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" pve_idx=\"");
		_attrs_.Append(pve_idx.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" pve_point_name=\"");
		_attrs_.Append(pve_point_name);
		_attrs_.Append("\"");
		_attrs_.Append(" pve_point_icon=\"");
		_attrs_.Append(pve_point_icon);
		_attrs_.Append("\"");
		_attrs_.Append(" prev_idx=\"");
		_attrs_.Append(prev_idx);
		_attrs_.Append("\"");
		_attrs_.Append(" next_idx=\"");
		_attrs_.Append(next_idx);
		_attrs_.Append("\"");
		_attrs_.Append(" level_num=\"");
		_attrs_.Append(level_num.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" order_num=\"");
		_attrs_.Append(order_num.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" track_idx=\"");
		_attrs_.Append(track_idx.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" limit_time=\"");
		_attrs_.Append(limit_time.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" ai_idx=\"");
		_attrs_.Append(ai_idx);
		_attrs_.Append("\"");
		_attrs_.Append(" ai=\"");
		_attrs_.Append(ai);
		_attrs_.Append("\"");
		_attrs_.Append(" ai1_id=\"");
		_attrs_.Append(ai1_id.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" ai1_star_level=\"");
		_attrs_.Append(ai1_star_level.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" ai2_id=\"");
		_attrs_.Append(ai2_id.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" ai2_star_level=\"");
		_attrs_.Append(ai2_star_level.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" ai3_id=\"");
		_attrs_.Append(ai3_id.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" ai3_star_level=\"");
		_attrs_.Append(ai3_star_level.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_1_type=\"");
		_attrs_.Append(conditions_1_type.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_1_symbol=\"");
		_attrs_.Append(conditions_1_symbol);
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_1_value=\"");
		_attrs_.Append(conditions_1_value.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_1_desc=\"");
		_attrs_.Append(conditions_1_desc);
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_1_progress=\"");
		_attrs_.Append(conditions_1_progress);
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_2_type=\"");
		_attrs_.Append(conditions_2_type.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_2_symbol=\"");
		_attrs_.Append(conditions_2_symbol);
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_2_value=\"");
		_attrs_.Append(conditions_2_value.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_2_desc=\"");
		_attrs_.Append(conditions_2_desc);
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_2_progress=\"");
		_attrs_.Append(conditions_2_progress);
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_3_type=\"");
		_attrs_.Append(conditions_3_type.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_3_symbol=\"");
		_attrs_.Append(conditions_3_symbol);
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_3_value=\"");
		_attrs_.Append(conditions_3_value.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_3_desc=\"");
		_attrs_.Append(conditions_3_desc);
		_attrs_.Append("\"");
		_attrs_.Append(" conditions_3_progress=\"");
		_attrs_.Append(conditions_3_progress);
		_attrs_.Append("\"");
		_attrs_.Append(" sweep_count=\"");
		_attrs_.Append(sweep_count.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" pve_point_desc=\"");
		_attrs_.Append(pve_point_desc);
		_attrs_.Append("\"");
		_attrs_.Append(" treasure_icon1=\"");
		_attrs_.Append(treasure_icon1.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" treasure_icon2=\"");
		_attrs_.Append(treasure_icon2.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" treasure_icon3=\"");
		_attrs_.Append(treasure_icon3.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" treasure_icon4=\"");
		_attrs_.Append(treasure_icon4.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" clear_count=\"");
		_attrs_.Append(clear_count.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" oil_cost=\"");
		_attrs_.Append(oil_cost.ToString());
		_attrs_.Append("\"");
		_attrs_.Append(" match_type=\"");
		_attrs_.Append(match_type.ToString());
		_attrs_.Append("\"");
		// The element is assembled only after all attributes are collected. For example, name
		// "point" on a fresh instance gives <point idx="-1" pve_idx="-1" pve_point_name="" ...
		// match_type="0"/>.
		_r_.Append("<");
		_r_.Append(name);
		_r_.Append(_attrs_);
		if(_childs_.Length == 0) _r_.Append("/>");
		else {
		_r_.Append(">");
		_r_.Append(_childs_);
		_r_.Append("</");
		_r_.Append(name);
		_r_.Append(">");}
		return _r_.ToString();
	}

	// Write
	public override RushPacket Write(BinaryWriter dest) {
		// Emits all fields in the same order the Read overloads consume them. BinaryWriter writes
		// int as 4 bytes, long as 8 and byte as 1, little-endian. A record with every string empty
		// therefore takes 12×4 + 7×8 + 7×1 + 16×4 = 175 bytes, covering 12 ints, 7 longs, 7 bytes
		// and 16 string length prefixes. Each string adds its UTF-8 byte count. Nothing here
		// flushes dest.
		dest.Write(idx);
		dest.Write(pve_idx);
		// Strings are written by hand as an int32 byte count followed by the raw bytes, not with
		// BinaryWriter.Write(string), whose 7-bit variable-length prefix would not match the
		// ReadInt32 in Read. The count is of bytes, not characters: "é" is one char but two UTF-8
		// bytes, so its prefix is 2.
		byte[] t_pve_point_name = Encoding.UTF8.GetBytes(pve_point_name);
		dest.Write(t_pve_point_name.Length); dest.Write(t_pve_point_name);
		byte[] t_pve_point_icon = Encoding.UTF8.GetBytes(pve_point_icon);
		dest.Write(t_pve_point_icon.Length); dest.Write(t_pve_point_icon);
		byte[] t_prev_idx = Encoding.UTF8.GetBytes(prev_idx);
		dest.Write(t_prev_idx.Length); dest.Write(t_prev_idx);
		byte[] t_next_idx = Encoding.UTF8.GetBytes(next_idx);
		dest.Write(t_next_idx.Length); dest.Write(t_next_idx);
		// level_num and order_num are byte fields, so these calls resolve to Write(byte) and write
		// one byte each.
		dest.Write(level_num);
		dest.Write(order_num);
		dest.Write(track_idx);
		dest.Write(limit_time);
		byte[] t_ai_idx = Encoding.UTF8.GetBytes(ai_idx);
		dest.Write(t_ai_idx.Length); dest.Write(t_ai_idx);
		byte[] t_ai = Encoding.UTF8.GetBytes(ai);
		dest.Write(t_ai.Length); dest.Write(t_ai);
		dest.Write(ai1_id);
		dest.Write(ai1_star_level);
		dest.Write(ai2_id);
		dest.Write(ai2_star_level);
		dest.Write(ai3_id);
		dest.Write(ai3_star_level);
		// The overload is chosen by the field's static type. If conditions_1_type were changed to
		// int, the record would grow by three bytes here, and Read's ReadByte would fall out of
		// step.
		dest.Write(conditions_1_type);
		byte[] t_conditions_1_symbol = Encoding.UTF8.GetBytes(conditions_1_symbol);
		dest.Write(t_conditions_1_symbol.Length); dest.Write(t_conditions_1_symbol);
		dest.Write(conditions_1_value);
		byte[] t_conditions_1_desc = Encoding.UTF8.GetBytes(conditions_1_desc);
		dest.Write(t_conditions_1_desc.Length); dest.Write(t_conditions_1_desc);
		byte[] t_conditions_1_progress = Encoding.UTF8.GetBytes(conditions_1_progress);
		dest.Write(t_conditions_1_progress.Length); dest.Write(t_conditions_1_progress);
		dest.Write(conditions_2_type);
		byte[] t_conditions_2_symbol = Encoding.UTF8.GetBytes(conditions_2_symbol);
		dest.Write(t_conditions_2_symbol.Length); dest.Write(t_conditions_2_symbol);
		dest.Write(conditions_2_value);
		byte[] t_conditions_2_desc = Encoding.UTF8.GetBytes(conditions_2_desc);
		dest.Write(t_conditions_2_desc.Length); dest.Write(t_conditions_2_desc);
		byte[] t_conditions_2_progress = Encoding.UTF8.GetBytes(conditions_2_progress);
		dest.Write(t_conditions_2_progress.Length); dest.Write(t_conditions_2_progress);
		dest.Write(conditions_3_type);
		byte[] t_conditions_3_symbol = Encoding.UTF8.GetBytes(conditions_3_symbol);
		dest.Write(t_conditions_3_symbol.Length); dest.Write(t_conditions_3_symbol);
		dest.Write(conditions_3_value);
		byte[] t_conditions_3_desc = Encoding.UTF8.GetBytes(conditions_3_desc);
		dest.Write(t_conditions_3_desc.Length); dest.Write(t_conditions_3_desc);
		byte[] t_conditions_3_progress = Encoding.UTF8.GetBytes(conditions_3_progress);
		dest.Write(t_conditions_3_progress.Length); dest.Write(t_conditions_3_progress);
		dest.Write(sweep_count);
		byte[] t_pve_point_desc = Encoding.UTF8.GetBytes(pve_point_desc);
		dest.Write(t_pve_point_desc.Length); dest.Write(t_pve_point_desc);
		dest.Write(treasure_icon1);
		dest.Write(treasure_icon2);
		dest.Write(treasure_icon3);
		dest.Write(treasure_icon4);
		dest.Write(clear_count);
		dest.Write(oil_cost);
		// match_type closes the record. Nothing marks the end, so a reader must consume exactly
		// these fields to land on the next record.
		dest.Write(match_type);
		return this;
	}
	// Read
	public override RushPacket Read(DataStreamReader from_) {
		// Consumes the same field sequence as Read(BinaryReader), using the same-named calls on
		// DataStreamReader. The two overloads must stay in the same order, so both follow the
		// layout Write produces.
		idx = from_.ReadInt32(); 
		pve_idx = from_.ReadInt32(); 
		// Each string again reads its length first, passes it to ReadBytes, then decodes the bytes
		// as UTF-8.
		pve_point_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		pve_point_icon = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		prev_idx = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		next_idx = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		level_num = from_.ReadByte(); 
		order_num = from_.ReadByte(); 
		track_idx = from_.ReadInt32(); 
		limit_time = from_.ReadInt32(); 
		ai_idx = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		ai = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		ai1_id = from_.ReadInt64(); 
		ai1_star_level = from_.ReadInt32(); 
		ai2_id = from_.ReadInt64(); 
		ai2_star_level = from_.ReadInt32(); 
		ai3_id = from_.ReadInt64(); 
		ai3_star_level = from_.ReadInt32(); 
		conditions_1_type = from_.ReadByte(); 
		conditions_1_symbol = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_1_value = from_.ReadInt32(); 
		conditions_1_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_1_progress = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_2_type = from_.ReadByte(); 
		conditions_2_symbol = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_2_value = from_.ReadInt32(); 
		conditions_2_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_2_progress = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_3_type = from_.ReadByte(); 
		conditions_3_symbol = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_3_value = from_.ReadInt32(); 
		conditions_3_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		conditions_3_progress = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		sweep_count = from_.ReadByte(); 
		pve_point_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32())); 
		treasure_icon1 = from_.ReadInt64(); 
		treasure_icon2 = from_.ReadInt64(); 
		treasure_icon3 = from_.ReadInt64(); 
		treasure_icon4 = from_.ReadInt64(); 
		clear_count = from_.ReadInt32(); 
		oil_cost = from_.ReadInt32(); 
		match_type = from_.ReadByte(); 
		// Returns this as a RushPacket, like the other overload.
		return this;
	}
} // end of public sealed class t_conf_pve_point : RushPacket {
} // end of namespace Protocol
