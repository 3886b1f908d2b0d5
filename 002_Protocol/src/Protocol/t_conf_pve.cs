/*
 * Carries idx, img and cond_star_count, and converts them to and from a binary layout. The layout
 * is an int32, then a 4-byte byte count followed by the UTF-8 bytes of img, then another int32.
 * Both Read overloads decode the fields in the order Write encodes them. Setters and Copy return
 * the instance for chaining, and Reuse sets the fields back to their initial values.
 */
using System.IO;

namespace Protocol
{
	public sealed class t_conf_pve : RushPacket
	{
		public t_conf_pve()
		{
		}

		public t_conf_pve Copy(t_conf_pve from)
		{
			// Copying from itself or from null leaves the fields as they were, and the instance is
			// still returned.
			if(this != from && from != null)
			{
				idx = from.idx;
				img = from.img;
				cond_star_count = from.cond_star_count;
			}

			return this;
		}

/// <summary>
/// The attribute index gives wire position, so cond_star_count comes last at 2, after img.
/// </summary>
[Invar.InvarRule("int32", "2")]
		public int GetCond_star_count()
		{
			return cond_star_count;
		}

[Invar.InvarRule("int32", "0")]
		public int GetIdx()
		{
			return idx;
		}

[Invar.InvarRule("string", "1")]
		public string GetImg()
		{
			return img;
		}

		public override RushPacket Read(System.IO.BinaryReader from_)
		{
			idx = from_.ReadInt32();
			// The prefix counts UTF-8 bytes, not characters. A value such as "é.png" has 5
			// characters but a prefix of 6.
			img = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			cond_star_count = from_.ReadInt32();

			return this;
		}

		public t_conf_pve Reuse()
		{
			idx = -1;
			// img resets to string.Empty, not null, so a reused instance can still be passed to
			// Write.
			img = string.Empty;
			cond_star_count = -1;

			return this;
		}

[Invar.InvarRule("int32", "2")]
		public t_conf_pve SetCond_star_count(int value)
		{
			cond_star_count = value;

			return this;
		}

[Invar.InvarRule("int32", "0")]
		public t_conf_pve SetIdx(int value)
		{
			idx = value;

			return this;
		}

[Invar.InvarRule("string", "1")]
		public t_conf_pve SetImg(string value)
		{
			img = value;

			return this;
		}

		public override string ToString()
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			str.Append("{ ");
			str.Append(this.GetType().ToString());
			str.Append(", idx:");
			str.Append(idx.ToString());
			str.Append(", img:");
			str.Append("\"" + img + "\"");
			str.Append(", cond_star_count:");
			str.Append(cond_star_count.ToString());
			str.Append(" }");
			return str.ToString();
		}

		public string ToStringXml(string name)
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			System.Text.StringBuilder str_attr = new System.Text.StringBuilder();
			System.Text.StringBuilder str_elem = new System.Text.StringBuilder();
			str_attr.Append(" idx=\"");
			str_attr.Append(idx.ToString());
			str_attr.Append("\"");
			str_attr.Append(" img=\"");
			str_attr.Append(img);
			str_attr.Append("\"");
			str_attr.Append(" cond_star_count=\"");
			str_attr.Append(cond_star_count.ToString());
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
			// A record is 12 bytes plus the length of img. For img "a.png" that is 12 + 5 = 17
			// bytes.
			dest.Write(idx);
			// Encoding.UTF8.GetBytes throws on null, so img must be non-null here.
			byte[] img_bytes = System.Text.Encoding.UTF8.GetBytes(img);
dest.Write((int)img_bytes.Length);
dest.Write(img_bytes);
			dest.Write(cond_star_count);

			return this;
		}

		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			// This overload makes the same calls as the BinaryReader overload. Both must keep the
			// order Write uses.
			idx = from_.ReadInt32();
			img = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			cond_star_count = from_.ReadInt32();

			return this;
		}
private int idx = -1;
		private string img = string.Empty;
		private int cond_star_count = -1;
	}
}
