/*
 * Holds one record of nine Int32 values, one byte and six strings, and serializes it in a fixed
 * field order shared by Write and both Read overloads. Invar.InvarRule attributes on each getter
 * and setter pair record that field's wire type and zero-based position. Reuse resets an instance
 * to its initializer defaults so it can be refilled, and Copy takes another record's values.
 * ToString and ToStringXml print the current state, and setters return the instance for chaining.
 */
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{
public sealed class t_conf_mall : RushPacket
{
	/// <summary>
	/// Int32 fields default to -1, the single byte to 0 and strings to empty. Reuse repeats these
	/// values, so the two places must stay in step.
	/// </summary>
	private int idx = -1;
	private int serial_id = -1;
	/// <summary>
	/// Empty rather than null matters, because Write hands each string to Encoding.UTF8.GetBytes,
	/// which throws ArgumentNullException on null.
	/// </summary>
	private string goods_name = string.Empty;
	private string icon = string.Empty;
	private int icon_type = -1;
	private int mall_type = -1;
	private int package_idx = -1;
	private int vip_level = -1;
	private  byte is_time_limit;
	private int limit_count = -1;
	private int price_type = -1;
	private int price_num = -1;
	private string label_desc = string.Empty;
	private string goods_desc = string.Empty;
	/// <summary>
	/// start_time and end_time are plain strings that this class never parses, so whatever text
	/// they hold passes through Read and Write unchanged.
	/// </summary>
	private string start_time = string.Empty;
	private string end_time = string.Empty;

	/// <summary>
	/// The fixed part is 9 Int32 values (36 bytes), one byte and six 4-byte string prefixes (24
	/// bytes), 61 bytes in all. A record whose goods_name is "Sword" (5 UTF-8 bytes) and whose
	/// other strings are empty takes 61 + 5 = 66 bytes.
	/// </summary>
	public override RushPacket Read(BinaryReader from_)
	{
		idx = from_.ReadInt32();
		serial_id = from_.ReadInt32();
		// Each string read takes its Int32 byte count first and then that many bytes, which decode
		// as UTF-8. A negative count makes ReadBytes throw, and a short stream yields fewer bytes
		// than the count.
		goods_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		icon = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		icon_type = from_.ReadInt32();
		mall_type = from_.ReadInt32();
		package_idx = from_.ReadInt32();
		vip_level = from_.ReadInt32();
		// is_time_limit is a single byte sitting between Int32 fields. Reading it with a different
		// width would shift every later field and the string prefixes after it.
		is_time_limit = from_.ReadByte();
		limit_count = from_.ReadInt32();
		price_type = from_.ReadInt32();
		price_num = from_.ReadInt32();
		// The record ends with four strings in a row, so each prefix is found only after the
		// previous string's bytes have been consumed.
		label_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		goods_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		start_time = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		end_time = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));

		return this;
	}

	/// <summary>
	/// Writes the same sequence Read consumes. Each int becomes 4 bytes, the byte becomes 1 byte,
	/// and each string becomes its UTF-8 byte count followed by the raw bytes.
	/// </summary>
	public override RushPacket Write(BinaryWriter dest)
	{
		dest.Write(idx);
		dest.Write(serial_id);
		// The prefix is the encoded byte count, not goods_name.Length, because a character outside
		// ASCII takes more than one UTF-8 byte.
		byte[] bytes_goods_namegoodsnametable = Encoding.UTF8.GetBytes(goods_name);
		dest.Write(bytes_goods_namegoodsnametable.Length);
		dest.Write(bytes_goods_namegoodsnametable);
		byte[] bytes_iconiconicontable = Encoding.UTF8.GetBytes(icon);
		dest.Write(bytes_iconiconicontable.Length);
		dest.Write(bytes_iconiconicontable);
		dest.Write(icon_type);
		dest.Write(mall_type);
		dest.Write(package_idx);
		dest.Write(vip_level);
		dest.Write(is_time_limit);
		dest.Write(limit_count);
		dest.Write(price_type);
		dest.Write(price_num);
		byte[] bytes_label_desclabeldesctable = Encoding.UTF8.GetBytes(label_desc);
		dest.Write(bytes_label_desclabeldesctable.Length);
		dest.Write(bytes_label_desclabeldesctable);
		byte[] bytes_goods_descgoodsdesctable = Encoding.UTF8.GetBytes(goods_desc);
		dest.Write(bytes_goods_descgoodsdesctable.Length);
		dest.Write(bytes_goods_descgoodsdesctable);
		byte[] bytes_start_timestarttimetable = Encoding.UTF8.GetBytes(start_time);
		dest.Write(bytes_start_timestarttimetable.Length);
		dest.Write(bytes_start_timestarttimetable);
		// end_time is the last field written, so nothing follows its bytes in this record.
		byte[] bytes_end_timeendtimetable = Encoding.UTF8.GetBytes(end_time);
		dest.Write(bytes_end_timeendtimetable.Length);
		dest.Write(bytes_end_timeendtimetable);
		return this;
	}

	/// <summary>
	/// Copies all sixteen fields from another record. Nothing is assigned when from is null or is
	/// this instance, and this is returned in both cases. String fields share the source's string
	/// objects afterwards.
	/// </summary>
	public t_conf_mall Copy(t_conf_mall from)
	{
		if(this != from && from != null)
		{
			idx = from.idx;
			serial_id = from.serial_id;
			goods_name = from.goods_name;
			icon = from.icon;
			icon_type = from.icon_type;
			mall_type = from.mall_type;
			package_idx = from.package_idx;
			vip_level = from.vip_level;
			is_time_limit = from.is_time_limit;
			limit_count = from.limit_count;
			price_type = from.price_type;
			price_num = from.price_num;
			label_desc = from.label_desc;
			goods_desc = from.goods_desc;
			start_time = from.start_time;
			end_time = from.end_time;
		}

		return this;
	}

	/// <summary>
	/// Resets every field to its initializer value, so a reused instance serializes the same as a
	/// newly created one.
	/// </summary>
	public t_conf_mall Reuse()
	{
		idx = -1;
		serial_id = -1;
		goods_name = string.Empty;
		icon = string.Empty;
		icon_type = -1;
		mall_type = -1;
		package_idx = -1;
		vip_level = -1;
		is_time_limit = 0;
		limit_count = -1;
		price_type = -1;
		price_num = -1;
		label_desc = string.Empty;
		goods_desc = string.Empty;
		start_time = string.Empty;
		end_time = string.Empty;

		return this;
	}

	/// <summary>
	/// The attribute gives the wire type and position. Positions run from 0 (idx) to 15 (end_time)
	/// in the same order Read and Write use.
	/// </summary>
	[Invar.InvarRule("int32", "0")]
	public int GetIdx()
	{
		return idx;
	}
	[Invar.InvarRule("int32", "0")]
	public t_conf_mall SetIdx(int value)
	{
		idx = value;
		return this;
	}
	[Invar.InvarRule("int32", "1")]
	public int GetSerial_id()
	{
		return serial_id;
	}
	[Invar.InvarRule("int32", "1")]
	public t_conf_mall SetSerial_id(int value)
	{
		serial_id = value;
		return this;
	}
	[Invar.InvarRule("string", "2")]
	public string GetGoods_name()
	{
		return goods_name;
	}
	[Invar.InvarRule("string", "2")]
	public t_conf_mall SetGoods_name(string value)
	{
		goods_name = value;
		return this;
	}
	[Invar.InvarRule("string", "3")]
	public string GetIcon()
	{
		return icon;
	}
	[Invar.InvarRule("string", "3")]
	public t_conf_mall SetIcon(string value)
	{
		icon = value;
		return this;
	}
	[Invar.InvarRule("int32", "4")]
	public int GetIcon_type()
	{
		return icon_type;
	}
	[Invar.InvarRule("int32", "4")]
	public t_conf_mall SetIcon_type(int value)
	{
		icon_type = value;
		return this;
	}
	[Invar.InvarRule("int32", "5")]
	public int GetMall_type()
	{
		return mall_type;
	}
	[Invar.InvarRule("int32", "5")]
	public t_conf_mall SetMall_type(int value)
	{
		mall_type = value;
		return this;
	}
	[Invar.InvarRule("int32", "6")]
	public int GetPackage_idx()
	{
		return package_idx;
	}
	[Invar.InvarRule("int32", "6")]
	public t_conf_mall SetPackage_idx(int value)
	{
		package_idx = value;
		return this;
	}
	[Invar.InvarRule("int32", "7")]
	public int GetVip_level()
	{
		return vip_level;
	}
	[Invar.InvarRule("int32", "7")]
	public t_conf_mall SetVip_level(int value)
	{
		vip_level = value;
		return this;
	}
	/// <summary>
	/// Tagged uint8 to match the byte field, the only one-byte value in this record.
	/// </summary>
	[Invar.InvarRule("uint8", "8")]
	public byte GetIs_time_limit()
	{
		return is_time_limit;
	}
	[Invar.InvarRule("uint8", "8")]
	public t_conf_mall SetIs_time_limit(byte value)
	{
		is_time_limit = value;
		return this;
	}
	[Invar.InvarRule("int32", "9")]
	public int GetLimit_count()
	{
		return limit_count;
	}
	[Invar.InvarRule("int32", "9")]
	public t_conf_mall SetLimit_count(int value)
	{
		limit_count = value;
		return this;
	}
	[Invar.InvarRule("int32", "10")]
	public int GetPrice_type()
	{
		return price_type;
	}
	[Invar.InvarRule("int32", "10")]
	public t_conf_mall SetPrice_type(int value)
	{
		price_type = value;
		return this;
	}
	[Invar.InvarRule("int32", "11")]
	public int GetPrice_num()
	{
		return price_num;
	}
	[Invar.InvarRule("int32", "11")]
	public t_conf_mall SetPrice_num(int value)
	{
		price_num = value;
		return this;
	}
	[Invar.InvarRule("string", "12")]
	public string GetLabel_desc()
	{
		return label_desc;
	}
	[Invar.InvarRule("string", "12")]
	public t_conf_mall SetLabel_desc(string value)
	{
		label_desc = value;
		return this;
	}
	[Invar.InvarRule("string", "13")]
	public string GetGoods_desc()
	{
		return goods_desc;
	}
	[Invar.InvarRule("string", "13")]
	public t_conf_mall SetGoods_desc(string value)
	{
		goods_desc = value;
		return this;
	}
	[Invar.InvarRule("string", "14")]
	public string GetStart_time()
	{
		return start_time;
	}
	[Invar.InvarRule("string", "14")]
	public t_conf_mall SetStart_time(string value)
	{
		start_time = value;
		return this;
	}
	[Invar.InvarRule("string", "15")]
	public string GetEnd_time()
	{
		return end_time;
	}
	[Invar.InvarRule("string", "15")]
	public t_conf_mall SetEnd_time(string value)
	{
		end_time = value;
		return this;
	}

	/// <summary>
	/// Mirrors Read(BinaryReader) field for field over a DataStreamReader. A layout change must be
	/// made here, in the other Read and in Write together.
	/// </summary>
	public override RushPacket Read(DataStreamReader from_)
	{
		idx = from_.ReadInt32();
		serial_id = from_.ReadInt32();
		goods_name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		icon = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		icon_type = from_.ReadInt32();
		mall_type = from_.ReadInt32();
		package_idx = from_.ReadInt32();
		vip_level = from_.ReadInt32();
		is_time_limit = from_.ReadByte();
		limit_count = from_.ReadInt32();
		price_type = from_.ReadInt32();
		price_num = from_.ReadInt32();
		label_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		goods_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		start_time = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		end_time = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));

		return this;
	}

	/// <summary>
	/// Produces a single line: the runtime type name, then name:value pairs in wire order. All six
	/// string fields are wrapped in double quotes, so empty ones show as "".
	/// </summary>
	public override string ToString()
	{
		StringBuilder b = new StringBuilder();
		b.Append("{ ");
		b.Append(GetType().ToString());
		b.Append(", idx:");
		b.Append(idx.ToString());
		b.Append(", serial_id:");
		b.Append(serial_id.ToString());
		b.Append(", goods_name:");
		b.Append("\""+goods_name+"\"");
		b.Append(", icon:");
		b.Append("\""+icon+"\"");
		b.Append(", icon_type:");
		b.Append(icon_type.ToString());
		b.Append(", mall_type:");
		b.Append(mall_type.ToString());
		b.Append(", package_idx:");
		b.Append(package_idx.ToString());
		b.Append(", vip_level:");
		b.Append(vip_level.ToString());
		b.Append(", is_time_limit:");
		b.Append(is_time_limit.ToString());
		b.Append(", limit_count:");
		b.Append(limit_count.ToString());
		b.Append(", price_type:");
		b.Append(price_type.ToString());
		b.Append(", price_num:");
		b.Append(price_num.ToString());
		b.Append(", label_desc:");
		b.Append("\""+label_desc+"\"");
		b.Append(", goods_desc:");
		b.Append("\""+goods_desc+"\"");
		b.Append(", start_time:");
		b.Append("\""+start_time+"\"");
		b.Append(", end_time:");
		b.Append("\""+end_time+"\"");
		b.Append(" }");
		return b.ToString();
	}

	/// <summary>
	/// Builds one XML element named by the caller, with every field as an attribute in wire order.
	/// For a fresh instance and the name "goods", the output begins &lt;goods idx="-1"
	/// serial_id="-1" goods_name="".
	/// </summary>
	public string ToStringXml(string name)
	{
		StringBuilder _builder = new StringBuilder();
		StringBuilder _attrb = new StringBuilder();
		StringBuilder _value = new StringBuilder();

		_attrb.Append(" idx=\"");
		_attrb.Append(idx.ToString());
		_attrb.Append("\"");
		_attrb.Append(" serial_id=\"");
		_attrb.Append(serial_id.ToString());
		_attrb.Append("\"");
		_attrb.Append(" goods_name=\"");
		_attrb.Append(goods_name);
		_attrb.Append("\"");
		_attrb.Append(" icon=\"");
		_attrb.Append(icon);
		_attrb.Append("\"");
		_attrb.Append(" icon_type=\"");
		_attrb.Append(icon_type.ToString());
		_attrb.Append("\"");
		_attrb.Append(" mall_type=\"");
		_attrb.Append(mall_type.ToString());
		_attrb.Append("\"");
		_attrb.Append(" package_idx=\"");
		_attrb.Append(package_idx.ToString());
		_attrb.Append("\"");
		_attrb.Append(" vip_level=\"");
		_attrb.Append(vip_level.ToString());
		_attrb.Append("\"");
		_attrb.Append(" is_time_limit=\"");
		_attrb.Append(is_time_limit.ToString());
		_attrb.Append("\"");
		_attrb.Append(" limit_count=\"");
		_attrb.Append(limit_count.ToString());
		_attrb.Append("\"");
		_attrb.Append(" price_type=\"");
		_attrb.Append(price_type.ToString());
		_attrb.Append("\"");
		_attrb.Append(" price_num=\"");
		_attrb.Append(price_num.ToString());
		_attrb.Append("\"");
		_attrb.Append(" label_desc=\"");
		_attrb.Append(label_desc);
		_attrb.Append("\"");
		_attrb.Append(" goods_desc=\"");
		_attrb.Append(goods_desc);
		_attrb.Append("\"");
		_attrb.Append(" start_time=\"");
		_attrb.Append(start_time);
		_attrb.Append("\"");
		_attrb.Append(" end_time=\"");
		_attrb.Append(end_time);
		_attrb.Append("\"");

		_builder.Append("<");
		_builder.Append(name);
		_builder.Append(_attrb);
		if (_value.Length == 0)
			_builder.Append("/>");
		else
		{
			_builder.Append(">");
			_builder.Append(_value);
			_builder.Append("</");
			_builder.Append(name);
			_builder.Append(">");
		}

		return _builder.ToString();
	}
}

}
