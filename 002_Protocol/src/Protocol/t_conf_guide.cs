/*
 * Holds one guide setting of four values and converts it to and from a stream as a fixed 10-byte
 * record: idx, guide_type, item_idx, is_top. idx and item_idx are 32-bit integers that start at
 * -1, and Reuse puts them back there; the two bytes start at 0. Both Read overloads pass the
 * filled packet to WriteLogToFile.Instance.ReceiveMessage once all four fields are read. Write
 * passes it to SendMessage once the fields are written.
 */
using System.IO;
using System.Text;
using SelriRex;
using Protocol;

namespace Protocol
{
	public sealed class t_conf_guide : RushPacket
	{
		/// <summary>
		/// Because of the -1 start, an instance not yet read or set reports idx -1 rather than 0.
		/// </summary>
		private int idx = -1;
		private byte guide_type;
		private int item_idx = -1;
		private byte is_top;

		public t_conf_guide ()
		{
		}


		public t_conf_guide Copy (t_conf_guide from)
		{
			if (this != from && from != null) {
				this.idx = from.idx;
				this.guide_type = from.guide_type;
				this.item_idx = from.item_idx;
				this.is_top = from.is_top;
			}
			return this;
		}

		[Invar.InvarRule ("uint8", "1")]
		public byte GetGuide_type ()
		{
			return this.guide_type;
		}

		[Invar.InvarRule ("int32", "0")]
		public int GetIdx ()
		{
			return this.idx;
		}

		[Invar.InvarRule ("uint8", "3")]
		public byte GetIs_top ()
		{
			return this.is_top;
		}

		[Invar.InvarRule ("int32", "2")]
		public int GetItem_idx ()
		{
			return this.item_idx;
		}

		public override RushPacket Read (BinaryReader from_)
		{
			// BinaryReader reads an Int32 as 4 little-endian bytes, so the layout is 4+1+4+1 = 10
			// bytes.
			this.idx = from_.ReadInt32 ();
			this.guide_type = from_.ReadByte ();
			this.item_idx = from_.ReadInt32 ();
			this.is_top = from_.ReadByte ();

			// Logging runs only after all four reads succeed. An EndOfStreamException from any
			// read skips it.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}

		public t_conf_guide Reuse ()
		{
			// Resets to the same values the field initializers give.
			this.idx = -1;
			this.guide_type = 0;
			this.item_idx = -1;
			this.is_top = 0;
			return this;
		}

		[Invar.InvarRule ("uint8", "1")]
		public t_conf_guide SetGuide_type (byte value)
		{
			this.guide_type = value;
			return this;
		}

		[Invar.InvarRule ("int32", "0")]
		public t_conf_guide SetIdx (int value)
		{
			this.idx = value;
			return this;
		}

		[Invar.InvarRule ("uint8", "3")]
		public t_conf_guide SetIs_top (byte value)
		{
			this.is_top = value;
			return this;
		}

		[Invar.InvarRule ("int32", "2")]
		public t_conf_guide SetItem_idx (int value)
		{
			this.item_idx = value;
			return this;
		}

		public override string ToString ()
		{
			StringBuilder builder = new StringBuilder ();
			builder.Append ("{ ");
			builder.Append (this.GetType ().ToString ());
			builder.Append (", idx:");
			builder.Append (this.idx.ToString ());
			builder.Append (", guide_type:");
			builder.Append (this.guide_type.ToString ());
			builder.Append (", item_idx:");
			builder.Append (this.item_idx.ToString ());
			builder.Append (", is_top:");
			builder.Append (this.is_top.ToString ());
			builder.Append (" }");
			return builder.ToString ();
		}

		/// <summary>
		/// Renders the fields as attributes of a self-closing element. A fresh instance with name
		/// "guide" gives &lt;guide idx="-1" guide_type="0" item_idx="-1" is_top="0"/&gt;.
		/// </summary>
		public string ToStringXml (string name)
		{
			StringBuilder builder = new StringBuilder ();
			StringBuilder builder2 = new StringBuilder ();
			StringBuilder builder3 = new StringBuilder ();
			builder2.Append (" idx=\"");
			builder2.Append (this.idx.ToString ());
			builder2.Append ("\"");
			builder2.Append (" guide_type=\"");
			builder2.Append (this.guide_type.ToString ());
			builder2.Append ("\"");
			builder2.Append (" item_idx=\"");
			builder2.Append (this.item_idx.ToString ());
			builder2.Append ("\"");
			builder2.Append (" is_top=\"");
			builder2.Append (this.is_top.ToString ());
			builder2.Append ("\"");
			builder.Append ("<");
			builder.Append (name);
			builder.Append (builder2);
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

		public override RushPacket Write (BinaryWriter dest)
		{
			// Writes in the order Read consumes. The int fields go out as 4 little-endian bytes
			// each.
			dest.Write (this.idx);
			dest.Write (this.guide_type);
			dest.Write (this.item_idx);
			dest.Write (this.is_top);

			// Runs after all four writes, so a write that throws is not logged.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}

		/// <summary>
		/// Uses the same 10-byte layout and logging as the BinaryReader overload.
		/// </summary>
		public override RushPacket Read (DataStreamReader from_)
		{
			this.idx = from_.ReadInt32 ();
			this.guide_type = from_.ReadByte ();
			this.item_idx = from_.ReadInt32 ();
			this.is_top = from_.ReadByte ();

			// 写日志
			WriteLogToFile.Instance.ReceiveMessage(this);

			return this;
		}
	}

}
