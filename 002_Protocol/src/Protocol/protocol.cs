/*
 * Defines three configuration records that move as binary packets through the RushPacket base: a
 * sport entry with up to three item groups, a track definition and a treasure row. Each record
 * keeps its values in private fields, which are reached through getters and chaining setters
 * tagged with InvarRule. Write and the Read overloads serialize the fields in one fixed order, so
 * bytes written by Write decode correctly only while every reader keeps that same order. Copy and
 * Reuse let one instance be refilled instead of allocating another, and ToString and ToStringXml
 * render the same fields as text. Warnings 618 and 1591 are switched off for the namespace and
 * switched back on after it.
 */
#pragma warning disable 618,1591
namespace Protocol
{
	using System;
	using System.IO;
	using System.Text;
	using SelriRex;
	using Invar;

	/// <summary>
	/// Sport record of twenty-two fields. The last twelve form three groups of four ints (type,
	/// num, idx, life), told apart only by the suffixes none, 2 and 3, and each group is read and
	/// written in that type, num, idx, life order.
	/// </summary>
	public sealed class t_conf_sport : RushPacket
	{
/// <summary>
/// Int fields start at -1, string fields at string.Empty and byte fields at 0. Reuse restores
/// exactly these values, so a fresh instance and a reused one serialize to the same bytes.
/// </summary>
private int idx = -1;
private string sport_name = string.Empty;
private byte sport_type;
private byte show_style_type;
private string background_resource = string.Empty;
private int turn_url_type = -1;
private string sport_desc = string.Empty;
private int cond_rmb_value = -1;
/// <summary>
/// start_time and end_time are plain strings and are never parsed here. They travel as
/// length-prefixed UTF-8 like the other strings.
/// </summary>
private string start_time = string.Empty;
private string end_time = string.Empty;
private int item_type = -1;
private int item_num = -1;
private int item_idx = -1;
private int item_life = -1;
private int item_type2 = -1;
private int item_num2 = -1;
private int item_idx2 = -1;
private int item_life2 = -1;
private int item_type3 = -1;
private int item_num3 = -1;
private int item_idx3 = -1;
private int item_life3 = -1;


		// constructor
		public t_conf_sport()
		{
		}

		/// <summary>
		/// Copies every field from another instance into this one and returns this for chaining.
		/// Strings are assigned by reference, which is harmless because .NET strings are immutable.
		/// </summary>
		public t_conf_sport Copy(t_conf_sport from)
		{
			// The null check makes Copy(null) a no-op rather than a NullReferenceException, and
			// copying onto itself is skipped. This instance is returned in both cases.
			if(this!=from && from!=null)
			{
				idx = from.idx;
				sport_name = from.sport_name;
				sport_type = from.sport_type;
				show_style_type = from.show_style_type;
				background_resource = from.background_resource;
				turn_url_type = from.turn_url_type;
				sport_desc = from.sport_desc;
				cond_rmb_value = from.cond_rmb_value;
				start_time = from.start_time;
				end_time = from.end_time;
				item_type = from.item_type;
				item_num = from.item_num;
				item_idx = from.item_idx;
				item_life = from.item_life;
				item_type2 = from.item_type2;
				item_num2 = from.item_num2;
				item_idx2 = from.item_idx2;
				item_life2 = from.item_life2;
				item_type3 = from.item_type3;
				item_num3 = from.item_num3;
				item_idx3 = from.item_idx3;
				item_life3 = from.item_life3;
			}
			return this;
		}

		/// <summary>
		/// Each getter and setter carries InvarRule with a wire type name and an index. The index
		/// matches the field's position in the Read and Write order; for example,
		/// background_resource is the fifth value on the wire and carries "4".
		/// </summary>
		[InvarRule("string", "4")]
		public string GetBackground_resource()
		{
			return background_resource;
		}

		[InvarRule("int32", "7")]
		public int GetCond_rmb_value()
		{
			return cond_rmb_value;
		}

		[InvarRule("string", "9")]
		public string GetEnd_time()
		{
			return end_time;
		}

		[InvarRule("int32", "0")]
		public int GetIdx()
		{
			return idx;
		}

		/// <summary>
		/// The three item groups take consecutive index blocks: 10 to 13 for the first, 14 to 17
		/// for the second and 18 to 21 for the third, each in type, num, idx, life order.
		/// </summary>
		[InvarRule("int32", "12")]
		public int GetItem_idx()
		{
			return item_idx;
		}

		[InvarRule("int32", "16")]
		public int GetItem_idx2()
		{
			return item_idx2;
		}

		[InvarRule("int32", "20")]
		public int GetItem_idx3()
		{
			return item_idx3;
		}

		[InvarRule("int32", "13")]
		public int GetItem_life()
		{
			return item_life;
		}

		[InvarRule("int32", "17")]
		public int GetItem_life2()
		{
			return item_life2;
		}

		[InvarRule("int32", "21")]
		public int GetItem_life3()
		{
			return item_life3;
		}

		[InvarRule("int32", "11")]
		public int GetItem_num()
		{
			return item_num;
		}

		[InvarRule("int32", "15")]
		public int GetItem_num2()
		{
			return item_num2;
		}

		[InvarRule("int32", "19")]
		public int GetItem_num3()
		{
			return item_num3;
		}

		[InvarRule("int32", "10")]
		public int GetItem_type()
		{
			return item_type;
		}

		[InvarRule("int32", "14")]
		public int GetItem_type2()
		{
			return item_type2;
		}

		[InvarRule("int32", "18")]
		public int GetItem_type3()
		{
			return item_type3;
		}

		/// <summary>
		/// show_style_type and sport_type are uint8 on the wire, so their values must fit 0 to 255.
		/// They default to 0 rather than the -1 used by the int fields.
		/// </summary>
		[InvarRule("uint8", "3")]
		public byte GetShow_style_type()
		{
			return show_style_type;
		}

		[InvarRule("string", "6")]
		public string GetSport_desc()
		{
			return sport_desc;
		}

		[InvarRule("string", "1")]
		public string GetSport_name()
		{
			return sport_name;
		}

		[InvarRule("uint8", "2")]
		public byte GetSport_type()
		{
			return sport_type;
		}

		[InvarRule("string", "8")]
		public string GetStart_time()
		{
			return start_time;
		}

		[InvarRule("int32", "5")]
		public int GetTurn_url_type()
		{
			return turn_url_type;
		}

		/// <summary>
		/// Decodes every field in wire order from a BinaryReader positioned at the start of this
		/// record, overwrites the fields and returns this. Int32 values are four little-endian
		/// bytes; a string is an Int32 byte count followed by that many UTF-8 bytes. Nothing in the
		/// stream marks which field is which, so this order must match Write exactly.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
				idx = from_.ReadInt32();
				// The inner ReadInt32 runs first and supplies the byte count to ReadBytes; for
				// example, bytes 03 00 00 00 61 62 63 decode to "abc". A negative count makes
				// ReadBytes throw. If the stream ends early, ReadBytes returns fewer bytes and the
				// string comes out shorter.
				sport_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				// These two fields are single bytes, not Int32, so each advances the stream by one
				// byte.
				sport_type = from_.ReadByte();
				show_style_type = from_.ReadByte();
				background_resource = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				turn_url_type = from_.ReadInt32();
				sport_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				cond_rmb_value = from_.ReadInt32();
				start_time = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				end_time = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				// The item groups follow as twelve consecutive Int32 values, 48 bytes in all.
				item_type = from_.ReadInt32();
				item_num = from_.ReadInt32();
				item_idx = from_.ReadInt32();
				item_life = from_.ReadInt32();
				item_type2 = from_.ReadInt32();
				item_num2 = from_.ReadInt32();
				item_idx2 = from_.ReadInt32();
				item_life2 = from_.ReadInt32();
				item_type3 = from_.ReadInt32();
				item_num3 = from_.ReadInt32();
				item_idx3 = from_.ReadInt32();
				item_life3 = from_.ReadInt32();
			return this;
		}

		/// <summary>
		/// Resets every field to its initializer value and returns this, so one instance can be
		/// cleared before Read or the setters fill it again.
		/// </summary>
		public t_conf_sport Reuse()
		{
				idx = -1;
				sport_name = string.Empty;
				// Byte fields go back to 0, not -1, matching their declarations.
				sport_type = 0;
				show_style_type = 0;
				background_resource = string.Empty;
				turn_url_type = -1;
				sport_desc = string.Empty;
				cond_rmb_value = -1;
				start_time = string.Empty;
				end_time = string.Empty;
				item_type = -1;
				item_num = -1;
				item_idx = -1;
				item_life = -1;
				item_type2 = -1;
				item_num2 = -1;
				item_idx2 = -1;
				item_life2 = -1;
				item_type3 = -1;
				item_num3 = -1;
				item_idx3 = -1;
				item_life3 = -1;
			return this;
		}

		/// <summary>
		/// Setters assign without validation and return this, so calls can be chained, as in
		/// SetIdx(1).SetSport_name("x"). A null string is stored as given, but Write then fails,
		/// because Encoding.UTF8.GetBytes throws ArgumentNullException on null.
		/// </summary>
		[InvarRule("string", "4")]
		public t_conf_sport SetBackground_resource(string value)
		{
			background_resource = value;
			return this;
		}

		[InvarRule("int32", "7")]
		public t_conf_sport SetCond_rmb_value(int value)
		{
			cond_rmb_value = value;
			return this;
		}

		[InvarRule("string", "9")]
		public t_conf_sport SetEnd_time(string value)
		{
			end_time = value;
			return this;
		}

		[InvarRule("int32", "0")]
		public t_conf_sport SetIdx(int value)
		{
			idx = value;
			return this;
		}

		[InvarRule("int32", "12")]
		public t_conf_sport SetItem_idx(int value)
		{
			item_idx = value;
			return this;
		}

		[InvarRule("int32", "16")]
		public t_conf_sport SetItem_idx2(int value)
		{
			item_idx2 = value;
			return this;
		}

		[InvarRule("int32", "20")]
		public t_conf_sport SetItem_idx3(int value)
		{
			item_idx3 = value;
			return this;
		}

		[InvarRule("int32", "13")]
		public t_conf_sport SetItem_life(int value)
		{
			item_life = value;
			return this;
		}

		[InvarRule("int32", "17")]
		public t_conf_sport SetItem_life2(int value)
		{
			item_life2 = value;
			return this;
		}

		[InvarRule("int32", "21")]
		public t_conf_sport SetItem_life3(int value)
		{
			item_life3 = value;
			return this;
		}

		[InvarRule("int32", "11")]
		public t_conf_sport SetItem_num(int value)
		{
			item_num = value;
			return this;
		}

		[InvarRule("int32", "15")]
		public t_conf_sport SetItem_num2(int value)
		{
			item_num2 = value;
			return this;
		}

		[InvarRule("int32", "19")]
		public t_conf_sport SetItem_num3(int value)
		{
			item_num3 = value;
			return this;
		}

		[InvarRule("int32", "10")]
		public t_conf_sport SetItem_type(int value)
		{
			item_type = value;
			return this;
		}

		[InvarRule("int32", "14")]
		public t_conf_sport SetItem_type2(int value)
		{
			item_type2 = value;
			return this;
		}

		[InvarRule("int32", "18")]
		public t_conf_sport SetItem_type3(int value)
		{
			item_type3 = value;
			return this;
		}

		[InvarRule("uint8", "3")]
		public t_conf_sport SetShow_style_type(byte value)
		{
			show_style_type = value;
			return this;
		}

		[InvarRule("string", "6")]
		public t_conf_sport SetSport_desc(string value)
		{
			sport_desc = value;
			return this;
		}

		[InvarRule("string", "1")]
		public t_conf_sport SetSport_name(string value)
		{
			sport_name = value;
			return this;
		}

		[InvarRule("uint8", "2")]
		public t_conf_sport SetSport_type(byte value)
		{
			sport_type = value;
			return this;
		}

		[InvarRule("string", "8")]
		public t_conf_sport SetStart_time(string value)
		{
			start_time = value;
			return this;
		}

		[InvarRule("int32", "5")]
		public t_conf_sport SetTurn_url_type(int value)
		{
			turn_url_type = value;
			return this;
		}

		/// <summary>
		/// Builds a one-line debug form such as { Protocol.t_conf_sport, idx:1, sport_name:"x", ...
		/// } with the fields in wire order. String values are wrapped in double quotes as they
		/// stand, and numbers appear bare.
		/// </summary>
		public override String ToString()
		{
			StringBuilder t_temp = new StringBuilder();

			t_temp.Append("{ ");
			// GetType().ToString() yields the namespace-qualified type name, here
			// Protocol.t_conf_sport.
			t_temp.Append(GetType().ToString());
			t_temp.Append(", idx:");
			t_temp.Append(idx.ToString());
			t_temp.Append(", sport_name:");
			// A null string concatenates as empty, so a null field prints as "" here even though
			// Write would reject it.
			t_temp.Append("\"" + sport_name + "\"");
			t_temp.Append(", sport_type:");
			t_temp.Append(sport_type.ToString());
			t_temp.Append(", show_style_type:");
			t_temp.Append(show_style_type.ToString());
			t_temp.Append(", background_resource:");
			t_temp.Append("\"" + background_resource + "\"");
			t_temp.Append(", turn_url_type:");
			t_temp.Append(turn_url_type.ToString());
			t_temp.Append(", sport_desc:");
			t_temp.Append("\"" + sport_desc + "\"");
			t_temp.Append(", cond_rmb_value:");
			t_temp.Append(cond_rmb_value.ToString());
			t_temp.Append(", start_time:");
			t_temp.Append("\"" + start_time + "\"");
			t_temp.Append(", end_time:");
			t_temp.Append("\"" + end_time + "\"");
			t_temp.Append(", item_type:");
			t_temp.Append(item_type.ToString());
			t_temp.Append(", item_num:");
			t_temp.Append(item_num.ToString());
			t_temp.Append(", item_idx:");
			t_temp.Append(item_idx.ToString());
			t_temp.Append(", item_life:");
			t_temp.Append(item_life.ToString());
			t_temp.Append(", item_type2:");
			t_temp.Append(item_type2.ToString());
			t_temp.Append(", item_num2:");
			t_temp.Append(item_num2.ToString());
			t_temp.Append(", item_idx2:");
			t_temp.Append(item_idx2.ToString());
			t_temp.Append(", item_life2:");
			t_temp.Append(item_life2.ToString());
			t_temp.Append(", item_type3:");
			t_temp.Append(item_type3.ToString());
			t_temp.Append(", item_num3:");
			t_temp.Append(item_num3.ToString());
			t_temp.Append(", item_idx3:");
			t_temp.Append(item_idx3.ToString());
			t_temp.Append(", item_life3:");
			t_temp.Append(item_life3.ToString());
			t_temp.Append(" }");

			return t_temp.ToString();
		}

		/// <summary>
		/// Renders the record as one XML element whose tag is the name argument and whose
		/// attributes are the fields in wire order. For example, ToStringXml("sport") gives
		/// &lt;sport idx="1" sport_name="x" .../&gt;, with values inserted as they stand.
		/// </summary>
		public string ToStringXml(string name)
		{
			// t_temp2 collects the attributes, t_temp3 holds element content, and t_temp1
			// assembles the final element from the two.
			StringBuilder t_temp1 = new StringBuilder();
			StringBuilder t_temp2 = new StringBuilder();
			StringBuilder t_temp3 = new StringBuilder();

			t_temp2.Append(" idx=\"");
			t_temp2.Append(idx.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" sport_name=\"");
			t_temp2.Append(sport_name);
			t_temp2.Append("\"");
			t_temp2.Append(" sport_type=\"");
			t_temp2.Append(sport_type.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" show_style_type=\"");
			t_temp2.Append(show_style_type.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" background_resource=\"");
			t_temp2.Append(background_resource);
			t_temp2.Append("\"");
			t_temp2.Append(" turn_url_type=\"");
			t_temp2.Append(turn_url_type.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" sport_desc=\"");
			t_temp2.Append(sport_desc);
			t_temp2.Append("\"");
			t_temp2.Append(" cond_rmb_value=\"");
			t_temp2.Append(cond_rmb_value.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" start_time=\"");
			t_temp2.Append(start_time);
			t_temp2.Append("\"");
			t_temp2.Append(" end_time=\"");
			t_temp2.Append(end_time);
			t_temp2.Append("\"");
			t_temp2.Append(" item_type=\"");
			t_temp2.Append(item_type.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_num=\"");
			t_temp2.Append(item_num.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_idx=\"");
			t_temp2.Append(item_idx.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_life=\"");
			t_temp2.Append(item_life.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_type2=\"");
			t_temp2.Append(item_type2.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_num2=\"");
			t_temp2.Append(item_num2.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_idx2=\"");
			t_temp2.Append(item_idx2.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_life2=\"");
			t_temp2.Append(item_life2.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_type3=\"");
			t_temp2.Append(item_type3.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_num3=\"");
			t_temp2.Append(item_num3.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_idx3=\"");
			t_temp2.Append(item_idx3.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_life3=\"");
			t_temp2.Append(item_life3.ToString());
			t_temp2.Append("\"");

			t_temp1.Append("<");
			t_temp1.Append(name);
			t_temp1.Append(t_temp2);
			// An empty t_temp3 produces a self-closing tag. Any content goes between an opening
			// tag and a matching </name> closing tag.
			if (t_temp3.Length == 0)
			{
				t_temp1.Append("/>");
			}
			else
			{
				t_temp1.Append(">");
				t_temp1.Append(t_temp3);
				t_temp1.Append("</");
				t_temp1.Append(name);
				t_temp1.Append(">");
			}

			return t_temp1.ToString();
		}

		/// <summary>
		/// Encodes the fields in the same order Read decodes them and returns this. Each string is
		/// converted to UTF-8 first, and its byte count, not its character count, is written as the
		/// Int32 prefix: "é" becomes prefix 2 followed by bytes C3 A9.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest)
		{
				dest.Write((Int32)idx);
				// The string is encoded once into a local array, so the length prefix and the
				// payload come from the same bytes.
				byte[] t_sport_name = Encoding.UTF8.GetBytes(sport_name);
				dest.Write((Int32)t_sport_name.Length);
				dest.Write((Byte[])t_sport_name);
				// The casts to byte and Int32 select the BinaryWriter.Write overload, which fixes
				// each field's width at 1 byte for byte fields and 4 bytes for each int.
				dest.Write((byte)sport_type);
				dest.Write((byte)show_style_type);
				byte[] t_background_resource = Encoding.UTF8.GetBytes(background_resource);
				dest.Write((Int32)t_background_resource.Length);
				dest.Write((Byte[])t_background_resource);
				dest.Write((Int32)turn_url_type);
				byte[] t_sport_desc = Encoding.UTF8.GetBytes(sport_desc);
				dest.Write((Int32)t_sport_desc.Length);
				dest.Write((Byte[])t_sport_desc);
				dest.Write((Int32)cond_rmb_value);
				byte[] t_start_time = Encoding.UTF8.GetBytes(start_time);
				dest.Write((Int32)t_start_time.Length);
				dest.Write((Byte[])t_start_time);
				byte[] t_end_time = Encoding.UTF8.GetBytes(end_time);
				dest.Write((Int32)t_end_time.Length);
				dest.Write((Byte[])t_end_time);
				dest.Write((Int32)item_type);
				dest.Write((Int32)item_num);
				dest.Write((Int32)item_idx);
				dest.Write((Int32)item_life);
				dest.Write((Int32)item_type2);
				dest.Write((Int32)item_num2);
				dest.Write((Int32)item_idx2);
				dest.Write((Int32)item_life2);
				dest.Write((Int32)item_type3);
				dest.Write((Int32)item_num3);
				dest.Write((Int32)item_idx3);
				dest.Write((Int32)item_life3);
			return this;
		}

		/// <summary>
		/// A second decoding path that reads the same sequence from a DataStreamReader. A change to
		/// any field's order or width has to be made here, in the BinaryReader overload and in
		/// Write together.
		/// </summary>
		public override RushPacket Read(DataStreamReader from_)
		{
				idx = from_.ReadInt32();
				sport_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				sport_type = from_.ReadByte();
				show_style_type = from_.ReadByte();
				background_resource = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				turn_url_type = from_.ReadInt32();
				sport_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				cond_rmb_value = from_.ReadInt32();
				start_time = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				end_time = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				item_type = from_.ReadInt32();
				item_num = from_.ReadInt32();
				item_idx = from_.ReadInt32();
				item_life = from_.ReadInt32();
				item_type2 = from_.ReadInt32();
				item_num2 = from_.ReadInt32();
				item_idx2 = from_.ReadInt32();
				item_life2 = from_.ReadInt32();
				item_type3 = from_.ReadInt32();
				item_num3 = from_.ReadInt32();
				item_idx3 = from_.ReadInt32();
				item_life3 = from_.ReadInt32();
			return this;
		}
	}

	/// <summary>
	/// Track definition record of eight fields: idx, four strings, maxlap and two uint8 values.
	/// They are serialized in the order idx, asset, maxlap, medaltime, name, theme,
	/// item_box_config, match_type.
	/// </summary>
	public sealed class t_conf_track_definition : RushPacket
	{
/// <summary>
/// Ints default to -1, strings to string.Empty and the two byte fields to 0. Reuse restores the
/// same values.
/// </summary>
private int idx = -1;
private string asset = string.Empty;
private int maxlap = -1;
/// <summary>
/// medaltime is a string, not a number, and travels as a length-prefixed UTF-8 value like asset and
/// name.
/// </summary>
private string medaltime = string.Empty;
private string name = string.Empty;
private byte theme;
private string item_box_config = string.Empty;
private byte match_type;


		// constructor
		public t_conf_track_definition()
		{
		}

		/// <summary>
		/// Copies field by field with the same self and null guard as the sport record, and returns
		/// this either way.
		/// </summary>
		public t_conf_track_definition Copy(t_conf_track_definition from)
		{
			if(this!=from && from!=null)
			{
				idx = from.idx;
				asset = from.asset;
				maxlap = from.maxlap;
				medaltime = from.medaltime;
				name = from.name;
				theme = from.theme;
				item_box_config = from.item_box_config;
				match_type = from.match_type;
			}
			return this;
		}

		/// <summary>
		/// The InvarRule indices here run from 0 to 7 and follow the wire order, so asset, at "1",
		/// is read right after idx.
		/// </summary>
		[InvarRule("string", "1")]
		public string GetAsset()
		{
			return asset;
		}

		[InvarRule("int32", "0")]
		public int GetIdx()
		{
			return idx;
		}

		[InvarRule("string", "6")]
		public string GetItem_box_config()
		{
			return item_box_config;
		}

		[InvarRule("uint8", "7")]
		public byte GetMatch_type()
		{
			return match_type;
		}

		[InvarRule("int32", "2")]
		public int GetMaxlap()
		{
			return maxlap;
		}

		[InvarRule("string", "3")]
		public string GetMedaltime()
		{
			return medaltime;
		}

		[InvarRule("string", "4")]
		public string GetName()
		{
			return name;
		}

		[InvarRule("uint8", "5")]
		public byte GetTheme()
		{
			return theme;
		}

		/// <summary>
		/// Reads the eight fields in wire order; theme and match_type take one byte each. With all
		/// strings empty, the record occupies 4+4+4+4+4+1+4+1 = 26 bytes.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
				idx = from_.ReadInt32();
				asset = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				maxlap = from_.ReadInt32();
				medaltime = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				theme = from_.ReadByte();
				item_box_config = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				match_type = from_.ReadByte();
			return this;
		}

		/// <summary>
		/// Restores the initializer values and returns this, so the instance can be refilled.
		/// </summary>
		public t_conf_track_definition Reuse()
		{
				idx = -1;
				asset = string.Empty;
				maxlap = -1;
				medaltime = string.Empty;
				name = string.Empty;
				theme = 0;
				item_box_config = string.Empty;
				match_type = 0;
			return this;
		}

		/// <summary>
		/// Setters store the value without checks and return this for chaining. A null string is
		/// accepted here but makes Write throw from Encoding.UTF8.GetBytes.
		/// </summary>
		[InvarRule("string", "1")]
		public t_conf_track_definition SetAsset(string value)
		{
			asset = value;
			return this;
		}

		[InvarRule("int32", "0")]
		public t_conf_track_definition SetIdx(int value)
		{
			idx = value;
			return this;
		}

		[InvarRule("string", "6")]
		public t_conf_track_definition SetItem_box_config(string value)
		{
			item_box_config = value;
			return this;
		}

		[InvarRule("uint8", "7")]
		public t_conf_track_definition SetMatch_type(byte value)
		{
			match_type = value;
			return this;
		}

		[InvarRule("int32", "2")]
		public t_conf_track_definition SetMaxlap(int value)
		{
			maxlap = value;
			return this;
		}

		[InvarRule("string", "3")]
		public t_conf_track_definition SetMedaltime(string value)
		{
			medaltime = value;
			return this;
		}

		[InvarRule("string", "4")]
		public t_conf_track_definition SetName(string value)
		{
			name = value;
			return this;
		}

		[InvarRule("uint8", "5")]
		public t_conf_track_definition SetTheme(byte value)
		{
			theme = value;
			return this;
		}

		/// <summary>
		/// Debug text in wire order with quoted strings, for example {
		/// Protocol.t_conf_track_definition, idx:3, asset:"a", ... }.
		/// </summary>
		public override String ToString()
		{
			StringBuilder t_temp = new StringBuilder();

			t_temp.Append("{ ");
			t_temp.Append(GetType().ToString());
			t_temp.Append(", idx:");
			t_temp.Append(idx.ToString());
			t_temp.Append(", asset:");
			t_temp.Append("\"" + asset + "\"");
			t_temp.Append(", maxlap:");
			t_temp.Append(maxlap.ToString());
			t_temp.Append(", medaltime:");
			t_temp.Append("\"" + medaltime + "\"");
			t_temp.Append(", name:");
			t_temp.Append("\"" + name + "\"");
			t_temp.Append(", theme:");
			t_temp.Append(theme.ToString());
			t_temp.Append(", item_box_config:");
			t_temp.Append("\"" + item_box_config + "\"");
			t_temp.Append(", match_type:");
			t_temp.Append(match_type.ToString());
			t_temp.Append(" }");

			return t_temp.ToString();
		}

		/// <summary>
		/// The parameter name shadows the field name. Inside this method, name is the element tag
		/// and the field can only be reached through this.name.
		/// </summary>
		public string ToStringXml(string name)
		{
			StringBuilder t_temp1 = new StringBuilder();
			StringBuilder t_temp2 = new StringBuilder();
			StringBuilder t_temp3 = new StringBuilder();

			t_temp2.Append(" idx=\"");
			t_temp2.Append(idx.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" asset=\"");
			t_temp2.Append(asset);
			t_temp2.Append("\"");
			t_temp2.Append(" maxlap=\"");
			t_temp2.Append(maxlap.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" medaltime=\"");
			t_temp2.Append(medaltime);
			t_temp2.Append("\"");
			t_temp2.Append(" name=\"");
			// this.name is required here; plain name would repeat the tag argument as the
			// attribute value.
			t_temp2.Append(this.name);
			t_temp2.Append("\"");
			t_temp2.Append(" theme=\"");
			t_temp2.Append(theme.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_box_config=\"");
			t_temp2.Append(item_box_config);
			t_temp2.Append("\"");
			t_temp2.Append(" match_type=\"");
			t_temp2.Append(match_type.ToString());
			t_temp2.Append("\"");

			// The tag comes from the parameter, and with t_temp3 empty the element closes itself.
			t_temp1.Append("<");
			t_temp1.Append(name);
			t_temp1.Append(t_temp2);
			if (t_temp3.Length == 0)
			{
				t_temp1.Append("/>");
			}
			else
			{
				t_temp1.Append(">");
				t_temp1.Append(t_temp3);
				t_temp1.Append("</");
				t_temp1.Append(name);
				t_temp1.Append(">");
			}

			return t_temp1.ToString();
		}

		/// <summary>
		/// Writes the fields in the order both Read overloads expect. A string of n UTF-8 bytes
		/// costs 4 + n bytes; for example, the name "ab" adds 6 bytes.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest)
		{
				dest.Write((Int32)idx);
				byte[] t_asset = Encoding.UTF8.GetBytes(asset);
				dest.Write((Int32)t_asset.Length);
				dest.Write((Byte[])t_asset);
				dest.Write((Int32)maxlap);
				byte[] t_medaltime = Encoding.UTF8.GetBytes(medaltime);
				dest.Write((Int32)t_medaltime.Length);
				dest.Write((Byte[])t_medaltime);
				// Here name refers to the field, since no parameter shadows it in Write.
				byte[] t_name = Encoding.UTF8.GetBytes(name);
				dest.Write((Int32)t_name.Length);
				dest.Write((Byte[])t_name);
				dest.Write((byte)theme);
				byte[] t_item_box_config = Encoding.UTF8.GetBytes(item_box_config);
				dest.Write((Int32)t_item_box_config.Length);
				dest.Write((Byte[])t_item_box_config);
				dest.Write((byte)match_type);
			return this;
		}

		/// <summary>
		/// Mirrors the BinaryReader overload for a DataStreamReader; both readers and Write must
		/// keep the same order.
		/// </summary>
		public override RushPacket Read(DataStreamReader from_)
		{
				idx = from_.ReadInt32();
				asset = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				maxlap = from_.ReadInt32();
				medaltime = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				theme = from_.ReadByte();
				item_box_config = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
				match_type = from_.ReadByte();
			return this;
		}
	}

	/// <summary>
	/// Treasure record of nine fields: six ints (idx, chance_from, chance_to, item_num, item_idx,
	/// fixed_item_num) and three bytes (item_type, fixed_item_type, show_notice). Its Read and
	/// Write also pass the instance to WriteLogToFile after the fields are processed.
	/// </summary>
	public sealed class t_conf_treasure : RushPacket
	{
/// <summary>
/// Ints start at -1 and the three byte fields at 0; Reuse restores these values.
/// </summary>
private int idx = -1;
/// <summary>
/// chance_from and chance_to are stored and transmitted as two independent Int32 values, and no
/// ordering between them is checked here.
/// </summary>
private int chance_from = -1;
private int chance_to = -1;
private byte item_type;
private int item_num = -1;
private int item_idx = -1;
private byte fixed_item_type;
private int fixed_item_num = -1;
private byte show_notice;


		// constructor
		public t_conf_treasure()
		{
		}

		/// <summary>
		/// Copies all nine fields unless from is null or this instance, then returns this.
		/// </summary>
		public t_conf_treasure Copy(t_conf_treasure from)
		{
			if(this!=from && from!=null)
			{
				idx = from.idx;
				chance_from = from.chance_from;
				chance_to = from.chance_to;
				item_type = from.item_type;
				item_num = from.item_num;
				item_idx = from.item_idx;
				fixed_item_type = from.fixed_item_type;
				fixed_item_num = from.fixed_item_num;
				show_notice = from.show_notice;
			}
			return this;
		}

		/// <summary>
		/// InvarRule indices 0 to 8 match the wire order, so chance_from ("1") and chance_to ("2")
		/// directly follow idx.
		/// </summary>
		[InvarRule("int32", "1")]
		public int GetChance_from()
		{
			return chance_from;
		}

		[InvarRule("int32", "2")]
		public int GetChance_to()
		{
			return chance_to;
		}

		[InvarRule("int32", "7")]
		public int GetFixed_item_num()
		{
			return fixed_item_num;
		}

		[InvarRule("uint8", "6")]
		public byte GetFixed_item_type()
		{
			return fixed_item_type;
		}

		[InvarRule("int32", "0")]
		public int GetIdx()
		{
			return idx;
		}

		[InvarRule("int32", "5")]
		public int GetItem_idx()
		{
			return item_idx;
		}

		[InvarRule("int32", "4")]
		public int GetItem_num()
		{
			return item_num;
		}

		/// <summary>
		/// item_type is uint8 here, while the sport record stores its item_type fields as int32.
		/// </summary>
		[InvarRule("uint8", "3")]
		public byte GetItem_type()
		{
			return item_type;
		}

		[InvarRule("uint8", "8")]
		public byte GetShow_notice()
		{
			return show_notice;
		}

		/// <summary>
		/// Reads nine fields in wire order: three ints, a byte, two ints, a byte, an int and a
		/// byte. That is 4*6 + 3 = 27 bytes, with no strings in this record.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
				idx = from_.ReadInt32();
				chance_from = from_.ReadInt32();
				chance_to = from_.ReadInt32();
				item_type = from_.ReadByte();
				item_num = from_.ReadInt32();
				item_idx = from_.ReadInt32();
				fixed_item_type = from_.ReadByte();
				fixed_item_num = from_.ReadInt32();
				show_notice = from_.ReadByte();

                // Logging runs only after every field has been read, so the logged object carries
                // the decoded values. If a read throws, nothing is logged.
                WriteLogToFile.Instance.ReceiveMessage(this);

			return this;
		}

		/// <summary>
		/// Returns every field to its initializer value and returns this, so the instance can be
		/// reused.
		/// </summary>
		public t_conf_treasure Reuse()
		{
				idx = -1;
				chance_from = -1;
				chance_to = -1;
				item_type = 0;
				item_num = -1;
				item_idx = -1;
				fixed_item_type = 0;
				fixed_item_num = -1;
				show_notice = 0;
			return this;
		}

		/// <summary>
		/// Setters store values without range checks, byte setters accept only 0 to 255 by their
		/// type, and each setter returns this for chaining.
		/// </summary>
		[InvarRule("int32", "1")]
		public t_conf_treasure SetChance_from(int value)
		{
			chance_from = value;
			return this;
		}

		[InvarRule("int32", "2")]
		public t_conf_treasure SetChance_to(int value)
		{
			chance_to = value;
			return this;
		}

		[InvarRule("int32", "7")]
		public t_conf_treasure SetFixed_item_num(int value)
		{
			fixed_item_num = value;
			return this;
		}

		[InvarRule("uint8", "6")]
		public t_conf_treasure SetFixed_item_type(byte value)
		{
			fixed_item_type = value;
			return this;
		}

		[InvarRule("int32", "0")]
		public t_conf_treasure SetIdx(int value)
		{
			idx = value;
			return this;
		}

		[InvarRule("int32", "5")]
		public t_conf_treasure SetItem_idx(int value)
		{
			item_idx = value;
			return this;
		}

		[InvarRule("int32", "4")]
		public t_conf_treasure SetItem_num(int value)
		{
			item_num = value;
			return this;
		}

		[InvarRule("uint8", "3")]
		public t_conf_treasure SetItem_type(byte value)
		{
			item_type = value;
			return this;
		}

		[InvarRule("uint8", "8")]
		public t_conf_treasure SetShow_notice(byte value)
		{
			show_notice = value;
			return this;
		}

		/// <summary>
		/// Debug text in wire order, for example { Protocol.t_conf_treasure, idx:1, chance_from:0,
		/// ... }. No field is a string, so nothing is quoted.
		/// </summary>
		public override String ToString()
		{
			StringBuilder t_temp = new StringBuilder();

			t_temp.Append("{ ");
			t_temp.Append(GetType().ToString());
			t_temp.Append(", idx:");
			t_temp.Append(idx.ToString());
			t_temp.Append(", chance_from:");
			t_temp.Append(chance_from.ToString());
			t_temp.Append(", chance_to:");
			t_temp.Append(chance_to.ToString());
			t_temp.Append(", item_type:");
			t_temp.Append(item_type.ToString());
			t_temp.Append(", item_num:");
			t_temp.Append(item_num.ToString());
			t_temp.Append(", item_idx:");
			t_temp.Append(item_idx.ToString());
			t_temp.Append(", fixed_item_type:");
			t_temp.Append(fixed_item_type.ToString());
			t_temp.Append(", fixed_item_num:");
			t_temp.Append(fixed_item_num.ToString());
			t_temp.Append(", show_notice:");
			t_temp.Append(show_notice.ToString());
			t_temp.Append(" }");

			return t_temp.ToString();
		}

		/// <summary>
		/// XML form with one attribute per field, in wire order, under the tag given by name; for
		/// example &lt;row idx="1" chance_from="0" .../&gt;.
		/// </summary>
		public string ToStringXml(string name)
		{
			StringBuilder t_temp1 = new StringBuilder();
			StringBuilder t_temp2 = new StringBuilder();
			StringBuilder t_temp3 = new StringBuilder();

			t_temp2.Append(" idx=\"");
			t_temp2.Append(idx.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" chance_from=\"");
			t_temp2.Append(chance_from.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" chance_to=\"");
			t_temp2.Append(chance_to.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_type=\"");
			t_temp2.Append(item_type.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_num=\"");
			t_temp2.Append(item_num.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" item_idx=\"");
			t_temp2.Append(item_idx.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" fixed_item_type=\"");
			t_temp2.Append(fixed_item_type.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" fixed_item_num=\"");
			t_temp2.Append(fixed_item_num.ToString());
			t_temp2.Append("\"");
			t_temp2.Append(" show_notice=\"");
			t_temp2.Append(show_notice.ToString());
			t_temp2.Append("\"");

			// The output is self-closing whenever t_temp3 holds no content.
			t_temp1.Append("<");
			t_temp1.Append(name);
			t_temp1.Append(t_temp2);
			if (t_temp3.Length == 0)
			{
				t_temp1.Append("/>");
			}
			else
			{
				t_temp1.Append(">");
				t_temp1.Append(t_temp3);
				t_temp1.Append("</");
				t_temp1.Append(name);
				t_temp1.Append(">");
			}

			return t_temp1.ToString();
		}

		/// <summary>
		/// Writes the 27-byte layout that Read expects, then passes the instance to WriteLogToFile.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest)
		{
				dest.Write((Int32)idx);
				dest.Write((Int32)chance_from);
				dest.Write((Int32)chance_to);
				dest.Write((byte)item_type);
				dest.Write((Int32)item_num);
				dest.Write((Int32)item_idx);
				dest.Write((byte)fixed_item_type);
				dest.Write((Int32)fixed_item_num);
				dest.Write((byte)show_notice);

                // Logging follows the last write, so a Write that throws part-way is not logged,
                // though any bytes already written stay in dest.
                WriteLogToFile.Instance.SendMessage(this);

			return this;
		}
	}
}
#pragma warning restore 618,1591
