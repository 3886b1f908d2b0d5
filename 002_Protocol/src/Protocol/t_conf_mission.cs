/*
 * Carries a ten-field record made of six 32-bit integers, one byte and three strings, and converts
 * it to and from a length-prefixed binary layout. Write emits the fields in the order their
 * InvarRule indexes give, from idx at 0 to item_idx at 9. Each string is written as a 4-byte byte
 * count followed by its UTF-8 bytes. Two Read overloads, one over BinaryReader and one over
 * SelriRex.DataStreamReader, make the same sequence of calls to rebuild the record. Getters,
 * chaining setters, Copy and Reuse handle the values in memory, and ToString and ToStringXml
 * render them as text.
 */
using System.IO;

namespace Protocol
{
	public sealed class t_conf_mission : RushPacket
	{
		public t_conf_mission()
		{
		}

		public t_conf_mission Copy(t_conf_mission from)
		{
			// Copying from itself or from null changes nothing. The strings are assigned by
			// reference, and since .NET strings cannot change, a later Set on either instance
			// never shows on the other.
			if(this != from && from != null)
			{
				idx = from.idx;
				serial_id = from.serial_id;
				mission_name = from.mission_name;
				mission_type = from.mission_type;
				mission_detail = from.mission_detail;
				mission_cond_num = from.mission_cond_num;
				mission_desc = from.mission_desc;
				item_type = from.item_type;
				item_num = from.item_num;
				item_idx = from.item_idx;
			}

			return this;
		}

/// <summary>
/// The index in each attribute is the field's position in the Read and Write sequence: idx comes
/// first at 0.
/// </summary>
[Invar.InvarRule("int32", "0")]
		public int GetIdx()
		{
			return idx;
		}

[Invar.InvarRule("int32", "9")]
		public int GetItem_idx()
		{
			return item_idx;
		}

[Invar.InvarRule("int32", "8")]
		public int GetItem_num()
		{
			return item_num;
		}

/// <summary>
/// "uint8" marks the record's only single-byte field, which travels as one byte rather than four.
/// </summary>
[Invar.InvarRule("uint8", "7")]
		public byte GetItem_type()
		{
			return item_type;
		}

[Invar.InvarRule("int32", "5")]
		public int GetMission_cond_num()
		{
			return mission_cond_num;
		}

[Invar.InvarRule("string", "6")]
		public string GetMission_desc()
		{
			return mission_desc;
		}

[Invar.InvarRule("string", "4")]
		public string GetMission_detail()
		{
			return mission_detail;
		}

[Invar.InvarRule("string", "2")]
		public string GetMission_name()
		{
			return mission_name;
		}

[Invar.InvarRule("int32", "3")]
		public int GetMission_type()
		{
			return mission_type;
		}

[Invar.InvarRule("int32", "1")]
		public int GetSerial_id()
		{
			return serial_id;
		}

		public override RushPacket Read(System.IO.BinaryReader from_)
		{
			idx = from_.ReadInt32();
			serial_id = from_.ReadInt32();
			// The int32 read first is a byte count, not a character count. For example, "héllo" is
			// 6 UTF-8 bytes, so its prefix is 6 and six bytes follow.
			mission_name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			mission_type = from_.ReadInt32();
			mission_detail = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			mission_cond_num = from_.ReadInt32();
			mission_desc = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			// This single byte sits between mission_desc and item_num. Taking any other width here
			// would shift every later field.
			item_type = from_.ReadByte();
			item_num = from_.ReadInt32();
			item_idx = from_.ReadInt32();

			return this;
		}

		public t_conf_mission Reuse()
		{
			idx = -1;
			serial_id = -1;
			mission_name = string.Empty;
			mission_type = -1;
			mission_detail = string.Empty;
			mission_cond_num = -1;
			mission_desc = string.Empty;
			// item_type is a byte and cannot hold -1, so it resets to 0 while the int fields reset
			// to -1, as the initializers do.
			item_type = (byte)0;
			item_num = -1;
			item_idx = -1;

			return this;
		}

[Invar.InvarRule("int32", "0")]
		public t_conf_mission SetIdx(int value)
		{
			idx = value;

			return this;
		}

[Invar.InvarRule("int32", "9")]
		public t_conf_mission SetItem_idx(int value)
		{
			item_idx = value;

			return this;
		}

[Invar.InvarRule("int32", "8")]
		public t_conf_mission SetItem_num(int value)
		{
			item_num = value;

			return this;
		}

[Invar.InvarRule("uint8", "7")]
		public t_conf_mission SetItem_type(byte value)
		{
			item_type = value;

			return this;
		}

[Invar.InvarRule("int32", "5")]
		public t_conf_mission SetMission_cond_num(int value)
		{
			mission_cond_num = value;

			return this;
		}

[Invar.InvarRule("string", "6")]
		public t_conf_mission SetMission_desc(string value)
		{
			mission_desc = value;

			return this;
		}

[Invar.InvarRule("string", "4")]
		public t_conf_mission SetMission_detail(string value)
		{
			mission_detail = value;

			return this;
		}

[Invar.InvarRule("string", "2")]
		public t_conf_mission SetMission_name(string value)
		{
			mission_name = value;

			return this;
		}

[Invar.InvarRule("int32", "3")]
		public t_conf_mission SetMission_type(int value)
		{
			mission_type = value;

			return this;
		}

[Invar.InvarRule("int32", "1")]
		public t_conf_mission SetSerial_id(int value)
		{
			serial_id = value;

			return this;
		}

		public override string ToString()
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			str.Append("{ ");
			str.Append(this.GetType().ToString());
			str.Append(", idx:");
			str.Append(idx.ToString());
			str.Append(", serial_id:");
			str.Append(serial_id.ToString());
			str.Append(", mission_name:");
			// Strings are wrapped in double quotes so an empty value still shows as "" instead of
			// vanishing from the line.
			str.Append("\"" + mission_name + "\"");
			str.Append(", mission_type:");
			str.Append(mission_type.ToString());
			str.Append(", mission_detail:");
			str.Append("\"" + mission_detail + "\"");
			str.Append(", mission_cond_num:");
			str.Append(mission_cond_num.ToString());
			str.Append(", mission_desc:");
			str.Append("\"" + mission_desc + "\"");
			str.Append(", item_type:");
			str.Append(item_type.ToString());
			str.Append(", item_num:");
			str.Append(item_num.ToString());
			str.Append(", item_idx:");
			str.Append(item_idx.ToString());
			str.Append(" }");
			return str.ToString();
		}

		public string ToStringXml(string name)
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			System.Text.StringBuilder str_attr = new System.Text.StringBuilder();
			System.Text.StringBuilder str_elem = new System.Text.StringBuilder();
			// The result is one element named by the caller, with all ten fields as attributes and
			// ending in "/>". String values are appended exactly as stored.
			str_attr.Append(" idx=\"");
			str_attr.Append(idx.ToString());
			str_attr.Append("\"");
			str_attr.Append(" serial_id=\"");
			str_attr.Append(serial_id.ToString());
			str_attr.Append("\"");
			str_attr.Append(" mission_name=\"");
			str_attr.Append(mission_name);
			str_attr.Append("\"");
			str_attr.Append(" mission_type=\"");
			str_attr.Append(mission_type.ToString());
			str_attr.Append("\"");
			str_attr.Append(" mission_detail=\"");
			str_attr.Append(mission_detail);
			str_attr.Append("\"");
			str_attr.Append(" mission_cond_num=\"");
			str_attr.Append(mission_cond_num.ToString());
			str_attr.Append("\"");
			str_attr.Append(" mission_desc=\"");
			str_attr.Append(mission_desc);
			str_attr.Append("\"");
			str_attr.Append(" item_type=\"");
			str_attr.Append(item_type.ToString());
			str_attr.Append("\"");
			str_attr.Append(" item_num=\"");
			str_attr.Append(item_num.ToString());
			str_attr.Append("\"");
			str_attr.Append(" item_idx=\"");
			str_attr.Append(item_idx.ToString());
			str_attr.Append("\"");
			str.Append("<");
			str.Append(name);
			str.Append(str_attr);
			if(0 == str_elem.Length)
			{
				str.Append("/>");
			}
			else
			{
				str.Append(">");
				str.Append(str_elem);
				str.Append("</");
				str.Append(name);
				str.Append(">");
			}
			return str.ToString();
		}

		public override RushPacket Write(System.IO.BinaryWriter dest)
		{
			// A record takes 37 fixed bytes: six int32 fields (24), one byte, and three 4-byte
			// prefixes (12). The UTF-8 bytes of the three strings come on top, so with all strings
			// empty the record is 37 bytes.
			dest.Write(idx);
			dest.Write(serial_id);
			// Encoding.UTF8.GetBytes throws on null, so every string field must be non-null when
			// Write runs. Reuse and the initializers use string.Empty for this reason.
			byte[] mission_name_bytes = System.Text.Encoding.UTF8.GetBytes(mission_name);
dest.Write((int)mission_name_bytes.Length);
dest.Write(mission_name_bytes);
			dest.Write(mission_type);
			byte[] mission_detail_bytes = System.Text.Encoding.UTF8.GetBytes(mission_detail);
dest.Write((int)mission_detail_bytes.Length);
dest.Write(mission_detail_bytes);
			dest.Write(mission_cond_num);
			byte[] mission_desc_bytes = System.Text.Encoding.UTF8.GetBytes(mission_desc);
dest.Write((int)mission_desc_bytes.Length);
dest.Write(mission_desc_bytes);
			dest.Write(item_type);
			dest.Write(item_num);
			dest.Write(item_idx);

			return this;
		}

		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			// This overload makes the same calls in the same order as the BinaryReader overload.
			// Both must change together with Write.
			idx = from_.ReadInt32();
			serial_id = from_.ReadInt32();
			mission_name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			mission_type = from_.ReadInt32();
			mission_detail = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			mission_cond_num = from_.ReadInt32();
			mission_desc = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			item_type = from_.ReadByte();
			item_num = from_.ReadInt32();
			item_idx = from_.ReadInt32();

			return this;
		}
private int idx = -1;
		private int serial_id = -1;
		private string mission_name = string.Empty;
		private int mission_type = -1;
		private string mission_detail = string.Empty;
		private int mission_cond_num = -1;
		private string mission_desc = string.Empty;
		private byte item_type = (byte)0;
		private int item_num = -1;
		private int item_idx = -1;
	}
}
