/*
 * Carries a fourteen-field record made of seven 32-bit integers, four bytes and three strings, and
 * converts it to and from a binary layout. In that layout each string is a 4-byte byte count
 * followed by its UTF-8 bytes. Write and both Read overloads (over BinaryReader and
 * SelriRex.DataStreamReader) walk the fields in the same order. The index in each InvarRule
 * attribute records that order, from 0 for idx to 13 for tag_asset. The getters and setters are
 * listed alphabetically, so the wire order must be read from the attributes or from Read, not from
 * member order. ToString and ToStringXml render the values as text.
 */
using System.IO;

namespace Protocol
{
	public sealed class t_conf_oil_money : RushPacket
	{
		public t_conf_oil_money()
		{
		}

		public t_conf_oil_money Copy(t_conf_oil_money from)
		{
			// Copying from itself or from null changes nothing. The three strings are assigned by
			// reference, and since .NET strings cannot change, editing one instance later never
			// affects the other.
			if(this != from && from != null)
			{
				idx = from.idx;
				item_name = from.item_name;
				item_type = from.item_type;
				item_num = from.item_num;
				item_add_num = from.item_add_num;
				money_type = from.money_type;
				money_num = from.money_num;
				asset_name = from.asset_name;
				view_order = from.view_order;
				on_sale = from.on_sale;
				daily_count_limit = from.daily_count_limit;
				event_type = from.event_type;
				double_first_time = from.double_first_time;
				tag_asset = from.tag_asset;
			}

			return this;
		}

/// <summary>
/// asset_name has index 7, so on the wire it comes after money_num (6) and before view_order (8).
/// </summary>
[Invar.InvarRule("string", "7")]
		public string GetAsset_name()
		{
			return asset_name;
		}

[Invar.InvarRule("int32", "10")]
		public int GetDaily_count_limit()
		{
			return daily_count_limit;
		}

/// <summary>
/// This is one of four single-byte fields: item_type (2), money_type (5), on_sale (9) and
/// double_first_time (12). Each takes one byte on the wire, not four.
/// </summary>
[Invar.InvarRule("uint8", "12")]
		public byte GetDouble_first_time()
		{
			return double_first_time;
		}

[Invar.InvarRule("int32", "11")]
		public int GetEvent_type()
		{
			return event_type;
		}

[Invar.InvarRule("int32", "0")]
		public int GetIdx()
		{
			return idx;
		}

[Invar.InvarRule("int32", "4")]
		public int GetItem_add_num()
		{
			return item_add_num;
		}

[Invar.InvarRule("string", "1")]
		public string GetItem_name()
		{
			return item_name;
		}

[Invar.InvarRule("int32", "3")]
		public int GetItem_num()
		{
			return item_num;
		}

[Invar.InvarRule("uint8", "2")]
		public byte GetItem_type()
		{
			return item_type;
		}

[Invar.InvarRule("int32", "6")]
		public int GetMoney_num()
		{
			return money_num;
		}

[Invar.InvarRule("uint8", "5")]
		public byte GetMoney_type()
		{
			return money_type;
		}

[Invar.InvarRule("uint8", "9")]
		public byte GetOn_sale()
		{
			return on_sale;
		}

[Invar.InvarRule("string", "13")]
		public string GetTag_asset()
		{
			return tag_asset;
		}

[Invar.InvarRule("int32", "8")]
		public int GetView_order()
		{
			return view_order;
		}

		public override RushPacket Read(System.IO.BinaryReader from_)
		{
			idx = from_.ReadInt32();
			// The int32 read first is a byte count, not a character count. For "Oil" it is 3, and
			// three bytes follow.
			item_name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			// This single byte sits between item_name and item_num. Reading any other width here
			// would shift every later field.
			item_type = from_.ReadByte();
			item_num = from_.ReadInt32();
			item_add_num = from_.ReadInt32();
			money_type = from_.ReadByte();
			money_num = from_.ReadInt32();
			asset_name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			view_order = from_.ReadInt32();
			on_sale = from_.ReadByte();
			daily_count_limit = from_.ReadInt32();
			event_type = from_.ReadInt32();
			double_first_time = from_.ReadByte();
			// tag_asset is the last field, so its byte count decides where the record ends in the
			// stream.
			tag_asset = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));

			return this;
		}

		public t_conf_oil_money Reuse()
		{
			idx = -1;
			item_name = string.Empty;
			// Byte fields cannot hold -1, so they reset to 0 while the int fields reset to -1.
			// These are the same values the initializers use.
			item_type = (byte)0;
			item_num = -1;
			item_add_num = -1;
			money_type = (byte)0;
			money_num = -1;
			asset_name = string.Empty;
			view_order = -1;
			on_sale = (byte)0;
			daily_count_limit = -1;
			event_type = -1;
			double_first_time = (byte)0;
			tag_asset = string.Empty;

			return this;
		}

/// <summary>
/// Each setter returns this so calls chain, for example new
/// t_conf_oil_money().SetIdx(1).SetOn_sale(1).
/// </summary>
[Invar.InvarRule("string", "7")]
		public t_conf_oil_money SetAsset_name(string value)
		{
			asset_name = value;

			return this;
		}

[Invar.InvarRule("int32", "10")]
		public t_conf_oil_money SetDaily_count_limit(int value)
		{
			daily_count_limit = value;

			return this;
		}

[Invar.InvarRule("uint8", "12")]
		public t_conf_oil_money SetDouble_first_time(byte value)
		{
			double_first_time = value;

			return this;
		}

[Invar.InvarRule("int32", "11")]
		public t_conf_oil_money SetEvent_type(int value)
		{
			event_type = value;

			return this;
		}

[Invar.InvarRule("int32", "0")]
		public t_conf_oil_money SetIdx(int value)
		{
			idx = value;

			return this;
		}

[Invar.InvarRule("int32", "4")]
		public t_conf_oil_money SetItem_add_num(int value)
		{
			item_add_num = value;

			return this;
		}

[Invar.InvarRule("string", "1")]
		public t_conf_oil_money SetItem_name(string value)
		{
			item_name = value;

			return this;
		}

[Invar.InvarRule("int32", "3")]
		public t_conf_oil_money SetItem_num(int value)
		{
			item_num = value;

			return this;
		}

[Invar.InvarRule("uint8", "2")]
		public t_conf_oil_money SetItem_type(byte value)
		{
			item_type = value;

			return this;
		}

[Invar.InvarRule("int32", "6")]
		public t_conf_oil_money SetMoney_num(int value)
		{
			money_num = value;

			return this;
		}

[Invar.InvarRule("uint8", "5")]
		public t_conf_oil_money SetMoney_type(byte value)
		{
			money_type = value;

			return this;
		}

[Invar.InvarRule("uint8", "9")]
		public t_conf_oil_money SetOn_sale(byte value)
		{
			on_sale = value;

			return this;
		}

[Invar.InvarRule("string", "13")]
		public t_conf_oil_money SetTag_asset(string value)
		{
			tag_asset = value;

			return this;
		}

[Invar.InvarRule("int32", "8")]
		public t_conf_oil_money SetView_order(int value)
		{
			view_order = value;

			return this;
		}

		public override string ToString()
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			str.Append("{ ");
			str.Append(this.GetType().ToString());
			str.Append(", idx:");
			str.Append(idx.ToString());
			str.Append(", item_name:");
			// Strings are quoted so an empty item_name shows as "" rather than disappearing from
			// the line.
			str.Append("\"" + item_name + "\"");
			str.Append(", item_type:");
			str.Append(item_type.ToString());
			str.Append(", item_num:");
			str.Append(item_num.ToString());
			str.Append(", item_add_num:");
			str.Append(item_add_num.ToString());
			str.Append(", money_type:");
			str.Append(money_type.ToString());
			str.Append(", money_num:");
			str.Append(money_num.ToString());
			str.Append(", asset_name:");
			str.Append("\"" + asset_name + "\"");
			str.Append(", view_order:");
			str.Append(view_order.ToString());
			str.Append(", on_sale:");
			str.Append(on_sale.ToString());
			str.Append(", daily_count_limit:");
			str.Append(daily_count_limit.ToString());
			str.Append(", event_type:");
			str.Append(event_type.ToString());
			str.Append(", double_first_time:");
			str.Append(double_first_time.ToString());
			str.Append(", tag_asset:");
			str.Append("\"" + tag_asset + "\"");
			str.Append(" }");
			return str.ToString();
		}

		public string ToStringXml(string name)
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			System.Text.StringBuilder str_attr = new System.Text.StringBuilder();
			System.Text.StringBuilder str_elem = new System.Text.StringBuilder();
			// Every field becomes one attribute of a single element named by the caller, which
			// ends in "/>". String values are appended exactly as stored.
			str_attr.Append(" idx=\"");
			str_attr.Append(idx.ToString());
			str_attr.Append("\"");
			str_attr.Append(" item_name=\"");
			str_attr.Append(item_name);
			str_attr.Append("\"");
			str_attr.Append(" item_type=\"");
			str_attr.Append(item_type.ToString());
			str_attr.Append("\"");
			str_attr.Append(" item_num=\"");
			str_attr.Append(item_num.ToString());
			str_attr.Append("\"");
			str_attr.Append(" item_add_num=\"");
			str_attr.Append(item_add_num.ToString());
			str_attr.Append("\"");
			str_attr.Append(" money_type=\"");
			str_attr.Append(money_type.ToString());
			str_attr.Append("\"");
			str_attr.Append(" money_num=\"");
			str_attr.Append(money_num.ToString());
			str_attr.Append("\"");
			str_attr.Append(" asset_name=\"");
			str_attr.Append(asset_name);
			str_attr.Append("\"");
			str_attr.Append(" view_order=\"");
			str_attr.Append(view_order.ToString());
			str_attr.Append("\"");
			str_attr.Append(" on_sale=\"");
			str_attr.Append(on_sale.ToString());
			str_attr.Append("\"");
			str_attr.Append(" daily_count_limit=\"");
			str_attr.Append(daily_count_limit.ToString());
			str_attr.Append("\"");
			str_attr.Append(" event_type=\"");
			str_attr.Append(event_type.ToString());
			str_attr.Append("\"");
			str_attr.Append(" double_first_time=\"");
			str_attr.Append(double_first_time.ToString());
			str_attr.Append("\"");
			str_attr.Append(" tag_asset=\"");
			str_attr.Append(tag_asset);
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
			// Fixed cost is 44 bytes: seven int32 fields (28), four bytes (4) and three string
			// prefixes (12). With item_name "Oil", asset_name empty and tag_asset "new", the
			// record is 44 + 3 + 0 + 3 = 50 bytes.
			dest.Write(idx);
			// Encoding.UTF8.GetBytes throws on null, so the string fields must be non-null when
			// Write runs. This is why Reuse uses string.Empty.
			byte[] item_name_bytes = System.Text.Encoding.UTF8.GetBytes(item_name);
dest.Write((int)item_name_bytes.Length);
dest.Write(item_name_bytes);
			dest.Write(item_type);
			dest.Write(item_num);
			dest.Write(item_add_num);
			dest.Write(money_type);
			dest.Write(money_num);
			byte[] asset_name_bytes = System.Text.Encoding.UTF8.GetBytes(asset_name);
dest.Write((int)asset_name_bytes.Length);
dest.Write(asset_name_bytes);
			dest.Write(view_order);
			dest.Write(on_sale);
			dest.Write(daily_count_limit);
			dest.Write(event_type);
			dest.Write(double_first_time);
			byte[] tag_asset_bytes = System.Text.Encoding.UTF8.GetBytes(tag_asset);
dest.Write((int)tag_asset_bytes.Length);
dest.Write(tag_asset_bytes);

			return this;
		}

		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			// This overload makes the same calls in the same order as the BinaryReader overload.
			// Any change to Write must be made in both.
			idx = from_.ReadInt32();
			item_name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			item_type = from_.ReadByte();
			item_num = from_.ReadInt32();
			item_add_num = from_.ReadInt32();
			money_type = from_.ReadByte();
			money_num = from_.ReadInt32();
			asset_name = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			view_order = from_.ReadInt32();
			on_sale = from_.ReadByte();
			daily_count_limit = from_.ReadInt32();
			event_type = from_.ReadInt32();
			double_first_time = from_.ReadByte();
			tag_asset = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));

			return this;
		}
private int idx = -1;
		private string item_name = string.Empty;
		private byte item_type = (byte)0;
		private int item_num = -1;
		private int item_add_num = -1;
		private byte money_type = (byte)0;
		private int money_num = -1;
		private string asset_name = string.Empty;
		private int view_order = -1;
		private byte on_sale = (byte)0;
		private int daily_count_limit = -1;
		private int event_type = -1;
		private byte double_first_time = (byte)0;
		private string tag_asset = string.Empty;
	}
}
