/*
 * Holds one shop configuration row, four 32-bit integers and nine single-byte values, and converts
 * it to and from a fixed-order binary record. Write emits the fields in one order, and both Read
 * overloads consume that same order: one reads from a BinaryReader, the other from a
 * SelriRex.DataStreamReader. All three must change together. Unlike the questionnaire row, neither
 * Read nor Write here calls WriteLogToFile. Copy and Reuse refill an instance in place, and each
 * setter returns the instance for chaining.
 */
using Protocol;
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class t_conf_shop : RushPacket
	{
		/// <summary>
		/// The four int fields start at -1 and the nine byte fields at the C# default of 0. Reuse
		/// restores exactly these values.
		/// </summary>
		private int product_idx = -1;

		/// <summary>
		/// Byte fields hold any value from 0 to 255. Nothing here limits the is_ fields to 0 or 1,
		/// and ToString and ToStringXml print the raw number.
		/// </summary>
		private byte platform_id;

		private int item_idx = -1;

		private byte money_type;

		private int money_num = -1;

		private int view_order = -1;

		private byte is_sale;

		private byte is_discount;

		private byte is_new;

		private byte is_hot;

		private byte is_active;

		private byte is_show;

		private byte is_limit;

		public t_conf_shop()
		{
		}

		/// <summary>
		/// Copies all thirteen fields from another instance and returns this. A null source or the
		/// instance itself leaves everything unchanged.
		/// </summary>
		public t_conf_shop Copy(t_conf_shop from)
		{
			if (this != from && from != null)
			{
				this.product_idx = from.product_idx;
				this.platform_id = from.platform_id;
				this.item_idx = from.item_idx;
				this.money_type = from.money_type;
				this.money_num = from.money_num;
				this.view_order = from.view_order;
				this.is_sale = from.is_sale;
				this.is_discount = from.is_discount;
				this.is_new = from.is_new;
				this.is_hot = from.is_hot;
				this.is_active = from.is_active;
				this.is_show = from.is_show;
				this.is_limit = from.is_limit;
			}
			return this;
		}

		/// <summary>
		/// The attribute gives the wire type, uint8 for byte and int32 for int, and the field's
		/// position 0 to 12 in the order Read and Write use. For example, is_active is position 10,
		/// the eleventh value in the record.
		/// </summary>
		[Invar.InvarRule("uint8", "10")]
		public byte GetIs_active()
		{
			return this.is_active;
		}

		[Invar.InvarRule("uint8", "7")]
		public byte GetIs_discount()
		{
			return this.is_discount;
		}

		[Invar.InvarRule("uint8", "9")]
		public byte GetIs_hot()
		{
			return this.is_hot;
		}

		[Invar.InvarRule("uint8", "12")]
		public byte GetIs_limit()
		{
			return this.is_limit;
		}

		[Invar.InvarRule("uint8", "8")]
		public byte GetIs_new()
		{
			return this.is_new;
		}

		[Invar.InvarRule("uint8", "6")]
		public byte GetIs_sale()
		{
			return this.is_sale;
		}

		[Invar.InvarRule("uint8", "11")]
		public byte GetIs_show()
		{
			return this.is_show;
		}

		[Invar.InvarRule("int32", "2")]
		public int GetItem_idx()
		{
			return this.item_idx;
		}

		[Invar.InvarRule("int32", "4")]
		public int GetMoney_num()
		{
			return this.money_num;
		}

		[Invar.InvarRule("uint8", "3")]
		public byte GetMoney_type()
		{
			return this.money_type;
		}

		[Invar.InvarRule("uint8", "1")]
		public byte GetPlatform_id()
		{
			return this.platform_id;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetProduct_idx()
		{
			return this.product_idx;
		}

		[Invar.InvarRule("int32", "5")]
		public int GetView_order()
		{
			return this.view_order;
		}

		/// <summary>
		/// With a BinaryReader this takes 4+1+4+1+4+4 bytes for the first six fields and one byte
		/// for each of the seven is_ fields, 25 bytes in all. A shorter stream throws
		/// EndOfStreamException after the earlier fields are already overwritten.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
			this.product_idx = from_.ReadInt32();
			this.platform_id = from_.ReadByte();
			this.item_idx = from_.ReadInt32();
			this.money_type = from_.ReadByte();
			this.money_num = from_.ReadInt32();
			this.view_order = from_.ReadInt32();
			this.is_sale = from_.ReadByte();
			this.is_discount = from_.ReadByte();
			this.is_new = from_.ReadByte();
			this.is_hot = from_.ReadByte();
			this.is_active = from_.ReadByte();
			this.is_show = from_.ReadByte();
			this.is_limit = from_.ReadByte();
			return this;
		}

		/// <summary>
		/// Returns every field to its initial value so a reused object cannot carry data from a
		/// previous row, then returns this.
		/// </summary>
		public t_conf_shop Reuse()
		{
			this.product_idx = -1;
			this.platform_id = 0;
			this.item_idx = -1;
			this.money_type = 0;
			this.money_num = -1;
			this.view_order = -1;
			this.is_sale = 0;
			this.is_discount = 0;
			this.is_new = 0;
			this.is_hot = 0;
			this.is_active = 0;
			this.is_show = 0;
			this.is_limit = 0;
			return this;
		}

		/// <summary>
		/// Setters store the value unchecked and return this, so calls chain, e.g. new
		/// t_conf_shop().SetProduct_idx(7).SetIs_sale(1).
		/// </summary>
		[Invar.InvarRule("uint8", "10")]
		public t_conf_shop SetIs_active(byte value)
		{
			this.is_active = value;
			return this;
		}

		[Invar.InvarRule("uint8", "7")]
		public t_conf_shop SetIs_discount(byte value)
		{
			this.is_discount = value;
			return this;
		}

		[Invar.InvarRule("uint8", "9")]
		public t_conf_shop SetIs_hot(byte value)
		{
			this.is_hot = value;
			return this;
		}

		[Invar.InvarRule("uint8", "12")]
		public t_conf_shop SetIs_limit(byte value)
		{
			this.is_limit = value;
			return this;
		}

		[Invar.InvarRule("uint8", "8")]
		public t_conf_shop SetIs_new(byte value)
		{
			this.is_new = value;
			return this;
		}

		[Invar.InvarRule("uint8", "6")]
		public t_conf_shop SetIs_sale(byte value)
		{
			this.is_sale = value;
			return this;
		}

		[Invar.InvarRule("uint8", "11")]
		public t_conf_shop SetIs_show(byte value)
		{
			this.is_show = value;
			return this;
		}

		[Invar.InvarRule("int32", "2")]
		public t_conf_shop SetItem_idx(int value)
		{
			this.item_idx = value;
			return this;
		}

		[Invar.InvarRule("int32", "4")]
		public t_conf_shop SetMoney_num(int value)
		{
			this.money_num = value;
			return this;
		}

		[Invar.InvarRule("uint8", "3")]
		public t_conf_shop SetMoney_type(byte value)
		{
			this.money_type = value;
			return this;
		}

		[Invar.InvarRule("uint8", "1")]
		public t_conf_shop SetPlatform_id(byte value)
		{
			this.platform_id = value;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public t_conf_shop SetProduct_idx(int value)
		{
			this.product_idx = value;
			return this;
		}

		[Invar.InvarRule("int32", "5")]
		public t_conf_shop SetView_order(int value)
		{
			this.view_order = value;
			return this;
		}

		/// <summary>
		/// Produces a debug line with fields in wire order, such as { Protocol.t_conf_shop,
		/// product_idx:-1, platform_id:0, item_idx:-1, ... is_limit:0 } for a reset instance.
		/// </summary>
		public override string ToString()
		{
			StringBuilder s_ = new StringBuilder();
			s_.Append("{");
			s_.Append(" ");
			s_.Append(GetType().ToString());
			s_.Append(", product_idx:");
			s_.Append(this.product_idx.ToString());
			s_.Append(", platform_id:");
			s_.Append(this.platform_id.ToString());
			s_.Append(", item_idx:");
			s_.Append(this.item_idx.ToString());
			s_.Append(", money_type:");
			s_.Append(this.money_type.ToString());
			s_.Append(", money_num:");
			s_.Append(this.money_num.ToString());
			s_.Append(", view_order:");
			s_.Append(this.view_order.ToString());
			s_.Append(", is_sale:");
			s_.Append(this.is_sale.ToString());
			s_.Append(", is_discount:");
			s_.Append(this.is_discount.ToString());
			s_.Append(", is_new:");
			s_.Append(this.is_new.ToString());
			s_.Append(", is_hot:");
			s_.Append(this.is_hot.ToString());
			s_.Append(", is_active:");
			s_.Append(this.is_active.ToString());
			s_.Append(", is_show:");
			s_.Append(this.is_show.ToString());
			s_.Append(", is_limit:");
			s_.Append(this.is_limit.ToString());
			s_.Append(" ");
			s_.Append("}");
			return s_.ToString();
		}

		/// <summary>
		/// Emits one element named by the caller, with the thirteen fields as attributes in wire
		/// order. With child_ empty the element self-closes, so ToStringXml("shop") on a reset
		/// instance starts &lt;shop product_idx="-1" platform_id="0" and ends is_limit="0"/&gt;.
		/// </summary>
		public string ToStringXml(string name)
		{
			StringBuilder s_ = new StringBuilder();
			StringBuilder attr_ = new StringBuilder();
			StringBuilder child_ = new StringBuilder();
			attr_.Append(" ");
			attr_.Append("product_idx");
			attr_.Append("=\"");
			attr_.Append(product_idx.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("platform_id");
			attr_.Append("=\"");
			attr_.Append(platform_id.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("item_idx");
			attr_.Append("=\"");
			attr_.Append(item_idx.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("money_type");
			attr_.Append("=\"");
			attr_.Append(money_type.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("money_num");
			attr_.Append("=\"");
			attr_.Append(money_num.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("view_order");
			attr_.Append("=\"");
			attr_.Append(view_order.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("is_sale");
			attr_.Append("=\"");
			attr_.Append(is_sale.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("is_discount");
			attr_.Append("=\"");
			attr_.Append(is_discount.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("is_new");
			attr_.Append("=\"");
			attr_.Append(is_new.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("is_hot");
			attr_.Append("=\"");
			attr_.Append(is_hot.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("is_active");
			attr_.Append("=\"");
			attr_.Append(is_active.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("is_show");
			attr_.Append("=\"");
			attr_.Append(is_show.ToString());
			attr_.Append("\"");
			attr_.Append(" ");
			attr_.Append("is_limit");
			attr_.Append("=\"");
			attr_.Append(is_limit.ToString());
			attr_.Append("\"");
			s_.Append("<");
			s_.Append(name);
			s_.Append(attr_);
			if (child_.Length == 0)
				s_.Append("/>");
			else
			{
				s_.Append(">");
				s_.Append(child_);
				s_.Append("</");
				s_.Append(name);
				s_.Append(">");
			}
			return s_.ToString();
		}

		/// <summary>
		/// BinaryWriter picks the overload from each field's type, so int fields take 4 bytes and
		/// byte fields 1. Changing a field's type would change the 25-byte record and break both
		/// Read overloads.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest)
		{
			// Offsets follow from the sizes: product_idx at 0, platform_id at 4, item_idx at 5,
			// money_type at 9, money_num at 10, view_order at 14, then the seven is_ bytes from 18
			// to 24.
			dest.Write(product_idx);
			dest.Write(platform_id);
			dest.Write(item_idx);
			dest.Write(money_type);
			dest.Write(money_num);
			dest.Write(view_order);
			dest.Write(is_sale);
			dest.Write(is_discount);
			dest.Write(is_new);
			dest.Write(is_hot);
			dest.Write(is_active);
			dest.Write(is_show);
			dest.Write(is_limit);
			return this;
		}

		/// <summary>
		/// Reads the thirteen fields in the same order, with the same ReadInt32 and ReadByte calls,
		/// as the BinaryReader overload. Keep both overloads in step with Write.
		/// </summary>
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			this.product_idx = from_.ReadInt32();
			this.platform_id = from_.ReadByte();
			this.item_idx = from_.ReadInt32();
			this.money_type = from_.ReadByte();
			this.money_num = from_.ReadInt32();
			this.view_order = from_.ReadInt32();
			this.is_sale = from_.ReadByte();
			this.is_discount = from_.ReadByte();
			this.is_new = from_.ReadByte();
			this.is_hot = from_.ReadByte();
			this.is_active = from_.ReadByte();
			this.is_show = from_.ReadByte();
			this.is_limit = from_.ReadByte();
			return this;
		}
	}
}
