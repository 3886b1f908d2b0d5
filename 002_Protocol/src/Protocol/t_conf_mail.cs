/*
 * Holds one mail configuration record and moves it between a binary stream and its fields. Write
 * emits the fields in a fixed order, and both Read overloads consume that same order, so the three
 * methods describe one wire layout and must be edited together. Each Invar.InvarRule attribute
 * pairs a wire type name with the field's zero-based position in that layout. Reuse returns the
 * fields to their initializer defaults so an instance can be refilled, and Copy takes values from
 * another record. ToString and ToStringXml render the current values, and every setter returns the
 * instance so calls can chain.
 */
using System.Text;
using System.IO;
using SelriRex;

namespace Protocol
{
public sealed class t_conf_mail : RushPacket
{
	/// <summary>
	/// Int32 fields start at -1 and byte fields at 0, since a byte cannot hold -1. Reuse restores
	/// exactly these values, so a default changed here must also be changed there.
	/// </summary>
	private int idx = -1;
	private  byte mail_type;
	private  byte send_type;
	private int send_value1 = -1;
	private int send_value2 = -1;
	/// <summary>
	/// Strings start empty rather than null. Write passes them to Encoding.UTF8.GetBytes, which
	/// throws ArgumentNullException on null, so a setter given null makes the next Write throw.
	/// </summary>
	private string mail_title = string.Empty;
	private int coin = -1;
	private int gem = -1;
	private int oil = -1;
	private int exchange_ticket = -1;
	private  byte item_type;
	private int item_num = -1;
	private int item_idx = -1;
	private  byte item_type2;
	private int item_num2 = -1;
	private int item_idx2 = -1;
	private  byte item_type3;
	private int item_num3 = -1;
	private int item_idx3 = -1;
	private string mail_desc = string.Empty;

	/// <summary>
	/// Decodes fields in the order Write emits them. The fixed part is 13 Int32 values (52 bytes),
	/// 5 single bytes and two 4-byte string length prefixes, 65 bytes in all. A record with the
	/// title "Hi" and an empty description therefore takes 65 + 2 = 67 bytes.
	/// </summary>
	public override RushPacket Read(BinaryReader from_)
	{
		idx = from_.ReadInt32();
		mail_type = from_.ReadByte();
		send_type = from_.ReadByte();
		send_value1 = from_.ReadInt32();
		send_value2 = from_.ReadInt32();
		// A string is an Int32 byte count followed by that many UTF-8 bytes. The count is in
		// bytes, not characters, so a title made of one two-byte UTF-8 character has prefix 2. A
		// negative count makes ReadBytes throw. A count past the end of the stream returns fewer
		// bytes, and only those are decoded.
		mail_title = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		coin = from_.ReadInt32();
		gem = from_.ReadInt32();
		oil = from_.ReadInt32();
		exchange_ticket = from_.ReadInt32();
		// Each of the three item slots is one type byte followed by two Int32 values, 9 bytes per
		// slot and 27 bytes for all three.
		item_type = from_.ReadByte();
		item_num = from_.ReadInt32();
		item_idx = from_.ReadInt32();
		item_type2 = from_.ReadByte();
		item_num2 = from_.ReadInt32();
		item_idx2 = from_.ReadInt32();
		item_type3 = from_.ReadByte();
		item_num3 = from_.ReadInt32();
		item_idx3 = from_.ReadInt32();
		// mail_desc is the last field on the wire, so its length prefix is the final Int32 read
		// and its bytes end the record.
		mail_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));

		// Returns this instance, so a record can be read and used in one expression.
		return this;
	}

	/// <summary>
	/// BinaryWriter writes each int as 4 bytes and each byte as 1 byte. It writes a byte array raw
	/// with no length of its own, which is why each string's length is written just before it so
	/// that Read can find the string's end.
	/// </summary>
	public override RushPacket Write(BinaryWriter dest)
	{
		dest.Write(idx);
		dest.Write(mail_type);
		dest.Write(send_type);
		dest.Write(send_value1);
		dest.Write(send_value2);
		// The encoded byte count, not mail_title.Length, becomes the prefix, because multi-byte
		// characters make the two differ. Read relies on this count to know how many bytes to
		// take.
		byte[] bytes_mail_titlemailtitletable = Encoding.UTF8.GetBytes(mail_title);
		dest.Write(bytes_mail_titlemailtitletable.Length);
		dest.Write(bytes_mail_titlemailtitletable);
		dest.Write(coin);
		dest.Write(gem);
		dest.Write(oil);
		dest.Write(exchange_ticket);
		dest.Write(item_type);
		dest.Write(item_num);
		dest.Write(item_idx);
		dest.Write(item_type2);
		dest.Write(item_num2);
		dest.Write(item_idx2);
		dest.Write(item_type3);
		dest.Write(item_num3);
		dest.Write(item_idx3);
		byte[] bytes_mail_descmaildesctable = Encoding.UTF8.GetBytes(mail_desc);
		dest.Write(bytes_mail_descmaildesctable.Length);
		dest.Write(bytes_mail_descmaildesctable);
		return this;
	}

	/// <summary>
	/// Assigns every field from another record. Nothing is assigned when from is null or is this
	/// same instance, and this is returned either way. String fields end up referring to the same
	/// string objects as the source.
	/// </summary>
	public t_conf_mail Copy(t_conf_mail from)
	{
		if(this != from && from != null)
		{
			idx = from.idx;
			mail_type = from.mail_type;
			send_type = from.send_type;
			send_value1 = from.send_value1;
			send_value2 = from.send_value2;
			mail_title = from.mail_title;
			coin = from.coin;
			gem = from.gem;
			oil = from.oil;
			exchange_ticket = from.exchange_ticket;
			item_type = from.item_type;
			item_num = from.item_num;
			item_idx = from.item_idx;
			item_type2 = from.item_type2;
			item_num2 = from.item_num2;
			item_idx2 = from.item_idx2;
			item_type3 = from.item_type3;
			item_num3 = from.item_num3;
			item_idx3 = from.item_idx3;
			mail_desc = from.mail_desc;
		}

		return this;
	}

	/// <summary>
	/// Sets each field back to the value its initializer gives a fresh instance, then returns this
	/// so a reset can chain straight into setters.
	/// </summary>
	public t_conf_mail Reuse()
	{
		idx = -1;
		mail_type = 0;
		send_type = 0;
		send_value1 = -1;
		send_value2 = -1;
		mail_title = string.Empty;
		coin = -1;
		gem = -1;
		oil = -1;
		exchange_ticket = -1;
		item_type = 0;
		item_num = -1;
		item_idx = -1;
		item_type2 = 0;
		item_num2 = -1;
		item_idx2 = -1;
		item_type3 = 0;
		item_num3 = -1;
		item_idx3 = -1;
		mail_desc = string.Empty;

		return this;
	}

	/// <summary>
	/// The attribute's first argument names the wire type and the second the field's position in
	/// the Read/Write sequence. The positions run from 0 for idx to 19 for mail_desc, matching the
	/// order in which both Read overloads decode fields.
	/// </summary>
	[Invar.InvarRule("int32", "0")]
	public int GetIdx()
	{
		return idx;
	}
	[Invar.InvarRule("int32", "0")]
	public t_conf_mail SetIdx(int value)
	{
		idx = value;
		return this;
	}
	[Invar.InvarRule("uint8", "1")]
	public byte GetMail_type()
	{
		return mail_type;
	}
	[Invar.InvarRule("uint8", "1")]
	public t_conf_mail SetMail_type(byte value)
	{
		mail_type = value;
		return this;
	}
	[Invar.InvarRule("uint8", "2")]
	public byte GetSend_type()
	{
		return send_type;
	}
	[Invar.InvarRule("uint8", "2")]
	public t_conf_mail SetSend_type(byte value)
	{
		send_type = value;
		return this;
	}
	[Invar.InvarRule("int32", "3")]
	public int GetSend_value1()
	{
		return send_value1;
	}
	[Invar.InvarRule("int32", "3")]
	public t_conf_mail SetSend_value1(int value)
	{
		send_value1 = value;
		return this;
	}
	[Invar.InvarRule("int32", "4")]
	public int GetSend_value2()
	{
		return send_value2;
	}
	[Invar.InvarRule("int32", "4")]
	public t_conf_mail SetSend_value2(int value)
	{
		send_value2 = value;
		return this;
	}
	[Invar.InvarRule("string", "5")]
	public string GetMail_title()
	{
		return mail_title;
	}
	[Invar.InvarRule("string", "5")]
	public t_conf_mail SetMail_title(string value)
	{
		mail_title = value;
		return this;
	}
	[Invar.InvarRule("int32", "6")]
	public int GetCoin()
	{
		return coin;
	}
	[Invar.InvarRule("int32", "6")]
	public t_conf_mail SetCoin(int value)
	{
		coin = value;
		return this;
	}
	[Invar.InvarRule("int32", "7")]
	public int GetGem()
	{
		return gem;
	}
	[Invar.InvarRule("int32", "7")]
	public t_conf_mail SetGem(int value)
	{
		gem = value;
		return this;
	}
	[Invar.InvarRule("int32", "8")]
	public int GetOil()
	{
		return oil;
	}
	[Invar.InvarRule("int32", "8")]
	public t_conf_mail SetOil(int value)
	{
		oil = value;
		return this;
	}
	[Invar.InvarRule("int32", "9")]
	public int GetExchange_ticket()
	{
		return exchange_ticket;
	}
	[Invar.InvarRule("int32", "9")]
	public t_conf_mail SetExchange_ticket(int value)
	{
		exchange_ticket = value;
		return this;
	}
	[Invar.InvarRule("uint8", "10")]
	public byte GetItem_type()
	{
		return item_type;
	}
	[Invar.InvarRule("uint8", "10")]
	public t_conf_mail SetItem_type(byte value)
	{
		item_type = value;
		return this;
	}
	[Invar.InvarRule("int32", "11")]
	public int GetItem_num()
	{
		return item_num;
	}
	[Invar.InvarRule("int32", "11")]
	public t_conf_mail SetItem_num(int value)
	{
		item_num = value;
		return this;
	}
	[Invar.InvarRule("int32", "12")]
	public int GetItem_idx()
	{
		return item_idx;
	}
	[Invar.InvarRule("int32", "12")]
	public t_conf_mail SetItem_idx(int value)
	{
		item_idx = value;
		return this;
	}
	[Invar.InvarRule("uint8", "13")]
	public byte GetItem_type2()
	{
		return item_type2;
	}
	[Invar.InvarRule("uint8", "13")]
	public t_conf_mail SetItem_type2(byte value)
	{
		item_type2 = value;
		return this;
	}
	[Invar.InvarRule("int32", "14")]
	public int GetItem_num2()
	{
		return item_num2;
	}
	[Invar.InvarRule("int32", "14")]
	public t_conf_mail SetItem_num2(int value)
	{
		item_num2 = value;
		return this;
	}
	[Invar.InvarRule("int32", "15")]
	public int GetItem_idx2()
	{
		return item_idx2;
	}
	[Invar.InvarRule("int32", "15")]
	public t_conf_mail SetItem_idx2(int value)
	{
		item_idx2 = value;
		return this;
	}
	[Invar.InvarRule("uint8", "16")]
	public byte GetItem_type3()
	{
		return item_type3;
	}
	[Invar.InvarRule("uint8", "16")]
	public t_conf_mail SetItem_type3(byte value)
	{
		item_type3 = value;
		return this;
	}
	[Invar.InvarRule("int32", "17")]
	public int GetItem_num3()
	{
		return item_num3;
	}
	[Invar.InvarRule("int32", "17")]
	public t_conf_mail SetItem_num3(int value)
	{
		item_num3 = value;
		return this;
	}
	[Invar.InvarRule("int32", "18")]
	public int GetItem_idx3()
	{
		return item_idx3;
	}
	[Invar.InvarRule("int32", "18")]
	public t_conf_mail SetItem_idx3(int value)
	{
		item_idx3 = value;
		return this;
	}
	[Invar.InvarRule("string", "19")]
	public string GetMail_desc()
	{
		return mail_desc;
	}
	[Invar.InvarRule("string", "19")]
	public t_conf_mail SetMail_desc(string value)
	{
		mail_desc = value;
		return this;
	}

	/// <summary>
	/// Mirrors Read(BinaryReader) step for step over a DataStreamReader. Any field that is added,
	/// removed or reordered must change here, in the other Read and in Write at the same time.
	/// </summary>
	public override RushPacket Read(DataStreamReader from_)
	{
		idx = from_.ReadInt32();
		mail_type = from_.ReadByte();
		send_type = from_.ReadByte();
		send_value1 = from_.ReadInt32();
		send_value2 = from_.ReadInt32();
		mail_title = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		coin = from_.ReadInt32();
		gem = from_.ReadInt32();
		oil = from_.ReadInt32();
		exchange_ticket = from_.ReadInt32();
		item_type = from_.ReadByte();
		item_num = from_.ReadInt32();
		item_idx = from_.ReadInt32();
		item_type2 = from_.ReadByte();
		item_num2 = from_.ReadInt32();
		item_idx2 = from_.ReadInt32();
		item_type3 = from_.ReadByte();
		item_num3 = from_.ReadInt32();
		item_idx3 = from_.ReadInt32();
		mail_desc = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));

		return this;
	}

	/// <summary>
	/// Builds a one-line dump that starts with the runtime type name and then lists name:value
	/// pairs in wire order. The two strings are wrapped in double quotes, so an empty title appears
	/// as mail_title:"".
	/// </summary>
	public override string ToString()
	{
		StringBuilder b = new StringBuilder();
		b.Append("{ ");
		b.Append(GetType().ToString());
		b.Append(", idx:");
		b.Append(idx.ToString());
		b.Append(", mail_type:");
		b.Append(mail_type.ToString());
		b.Append(", send_type:");
		b.Append(send_type.ToString());
		b.Append(", send_value1:");
		b.Append(send_value1.ToString());
		b.Append(", send_value2:");
		b.Append(send_value2.ToString());
		b.Append(", mail_title:");
		b.Append("\""+mail_title+"\"");
		b.Append(", coin:");
		b.Append(coin.ToString());
		b.Append(", gem:");
		b.Append(gem.ToString());
		b.Append(", oil:");
		b.Append(oil.ToString());
		b.Append(", exchange_ticket:");
		b.Append(exchange_ticket.ToString());
		b.Append(", item_type:");
		b.Append(item_type.ToString());
		b.Append(", item_num:");
		b.Append(item_num.ToString());
		b.Append(", item_idx:");
		b.Append(item_idx.ToString());
		b.Append(", item_type2:");
		b.Append(item_type2.ToString());
		b.Append(", item_num2:");
		b.Append(item_num2.ToString());
		b.Append(", item_idx2:");
		b.Append(item_idx2.ToString());
		b.Append(", item_type3:");
		b.Append(item_type3.ToString());
		b.Append(", item_num3:");
		b.Append(item_num3.ToString());
		b.Append(", item_idx3:");
		b.Append(item_idx3.ToString());
		b.Append(", mail_desc:");
		b.Append("\""+mail_desc+"\"");
		b.Append(" }");
		return b.ToString();
	}

	/// <summary>
	/// Renders the record as one XML element whose tag is the caller-supplied name, with every
	/// field as an attribute in wire order. For a fresh instance and the name "mail", the output
	/// starts &lt;mail idx="-1" mail_type="0" and ends mail_desc=""/&gt;.
	/// </summary>
	public string ToStringXml(string name)
	{
		StringBuilder _builder = new StringBuilder();
		StringBuilder _attrb = new StringBuilder();
		StringBuilder _value = new StringBuilder();

		_attrb.Append(" idx=\"");
		_attrb.Append(idx.ToString());
		_attrb.Append("\"");
		_attrb.Append(" mail_type=\"");
		_attrb.Append(mail_type.ToString());
		_attrb.Append("\"");
		_attrb.Append(" send_type=\"");
		_attrb.Append(send_type.ToString());
		_attrb.Append("\"");
		_attrb.Append(" send_value1=\"");
		_attrb.Append(send_value1.ToString());
		_attrb.Append("\"");
		_attrb.Append(" send_value2=\"");
		_attrb.Append(send_value2.ToString());
		_attrb.Append("\"");
		_attrb.Append(" mail_title=\"");
		_attrb.Append(mail_title);
		_attrb.Append("\"");
		_attrb.Append(" coin=\"");
		_attrb.Append(coin.ToString());
		_attrb.Append("\"");
		_attrb.Append(" gem=\"");
		_attrb.Append(gem.ToString());
		_attrb.Append("\"");
		_attrb.Append(" oil=\"");
		_attrb.Append(oil.ToString());
		_attrb.Append("\"");
		_attrb.Append(" exchange_ticket=\"");
		_attrb.Append(exchange_ticket.ToString());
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
		_attrb.Append(" item_type2=\"");
		_attrb.Append(item_type2.ToString());
		_attrb.Append("\"");
		_attrb.Append(" item_num2=\"");
		_attrb.Append(item_num2.ToString());
		_attrb.Append("\"");
		_attrb.Append(" item_idx2=\"");
		_attrb.Append(item_idx2.ToString());
		_attrb.Append("\"");
		_attrb.Append(" item_type3=\"");
		_attrb.Append(item_type3.ToString());
		_attrb.Append("\"");
		_attrb.Append(" item_num3=\"");
		_attrb.Append(item_num3.ToString());
		_attrb.Append("\"");
		_attrb.Append(" item_idx3=\"");
		_attrb.Append(item_idx3.ToString());
		_attrb.Append("\"");
		_attrb.Append(" mail_desc=\"");
		_attrb.Append(mail_desc);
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
