/*
 * Holds a record of six Int32 values and converts it to and from a fixed 24-byte binary layout.
 * Write emits idx, package_idx, item_type, item_num, item_idx and item_life in that order, and
 * both Read overloads take them back in the same order. Reuse sets all six back to -1, Copy takes
 * another record's values, and ToString and ToStringXml render them.
 */
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{
public sealed class t_conf_mall_package : RushPacket
{
	/// <summary>
	/// Every field defaults to -1, and Reuse restores the same value. Here item_type is an Int32
	/// occupying 4 bytes on the wire.
	/// </summary>
	private int idx = -1;
	private int package_idx = -1;
	private int item_type = -1;
	private int item_num = -1;
	private int item_idx = -1;
	private int item_life = -1;

	/// <summary>
	/// The record has no strings and so no length prefixes, which makes every record exactly 24
	/// bytes. A stream holding 48 bytes therefore yields two records from two consecutive Read
	/// calls.
	/// </summary>
	public override RushPacket Read(BinaryReader from_)
	{
		idx = from_.ReadInt32();
		package_idx = from_.ReadInt32();
		item_type = from_.ReadInt32();
		item_num = from_.ReadInt32();
		item_idx = from_.ReadInt32();
		item_life = from_.ReadInt32();

		return this;
	}

	/// <summary>
	/// BinaryWriter writes each int as 4 bytes, in the same six-field order Read expects.
	/// </summary>
	public override RushPacket Write(BinaryWriter dest)
	{
		dest.Write(idx);
		dest.Write(package_idx);
		dest.Write(item_type);
		dest.Write(item_num);
		dest.Write(item_idx);
		dest.Write(item_life);
		return this;
	}

	/// <summary>
	/// Assigns all six fields from another record unless from is null or is this instance, and
	/// returns this in every case.
	/// </summary>
	public t_conf_mall_package Copy(t_conf_mall_package from)
	{
		if(this != from && from != null)
		{
			idx = from.idx;
			package_idx = from.package_idx;
			item_type = from.item_type;
			item_num = from.item_num;
			item_idx = from.item_idx;
			item_life = from.item_life;
		}

		return this;
	}

	public t_conf_mall_package Reuse()
	{
		idx = -1;
		package_idx = -1;
		item_type = -1;
		item_num = -1;
		item_idx = -1;
		item_life = -1;

		return this;
	}

	/// <summary>
	/// Positions 0 through 5 in these attributes follow the Read/Write order, from idx first to
	/// item_life last.
	/// </summary>
	[Invar.InvarRule("int32", "0")]
	public int GetIdx()
	{
		return idx;
	}
	[Invar.InvarRule("int32", "0")]
	public t_conf_mall_package SetIdx(int value)
	{
		idx = value;
		return this;
	}
	[Invar.InvarRule("int32", "1")]
	public int GetPackage_idx()
	{
		return package_idx;
	}
	[Invar.InvarRule("int32", "1")]
	public t_conf_mall_package SetPackage_idx(int value)
	{
		package_idx = value;
		return this;
	}
	[Invar.InvarRule("int32", "2")]
	public int GetItem_type()
	{
		return item_type;
	}
	[Invar.InvarRule("int32", "2")]
	public t_conf_mall_package SetItem_type(int value)
	{
		item_type = value;
		return this;
	}
	[Invar.InvarRule("int32", "3")]
	public int GetItem_num()
	{
		return item_num;
	}
	[Invar.InvarRule("int32", "3")]
	public t_conf_mall_package SetItem_num(int value)
	{
		item_num = value;
		return this;
	}
	[Invar.InvarRule("int32", "4")]
	public int GetItem_idx()
	{
		return item_idx;
	}
	[Invar.InvarRule("int32", "4")]
	public t_conf_mall_package SetItem_idx(int value)
	{
		item_idx = value;
		return this;
	}
	[Invar.InvarRule("int32", "5")]
	public int GetItem_life()
	{
		return item_life;
	}
	[Invar.InvarRule("int32", "5")]
	public t_conf_mall_package SetItem_life(int value)
	{
		item_life = value;
		return this;
	}

	/// <summary>
	/// Reads the same six Int32 values in the same order as the BinaryReader overload, so both must
	/// change together with Write.
	/// </summary>
	public override RushPacket Read(DataStreamReader from_)
	{
		idx = from_.ReadInt32();
		package_idx = from_.ReadInt32();
		item_type = from_.ReadInt32();
		item_num = from_.ReadInt32();
		item_idx = from_.ReadInt32();
		item_life = from_.ReadInt32();

		return this;
	}

	/// <summary>
	/// Lists the type name, then the six name:value pairs in wire order. A fresh instance prints -1
	/// for each value.
	/// </summary>
	public override string ToString()
	{
		StringBuilder b = new StringBuilder();
		b.Append("{ ");
		b.Append(GetType().ToString());
		b.Append(", idx:");
		b.Append(idx.ToString());
		b.Append(", package_idx:");
		b.Append(package_idx.ToString());
		b.Append(", item_type:");
		b.Append(item_type.ToString());
		b.Append(", item_num:");
		b.Append(item_num.ToString());
		b.Append(", item_idx:");
		b.Append(item_idx.ToString());
		b.Append(", item_life:");
		b.Append(item_life.ToString());
		b.Append(" }");
		return b.ToString();
	}

	/// <summary>
	/// Emits one element named by the caller, with the six fields as attributes in wire order.
	/// </summary>
	public string ToStringXml(string name)
	{
		StringBuilder _builder = new StringBuilder();
		StringBuilder _attrb = new StringBuilder();
		StringBuilder _value = new StringBuilder();

		_attrb.Append(" idx=\"");
		_attrb.Append(idx.ToString());
		_attrb.Append("\"");
		_attrb.Append(" package_idx=\"");
		_attrb.Append(package_idx.ToString());
		_attrb.Append("\"");
		_attrb.Append(" item_type=\"");
		_attrb.Append(item_type.ToString());
		_attrb.Append("\"");
		_attrb.Append(" item_num=\"");
		_attrb.Append(item_num.ToString());
		_attrb.Append("\"");
		_attrb.Append(" item_idx=\"");
		_attrb.Append(item_idx.ToString());
		_attrb.Append("\"");
		_attrb.Append(" item_life=\"");
		_attrb.Append(item_life.ToString());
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
