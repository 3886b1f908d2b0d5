/*
 * Holds one row of item probability settings as 28 single-byte values and moves it between memory
 * and a byte stream: a rank number followed by 27 per-item values. Read (from a BinaryReader or a
 * DataStreamReader) and Write walk the fields in one fixed order, which is the order of the
 * InvarRule indices 0 to 27. A record on the wire is therefore exactly 28 bytes, with no length
 * prefix and no field tags. Copy, Reuse and the setters change fields in place and return the same
 * instance for chaining. ToString and ToStringXml render every field as decimal text.
 */
using System.IO;
using System.Text;
using SelriRex;
using Protocol;

namespace Protocol
{
	/// <summary>
	/// All state lives in the 28 byte fields below. Copy, Reuse, Read, Write, ToString and
	/// ToStringXml each list every one of them, so a new field has to be added to each of those
	/// methods at the same relative position to keep them complete.
	/// </summary>
	public sealed class t_conf_game_item_probability : RushPacket
	{
		/// <summary>
		/// Wire position 0, read and written before any item value. As a byte it ranges from 0 to
		/// 255.
		/// </summary>
		private byte rank_num;
		/// <summary>
		/// BOOSTER through POISON_WATER_BOMB take wire positions 1 to 27 in declaration order, one
		/// byte each.
		/// </summary>
		private byte BOOSTER;
		private byte BANANA;
		private byte UFO;
		private byte WATER_FLY;
		private byte WATER_BOMB;
		private byte GUARD;
		private byte ROCKET;
		private byte TRACE_ROCKET;
		private byte TELEPORT;
		private byte OCTOPUS;
		private byte MAGNET;
		private byte BOMB;
		private byte COIN;
		private byte WEIGHT;
		private byte BLACK_ANGEL;
		private byte TEAM_BOOSTER;
		private byte TEAM_GUARD;
		private byte TEAMWORK_WEIGHT;
		private byte TRI_ROCKET;
		private byte GOLDEN_ROCKET;
		private byte GIANT_BANANA;
		private byte TRI_BANANA;
		private byte TRI_WATER_FLY;
		private byte GIANT_WATER_BOMB;
		private byte GIANT_UFO;
		private byte GOLDEN_GUARD;
		private byte POISON_WATER_BOMB;

		/// <summary>
		/// Fields start at the byte default of 0, which is the same state Reuse restores.
		/// </summary>
		public t_conf_game_item_probability ()
		{
		}


		/// <summary>
		/// Copies all 28 fields from another instance into this one and returns this. Passing null,
		/// or this same object, leaves the fields untouched instead of throwing, so a.Copy(null)
		/// simply returns a unchanged.
		/// </summary>
		public t_conf_game_item_probability Copy (t_conf_game_item_probability from)
		{
			// The null check keeps the from.x reads from throwing NullReferenceException. The
			// identity check skips a copy that would change nothing.
			if (this != from && from != null) {
				this.rank_num = from.rank_num;
				this.BOOSTER = from.BOOSTER;
				this.BANANA = from.BANANA;
				this.UFO = from.UFO;
				this.WATER_FLY = from.WATER_FLY;
				this.WATER_BOMB = from.WATER_BOMB;
				this.GUARD = from.GUARD;
				this.ROCKET = from.ROCKET;
				this.TRACE_ROCKET = from.TRACE_ROCKET;
				this.TELEPORT = from.TELEPORT;
				this.OCTOPUS = from.OCTOPUS;
				this.MAGNET = from.MAGNET;
				this.BOMB = from.BOMB;
				this.COIN = from.COIN;
				this.WEIGHT = from.WEIGHT;
				this.BLACK_ANGEL = from.BLACK_ANGEL;
				this.TEAM_BOOSTER = from.TEAM_BOOSTER;
				this.TEAM_GUARD = from.TEAM_GUARD;
				this.TEAMWORK_WEIGHT = from.TEAMWORK_WEIGHT;
				this.TRI_ROCKET = from.TRI_ROCKET;
				this.GOLDEN_ROCKET = from.GOLDEN_ROCKET;
				this.GIANT_BANANA = from.GIANT_BANANA;
				this.TRI_BANANA = from.TRI_BANANA;
				this.TRI_WATER_FLY = from.TRI_WATER_FLY;
				this.GIANT_WATER_BOMB = from.GIANT_WATER_BOMB;
				this.GIANT_UFO = from.GIANT_UFO;
				this.GOLDEN_GUARD = from.GOLDEN_GUARD;
				this.POISON_WATER_BOMB = from.POISON_WATER_BOMB;
			}
			// Returning this lets new t_conf_game_item_probability().Copy(src) yield a filled copy
			// in one expression.
			return this;
		}

		/// <summary>
		/// The attribute pairs the wire type with the field's position: BANANA is uint8 at index 2,
		/// the third byte that Read consumes and Write emits. Every getter and setter below carries
		/// an index that matches its field's place in Read and Write.
		/// </summary>
		[Invar.InvarRule ("uint8", "2")]
		public byte GetBANANA ()
		{
			return this.BANANA;
		}

		[Invar.InvarRule ("uint8", "15")]
		public byte GetBLACK_ANGEL ()
		{
			return this.BLACK_ANGEL;
		}

		[Invar.InvarRule ("uint8", "12")]
		public byte GetBOMB ()
		{
			return this.BOMB;
		}

		/// <summary>
		/// Index 1, the first byte after rank_num.
		/// </summary>
		[Invar.InvarRule ("uint8", "1")]
		public byte GetBOOSTER ()
		{
			return this.BOOSTER;
		}

		[Invar.InvarRule ("uint8", "13")]
		public byte GetCOIN ()
		{
			return this.COIN;
		}

		[Invar.InvarRule ("uint8", "21")]
		public byte GetGIANT_BANANA ()
		{
			return this.GIANT_BANANA;
		}

		[Invar.InvarRule ("uint8", "25")]
		public byte GetGIANT_UFO ()
		{
			return this.GIANT_UFO;
		}

		[Invar.InvarRule ("uint8", "24")]
		public byte GetGIANT_WATER_BOMB ()
		{
			return this.GIANT_WATER_BOMB;
		}

		[Invar.InvarRule ("uint8", "26")]
		public byte GetGOLDEN_GUARD ()
		{
			return this.GOLDEN_GUARD;
		}

		[Invar.InvarRule ("uint8", "20")]
		public byte GetGOLDEN_ROCKET ()
		{
			return this.GOLDEN_ROCKET;
		}

		[Invar.InvarRule ("uint8", "6")]
		public byte GetGUARD ()
		{
			return this.GUARD;
		}

		[Invar.InvarRule ("uint8", "11")]
		public byte GetMAGNET ()
		{
			return this.MAGNET;
		}

		[Invar.InvarRule ("uint8", "10")]
		public byte GetOCTOPUS ()
		{
			return this.OCTOPUS;
		}

		/// <summary>
		/// Index 27 is the highest index, matching the last byte of the record.
		/// </summary>
		[Invar.InvarRule ("uint8", "27")]
		public byte GetPOISON_WATER_BOMB ()
		{
			return this.POISON_WATER_BOMB;
		}

		/// <summary>
		/// Index 0 matches rank_num being the first byte of the record.
		/// </summary>
		[Invar.InvarRule ("uint8", "0")]
		public byte GetRank_num ()
		{
			return this.rank_num;
		}

		[Invar.InvarRule ("uint8", "7")]
		public byte GetROCKET ()
		{
			return this.ROCKET;
		}

		[Invar.InvarRule ("uint8", "16")]
		public byte GetTEAM_BOOSTER ()
		{
			return this.TEAM_BOOSTER;
		}

		[Invar.InvarRule ("uint8", "17")]
		public byte GetTEAM_GUARD ()
		{
			return this.TEAM_GUARD;
		}

		[Invar.InvarRule ("uint8", "18")]
		public byte GetTEAMWORK_WEIGHT ()
		{
			return this.TEAMWORK_WEIGHT;
		}

		[Invar.InvarRule ("uint8", "9")]
		public byte GetTELEPORT ()
		{
			return this.TELEPORT;
		}

		[Invar.InvarRule ("uint8", "8")]
		public byte GetTRACE_ROCKET ()
		{
			return this.TRACE_ROCKET;
		}

		[Invar.InvarRule ("uint8", "22")]
		public byte GetTRI_BANANA ()
		{
			return this.TRI_BANANA;
		}

		[Invar.InvarRule ("uint8", "19")]
		public byte GetTRI_ROCKET ()
		{
			return this.TRI_ROCKET;
		}

		[Invar.InvarRule ("uint8", "23")]
		public byte GetTRI_WATER_FLY ()
		{
			return this.TRI_WATER_FLY;
		}

		[Invar.InvarRule ("uint8", "3")]
		public byte GetUFO ()
		{
			return this.UFO;
		}

		[Invar.InvarRule ("uint8", "5")]
		public byte GetWATER_BOMB ()
		{
			return this.WATER_BOMB;
		}

		[Invar.InvarRule ("uint8", "4")]
		public byte GetWATER_FLY ()
		{
			return this.WATER_FLY;
		}

		[Invar.InvarRule ("uint8", "14")]
		public byte GetWEIGHT ()
		{
			return this.WEIGHT;
		}

		/// <summary>
		/// Fills the fields in wire order with one ReadByte per field, consuming exactly 28 bytes,
		/// and returns this. BinaryReader.ReadByte throws EndOfStreamException if the stream ends
		/// early. Fields read before that point keep their new values, so the instance can be left
		/// partly updated.
		/// </summary>
		public override RushPacket Read (BinaryReader from_)
		{
			// This order must match Write. Bytes carry no names, so swapping two lines would
			// silently put each value into the other's field.
			this.rank_num = from_.ReadByte ();
			this.BOOSTER = from_.ReadByte ();
			this.BANANA = from_.ReadByte ();
			this.UFO = from_.ReadByte ();
			this.WATER_FLY = from_.ReadByte ();
			this.WATER_BOMB = from_.ReadByte ();
			this.GUARD = from_.ReadByte ();
			this.ROCKET = from_.ReadByte ();
			this.TRACE_ROCKET = from_.ReadByte ();
			this.TELEPORT = from_.ReadByte ();
			this.OCTOPUS = from_.ReadByte ();
			this.MAGNET = from_.ReadByte ();
			this.BOMB = from_.ReadByte ();
			this.COIN = from_.ReadByte ();
			this.WEIGHT = from_.ReadByte ();
			this.BLACK_ANGEL = from_.ReadByte ();
			this.TEAM_BOOSTER = from_.ReadByte ();
			this.TEAM_GUARD = from_.ReadByte ();
			this.TEAMWORK_WEIGHT = from_.ReadByte ();
			this.TRI_ROCKET = from_.ReadByte ();
			this.GOLDEN_ROCKET = from_.ReadByte ();
			this.GIANT_BANANA = from_.ReadByte ();
			this.TRI_BANANA = from_.ReadByte ();
			this.TRI_WATER_FLY = from_.ReadByte ();
			this.GIANT_WATER_BOMB = from_.ReadByte ();
			this.GIANT_UFO = from_.ReadByte ();
			this.GOLDEN_GUARD = from_.ReadByte ();
			// Last byte, index 27. After it the reader sits just past this record.
			this.POISON_WATER_BOMB = from_.ReadByte ();
			return this;
		}

		/// <summary>
		/// Sets every field back to 0 so the instance can be filled again without leftover values,
		/// and returns this for chaining.
		/// </summary>
		public t_conf_game_item_probability Reuse ()
		{
			// Zero is also what a newly constructed instance holds, so after Reuse the object
			// matches a fresh one.
			this.rank_num = 0;
			this.BOOSTER = 0;
			this.BANANA = 0;
			this.UFO = 0;
			this.WATER_FLY = 0;
			this.WATER_BOMB = 0;
			this.GUARD = 0;
			this.ROCKET = 0;
			this.TRACE_ROCKET = 0;
			this.TELEPORT = 0;
			this.OCTOPUS = 0;
			this.MAGNET = 0;
			this.BOMB = 0;
			this.COIN = 0;
			this.WEIGHT = 0;
			this.BLACK_ANGEL = 0;
			this.TEAM_BOOSTER = 0;
			this.TEAM_GUARD = 0;
			this.TEAMWORK_WEIGHT = 0;
			this.TRI_ROCKET = 0;
			this.GOLDEN_ROCKET = 0;
			this.GIANT_BANANA = 0;
			this.TRI_BANANA = 0;
			this.TRI_WATER_FLY = 0;
			this.GIANT_WATER_BOMB = 0;
			this.GIANT_UFO = 0;
			this.GOLDEN_GUARD = 0;
			this.POISON_WATER_BOMB = 0;
			return this;
		}

		/// <summary>
		/// Setters store the byte exactly as given, with no range or consistency check, and return
		/// this. Calls can therefore chain, as in p.SetBANANA(10).SetUFO(5).
		/// </summary>
		[Invar.InvarRule ("uint8", "2")]
		public t_conf_game_item_probability SetBANANA (byte value)
		{
			this.BANANA = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "15")]
		public t_conf_game_item_probability SetBLACK_ANGEL (byte value)
		{
			this.BLACK_ANGEL = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "12")]
		public t_conf_game_item_probability SetBOMB (byte value)
		{
			this.BOMB = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "1")]
		public t_conf_game_item_probability SetBOOSTER (byte value)
		{
			this.BOOSTER = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "13")]
		public t_conf_game_item_probability SetCOIN (byte value)
		{
			this.COIN = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "21")]
		public t_conf_game_item_probability SetGIANT_BANANA (byte value)
		{
			this.GIANT_BANANA = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "25")]
		public t_conf_game_item_probability SetGIANT_UFO (byte value)
		{
			this.GIANT_UFO = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "24")]
		public t_conf_game_item_probability SetGIANT_WATER_BOMB (byte value)
		{
			this.GIANT_WATER_BOMB = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "26")]
		public t_conf_game_item_probability SetGOLDEN_GUARD (byte value)
		{
			this.GOLDEN_GUARD = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "20")]
		public t_conf_game_item_probability SetGOLDEN_ROCKET (byte value)
		{
			this.GOLDEN_ROCKET = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "6")]
		public t_conf_game_item_probability SetGUARD (byte value)
		{
			this.GUARD = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "11")]
		public t_conf_game_item_probability SetMAGNET (byte value)
		{
			this.MAGNET = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "10")]
		public t_conf_game_item_probability SetOCTOPUS (byte value)
		{
			this.OCTOPUS = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "27")]
		public t_conf_game_item_probability SetPOISON_WATER_BOMB (byte value)
		{
			this.POISON_WATER_BOMB = value;
			return this;
		}

		/// <summary>
		/// Sets the byte that Write emits first.
		/// </summary>
		[Invar.InvarRule ("uint8", "0")]
		public t_conf_game_item_probability SetRank_num (byte value)
		{
			this.rank_num = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "7")]
		public t_conf_game_item_probability SetROCKET (byte value)
		{
			this.ROCKET = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "16")]
		public t_conf_game_item_probability SetTEAM_BOOSTER (byte value)
		{
			this.TEAM_BOOSTER = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "17")]
		public t_conf_game_item_probability SetTEAM_GUARD (byte value)
		{
			this.TEAM_GUARD = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "18")]
		public t_conf_game_item_probability SetTEAMWORK_WEIGHT (byte value)
		{
			this.TEAMWORK_WEIGHT = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "9")]
		public t_conf_game_item_probability SetTELEPORT (byte value)
		{
			this.TELEPORT = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "8")]
		public t_conf_game_item_probability SetTRACE_ROCKET (byte value)
		{
			this.TRACE_ROCKET = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "22")]
		public t_conf_game_item_probability SetTRI_BANANA (byte value)
		{
			this.TRI_BANANA = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "19")]
		public t_conf_game_item_probability SetTRI_ROCKET (byte value)
		{
			this.TRI_ROCKET = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "23")]
		public t_conf_game_item_probability SetTRI_WATER_FLY (byte value)
		{
			this.TRI_WATER_FLY = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "3")]
		public t_conf_game_item_probability SetUFO (byte value)
		{
			this.UFO = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "5")]
		public t_conf_game_item_probability SetWATER_BOMB (byte value)
		{
			this.WATER_BOMB = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "4")]
		public t_conf_game_item_probability SetWATER_FLY (byte value)
		{
			this.WATER_FLY = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "14")]
		public t_conf_game_item_probability SetWEIGHT (byte value)
		{
			this.WEIGHT = value;
			return this;
		}

		/// <summary>
		/// Builds a one-line debug text: the runtime type name, then each field as name:value in
		/// wire order. For example: { Protocol.t_conf_game_item_probability, rank_num:1,
		/// BOOSTER:20, ... }.
		/// </summary>
		public override string ToString ()
		{
			StringBuilder builder = new StringBuilder ();
			builder.Append ("{ ");
			// GetType().ToString() gives the namespace-qualified name.
			builder.Append (this.GetType ().ToString ());
			builder.Append (", rank_num:");
			builder.Append (this.rank_num.ToString ());
			builder.Append (", BOOSTER:");
			builder.Append (this.BOOSTER.ToString ());
			builder.Append (", BANANA:");
			builder.Append (this.BANANA.ToString ());
			builder.Append (", UFO:");
			builder.Append (this.UFO.ToString ());
			builder.Append (", WATER_FLY:");
			builder.Append (this.WATER_FLY.ToString ());
			builder.Append (", WATER_BOMB:");
			builder.Append (this.WATER_BOMB.ToString ());
			builder.Append (", GUARD:");
			builder.Append (this.GUARD.ToString ());
			builder.Append (", ROCKET:");
			builder.Append (this.ROCKET.ToString ());
			builder.Append (", TRACE_ROCKET:");
			builder.Append (this.TRACE_ROCKET.ToString ());
			builder.Append (", TELEPORT:");
			builder.Append (this.TELEPORT.ToString ());
			builder.Append (", OCTOPUS:");
			builder.Append (this.OCTOPUS.ToString ());
			builder.Append (", MAGNET:");
			builder.Append (this.MAGNET.ToString ());
			builder.Append (", BOMB:");
			builder.Append (this.BOMB.ToString ());
			builder.Append (", COIN:");
			builder.Append (this.COIN.ToString ());
			builder.Append (", WEIGHT:");
			builder.Append (this.WEIGHT.ToString ());
			builder.Append (", BLACK_ANGEL:");
			builder.Append (this.BLACK_ANGEL.ToString ());
			builder.Append (", TEAM_BOOSTER:");
			builder.Append (this.TEAM_BOOSTER.ToString ());
			builder.Append (", TEAM_GUARD:");
			builder.Append (this.TEAM_GUARD.ToString ());
			builder.Append (", TEAMWORK_WEIGHT:");
			builder.Append (this.TEAMWORK_WEIGHT.ToString ());
			builder.Append (", TRI_ROCKET:");
			builder.Append (this.TRI_ROCKET.ToString ());
			builder.Append (", GOLDEN_ROCKET:");
			builder.Append (this.GOLDEN_ROCKET.ToString ());
			builder.Append (", GIANT_BANANA:");
			builder.Append (this.GIANT_BANANA.ToString ());
			builder.Append (", TRI_BANANA:");
			builder.Append (this.TRI_BANANA.ToString ());
			builder.Append (", TRI_WATER_FLY:");
			builder.Append (this.TRI_WATER_FLY.ToString ());
			builder.Append (", GIANT_WATER_BOMB:");
			builder.Append (this.GIANT_WATER_BOMB.ToString ());
			builder.Append (", GIANT_UFO:");
			builder.Append (this.GIANT_UFO.ToString ());
			builder.Append (", GOLDEN_GUARD:");
			builder.Append (this.GOLDEN_GUARD.ToString ());
			builder.Append (", POISON_WATER_BOMB:");
			builder.Append (this.POISON_WATER_BOMB.ToString ());
			// The closing brace follows the last field, POISON_WATER_BOMB.
			builder.Append (" }");
			return builder.ToString ();
		}

		/// <summary>
		/// Renders the fields as attributes on one XML element whose tag is the given name. For
		/// example, name "prob" with rank_num 1 and BOOSTER 20 gives &lt;prob rank_num="1"
		/// BOOSTER="20" .../&gt;. The values are byte decimals, so the attribute text is digits
		/// only.
		/// </summary>
		public string ToStringXml (string name)
		{
			StringBuilder builder = new StringBuilder ();
			StringBuilder builder2 = new StringBuilder ();
			StringBuilder builder3 = new StringBuilder ();
			// builder2 collects the attribute list. Each attribute starts with a space so the list
			// can follow the tag name directly.
			builder2.Append (" rank_num=\"");
			builder2.Append (this.rank_num.ToString ());
			builder2.Append ("\"");
			builder2.Append (" BOOSTER=\"");
			builder2.Append (this.BOOSTER.ToString ());
			builder2.Append ("\"");
			builder2.Append (" BANANA=\"");
			builder2.Append (this.BANANA.ToString ());
			builder2.Append ("\"");
			builder2.Append (" UFO=\"");
			builder2.Append (this.UFO.ToString ());
			builder2.Append ("\"");
			builder2.Append (" WATER_FLY=\"");
			builder2.Append (this.WATER_FLY.ToString ());
			builder2.Append ("\"");
			builder2.Append (" WATER_BOMB=\"");
			builder2.Append (this.WATER_BOMB.ToString ());
			builder2.Append ("\"");
			builder2.Append (" GUARD=\"");
			builder2.Append (this.GUARD.ToString ());
			builder2.Append ("\"");
			builder2.Append (" ROCKET=\"");
			builder2.Append (this.ROCKET.ToString ());
			builder2.Append ("\"");
			builder2.Append (" TRACE_ROCKET=\"");
			builder2.Append (this.TRACE_ROCKET.ToString ());
			builder2.Append ("\"");
			builder2.Append (" TELEPORT=\"");
			builder2.Append (this.TELEPORT.ToString ());
			builder2.Append ("\"");
			builder2.Append (" OCTOPUS=\"");
			builder2.Append (this.OCTOPUS.ToString ());
			builder2.Append ("\"");
			builder2.Append (" MAGNET=\"");
			builder2.Append (this.MAGNET.ToString ());
			builder2.Append ("\"");
			builder2.Append (" BOMB=\"");
			builder2.Append (this.BOMB.ToString ());
			builder2.Append ("\"");
			builder2.Append (" COIN=\"");
			builder2.Append (this.COIN.ToString ());
			builder2.Append ("\"");
			builder2.Append (" WEIGHT=\"");
			builder2.Append (this.WEIGHT.ToString ());
			builder2.Append ("\"");
			builder2.Append (" BLACK_ANGEL=\"");
			builder2.Append (this.BLACK_ANGEL.ToString ());
			builder2.Append ("\"");
			builder2.Append (" TEAM_BOOSTER=\"");
			builder2.Append (this.TEAM_BOOSTER.ToString ());
			builder2.Append ("\"");
			builder2.Append (" TEAM_GUARD=\"");
			builder2.Append (this.TEAM_GUARD.ToString ());
			builder2.Append ("\"");
			builder2.Append (" TEAMWORK_WEIGHT=\"");
			builder2.Append (this.TEAMWORK_WEIGHT.ToString ());
			builder2.Append ("\"");
			builder2.Append (" TRI_ROCKET=\"");
			builder2.Append (this.TRI_ROCKET.ToString ());
			builder2.Append ("\"");
			builder2.Append (" GOLDEN_ROCKET=\"");
			builder2.Append (this.GOLDEN_ROCKET.ToString ());
			builder2.Append ("\"");
			builder2.Append (" GIANT_BANANA=\"");
			builder2.Append (this.GIANT_BANANA.ToString ());
			builder2.Append ("\"");
			builder2.Append (" TRI_BANANA=\"");
			builder2.Append (this.TRI_BANANA.ToString ());
			builder2.Append ("\"");
			builder2.Append (" TRI_WATER_FLY=\"");
			builder2.Append (this.TRI_WATER_FLY.ToString ());
			builder2.Append ("\"");
			builder2.Append (" GIANT_WATER_BOMB=\"");
			builder2.Append (this.GIANT_WATER_BOMB.ToString ());
			builder2.Append ("\"");
			builder2.Append (" GIANT_UFO=\"");
			builder2.Append (this.GIANT_UFO.ToString ());
			builder2.Append ("\"");
			builder2.Append (" GOLDEN_GUARD=\"");
			builder2.Append (this.GOLDEN_GUARD.ToString ());
			builder2.Append ("\"");
			builder2.Append (" POISON_WATER_BOMB=\"");
			builder2.Append (this.POISON_WATER_BOMB.ToString ());
			builder2.Append ("\"");
			// The tag name is inserted exactly as passed.
			builder.Append ("<");
			builder.Append (name);
			builder.Append (builder2);
			// Nothing is appended to builder3 for this type, so the element is closed in the short
			// form.
			if (builder3.Length == 0) {
				builder.Append ("/>");
			} else {
				builder.Append (">");
				builder.Append (builder3);
				builder.Append ("</");
				builder.Append (name);
				builder.Append (">");
			}
			return builder.ToString ();
		}

		/// <summary>
		/// Emits the 28 fields in the order Read expects, using one BinaryWriter.Write(byte) per
		/// field, so Write followed by Read restores every value. Returns this.
		/// </summary>
		public override RushPacket Write (BinaryWriter dest)
		{
			// rank_num goes first, matching index 0.
			dest.Write (this.rank_num);
			dest.Write (this.BOOSTER);
			dest.Write (this.BANANA);
			dest.Write (this.UFO);
			dest.Write (this.WATER_FLY);
			dest.Write (this.WATER_BOMB);
			dest.Write (this.GUARD);
			dest.Write (this.ROCKET);
			dest.Write (this.TRACE_ROCKET);
			dest.Write (this.TELEPORT);
			dest.Write (this.OCTOPUS);
			dest.Write (this.MAGNET);
			dest.Write (this.BOMB);
			dest.Write (this.COIN);
			dest.Write (this.WEIGHT);
			dest.Write (this.BLACK_ANGEL);
			dest.Write (this.TEAM_BOOSTER);
			dest.Write (this.TEAM_GUARD);
			dest.Write (this.TEAMWORK_WEIGHT);
			dest.Write (this.TRI_ROCKET);
			dest.Write (this.GOLDEN_ROCKET);
			dest.Write (this.GIANT_BANANA);
			dest.Write (this.TRI_BANANA);
			dest.Write (this.TRI_WATER_FLY);
			dest.Write (this.GIANT_WATER_BOMB);
			dest.Write (this.GIANT_UFO);
			dest.Write (this.GOLDEN_GUARD);
			dest.Write (this.POISON_WATER_BOMB);
			return this;
		}
		
		/// <summary>
		/// Uses the same 28-byte layout as the BinaryReader overload but takes the bytes from a
		/// DataStreamReader. The two overloads must keep the same field order.
		/// </summary>
		public override RushPacket Read (DataStreamReader from_)
		{
			this.rank_num = from_.ReadByte ();
			this.BOOSTER = from_.ReadByte ();
			this.BANANA = from_.ReadByte ();
			this.UFO = from_.ReadByte ();
			this.WATER_FLY = from_.ReadByte ();
			this.WATER_BOMB = from_.ReadByte ();
			this.GUARD = from_.ReadByte ();
			this.ROCKET = from_.ReadByte ();
			this.TRACE_ROCKET = from_.ReadByte ();
			this.TELEPORT = from_.ReadByte ();
			this.OCTOPUS = from_.ReadByte ();
			this.MAGNET = from_.ReadByte ();
			this.BOMB = from_.ReadByte ();
			this.COIN = from_.ReadByte ();
			this.WEIGHT = from_.ReadByte ();
			this.BLACK_ANGEL = from_.ReadByte ();
			this.TEAM_BOOSTER = from_.ReadByte ();
			this.TEAM_GUARD = from_.ReadByte ();
			this.TEAMWORK_WEIGHT = from_.ReadByte ();
			this.TRI_ROCKET = from_.ReadByte ();
			this.GOLDEN_ROCKET = from_.ReadByte ();
			this.GIANT_BANANA = from_.ReadByte ();
			this.TRI_BANANA = from_.ReadByte ();
			this.TRI_WATER_FLY = from_.ReadByte ();
			this.GIANT_WATER_BOMB = from_.ReadByte ();
			this.GIANT_UFO = from_.ReadByte ();
			this.GOLDEN_GUARD = from_.ReadByte ();
			this.POISON_WATER_BOMB = from_.ReadByte ();
			return this;
		}
	}

}
