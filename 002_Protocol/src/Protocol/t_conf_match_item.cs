/*
 * Holds one record of four 16-bit values and moves it to and from a binary stream as 8 bytes. Each
 * field takes two bytes, in the order match_number, match_rank, item_type, item_probability. After
 * each transfer the instance is passed to WriteLogToFile: Read reports it as received and Write
 * reports it as sent. Setters and Copy return the instance so calls can chain, and Reuse sets
 * every field back to -1 so a held instance can be filled again.
 */
using System.IO;

namespace Protocol
{
	public sealed class t_conf_match_item : RushPacket
	{
		public t_conf_match_item()
		{
		}

		public t_conf_match_item Copy(t_conf_match_item from)
		{
			// Copying from itself or from null leaves every field as it was, and the caller still
			// gets this back.
			if(this != from && from != null)
			{
				match_number = from.match_number;
				match_rank = from.match_rank;
				item_type = from.item_type;
				item_probability = from.item_probability;
			}

			return this;
		}

/// <summary>
/// The attribute gives the field's wire type and its position in the Read and Write order, here the
/// last of four at index 3. The getters are listed alphabetically, so their order here is not the
/// wire order.
/// </summary>
[Invar.InvarRule("int16", "3")]
		public short GetItem_probability()
		{
			return item_probability;
		}

[Invar.InvarRule("int16", "2")]
		public short GetItem_type()
		{
			return item_type;
		}

[Invar.InvarRule("int16", "0")]
		public short GetMatch_number()
		{
			return match_number;
		}

[Invar.InvarRule("int16", "1")]
		public short GetMatch_rank()
		{
			return match_rank;
		}

		public override RushPacket Read(System.IO.BinaryReader from_)
		{
			// Each ReadInt16 takes two bytes, so these four reads use exactly the 8 bytes that
			// Write produces.
			match_number = from_.ReadInt16();
			match_rank = from_.ReadInt16();
			item_type = from_.ReadInt16();
			item_probability = from_.ReadInt16();
			
WriteLogToFile.Instance.ReceiveMessage( this );

			return this;
		}

		public t_conf_match_item Reuse()
		{
			// -1 is also the field initializer, so a reset instance holds the same values as a new
			// one.
			match_number = -1;
			match_rank = -1;
			item_type = -1;
			item_probability = -1;

			return this;
		}

[Invar.InvarRule("int16", "3")]
		public t_conf_match_item SetItem_probability(short value)
		{
			item_probability = value;

			return this;
		}

[Invar.InvarRule("int16", "2")]
		public t_conf_match_item SetItem_type(short value)
		{
			item_type = value;

			return this;
		}

[Invar.InvarRule("int16", "0")]
		public t_conf_match_item SetMatch_number(short value)
		{
			match_number = value;

			return this;
		}

[Invar.InvarRule("int16", "1")]
		public t_conf_match_item SetMatch_rank(short value)
		{
			match_rank = value;

			return this;
		}

		public override string ToString()
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			str.Append("{ ");
			// GetType() gives the namespace-qualified name, so the output looks like {
			// Protocol.t_conf_match_item, match_number:1, match_rank:2, item_type:3,
			// item_probability:50 }.
			str.Append(this.GetType().ToString());
			str.Append(", match_number:");
			str.Append(match_number.ToString());
			str.Append(", match_rank:");
			str.Append(match_rank.ToString());
			str.Append(", item_type:");
			str.Append(item_type.ToString());
			str.Append(", item_probability:");
			str.Append(item_probability.ToString());
			str.Append(" }");
			return str.ToString();
		}

		public string ToStringXml(string name)
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			System.Text.StringBuilder str_attr = new System.Text.StringBuilder();
			System.Text.StringBuilder str_elem = new System.Text.StringBuilder();
			str_attr.Append(" match_number=\"");
			str_attr.Append(match_number.ToString());
			str_attr.Append("\"");
			str_attr.Append(" match_rank=\"");
			str_attr.Append(match_rank.ToString());
			str_attr.Append("\"");
			str_attr.Append(" item_type=\"");
			str_attr.Append(item_type.ToString());
			str_attr.Append("\"");
			str_attr.Append(" item_probability=\"");
			str_attr.Append(item_probability.ToString());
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
			// This order must mirror Read field for field; a change on one side needs the same
			// change on the other.
			dest.Write(match_number);
			dest.Write(match_rank);
			dest.Write(item_type);
			dest.Write(item_probability);
			
WriteLogToFile.Instance.SendMessage( this );

			return this;
		}
private short match_number = (short)-1;
		private short match_rank = (short)-1;
		private short item_type = (short)-1;
		private short item_probability = (short)-1;
	}
}
