/*
 * Carries an integer idx and three strings (notice, start_time and end_time) and converts them to
 * and from a binary layout. In that layout each string is a 4-byte byte count followed by its
 * UTF-8 bytes. Read decodes in the order Write encodes, then passes the instance to WriteLogToFile
 * as a received message. Write passes it as a sent message after encoding. The time fields are
 * kept as plain strings, so their format is neither parsed nor checked here.
 */
using System.IO;

namespace Protocol
{
	public sealed class t_conf_notice : RushPacket
	{
		public t_conf_notice()
		{
		}

		public t_conf_notice Copy(t_conf_notice from)
		{
			// Copying from itself or from null leaves every field as it was, and the instance is
			// returned either way.
			if(this != from && from != null)
			{
				idx = from.idx;
				notice = from.notice;
				start_time = from.start_time;
				end_time = from.end_time;
			}

			return this;
		}

/// <summary>
/// The attribute index records wire position: end_time is the last of four fields, at index 3.
/// </summary>
[Invar.InvarRule("string", "3")]
		public string GetEnd_time()
		{
			return end_time;
		}

[Invar.InvarRule("int32", "0")]
		public int GetIdx()
		{
			return idx;
		}

[Invar.InvarRule("string", "1")]
		public string GetNotice()
		{
			return notice;
		}

[Invar.InvarRule("string", "2")]
		public string GetStart_time()
		{
			return start_time;
		}

		public override RushPacket Read(System.IO.BinaryReader from_)
		{
			idx = from_.ReadInt32();
			// A 4-byte count comes before each string. For "Hi" the stream holds the count 2
			// followed by two bytes, 6 bytes in all.
			notice = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			start_time = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			end_time = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			
WriteLogToFile.Instance.ReceiveMessage( this );

			return this;
		}

		public t_conf_notice Reuse()
		{
			idx = -1;
			// Strings reset to string.Empty rather than null, so a reused instance can go straight
			// to Write.
			notice = string.Empty;
			start_time = string.Empty;
			end_time = string.Empty;

			return this;
		}

[Invar.InvarRule("string", "3")]
		public t_conf_notice SetEnd_time(string value)
		{
			end_time = value;

			return this;
		}

[Invar.InvarRule("int32", "0")]
		public t_conf_notice SetIdx(int value)
		{
			idx = value;

			return this;
		}

[Invar.InvarRule("string", "1")]
		public t_conf_notice SetNotice(string value)
		{
			notice = value;

			return this;
		}

[Invar.InvarRule("string", "2")]
		public t_conf_notice SetStart_time(string value)
		{
			start_time = value;

			return this;
		}

		public override string ToString()
		{
			System.Text.StringBuilder str = new System.Text.StringBuilder();
			str.Append("{ ");
			str.Append(this.GetType().ToString());
			str.Append(", idx:");
			str.Append(idx.ToString());
			str.Append(", notice:");
			// Quotes keep an empty notice visible as "" in the output.
			str.Append("\"" + notice + "\"");
			str.Append(", start_time:");
			str.Append("\"" + start_time + "\"");
			str.Append(", end_time:");
			str.Append("\"" + end_time + "\"");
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
			str_attr.Append(" notice=\"");
			str_attr.Append(notice);
			str_attr.Append("\"");
			str_attr.Append(" start_time=\"");
			str_attr.Append(start_time);
			str_attr.Append("\"");
			str_attr.Append(" end_time=\"");
			str_attr.Append(end_time);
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
			// A record is 16 bytes (idx plus three 4-byte prefixes) plus the UTF-8 bytes of the
			// three strings.
			dest.Write(idx);
			// Encoding.UTF8.GetBytes throws on null, so none of the three strings may be set to
			// null before Write.
			byte[] notice_bytes = System.Text.Encoding.UTF8.GetBytes(notice);
dest.Write((int)notice_bytes.Length);
dest.Write(notice_bytes);
			byte[] start_time_bytes = System.Text.Encoding.UTF8.GetBytes(start_time);
dest.Write((int)start_time_bytes.Length);
dest.Write(start_time_bytes);
			byte[] end_time_bytes = System.Text.Encoding.UTF8.GetBytes(end_time);
dest.Write((int)end_time_bytes.Length);
dest.Write(end_time_bytes);
			
WriteLogToFile.Instance.SendMessage( this );

			return this;
		}
private int idx = -1;
		private string notice = string.Empty;
		private string start_time = string.Empty;
		private string end_time = string.Empty;
	}
}
