/*
 * Holds an int8 id, an int16 name, an int32 charact, a list of strings and a nested
 * Test.Abc.TestBasic, and reads or writes them with BinaryReader/BinaryWriter in that order. The
 * list is sent as an Int32 element count, then each string as an Int32 byte count followed by
 * UTF-8 bytes. Read and Write each pass the packet to WriteLogToFile once all of it has gone
 * through the stream.
 */
using System;
using System.IO;
using System.Text;
namespace Protocol
{
	public sealed class Login : RushPacket
	{
		public Login()
		{
		}
		/// <summary>
		/// Copies the scalars, replaces list's contents with the source's strings, and fills the
		/// existing test object through its Copy. This needs test to be non-null on both sides,
		/// which holds unless SetTest was given null.
		/// </summary>
		public Login Copy(Login from)
		{
			if (this != from && from != null) {
				id = from.id;
				name = from.name;
				charact = from.charact;
				list.Clear();
				list.AddRange(from.list);
				test.Copy(from.test);
			}
			return this;
		}
		[Invar.InvarRule("int32", "")]
		public int GetCharact() { return charact; }
		[Invar.InvarRule("int8", "")]
		public sbyte GetId() { return id; }
		[Invar.InvarRule("vec<string>", "")]
		public System.Collections.Generic.List<string> GetList() { return list; }
		/// <summary>
		/// name is an int16, not text, and is written as two bytes.
		/// </summary>
		[Invar.InvarRule("int16", "")]
		public short GetName() { return name; }
		[Invar.InvarRule("Test.Abc.TestBasic", "")]
		public Test.Abc.TestBasic GetTest() { return this.test; }
		public override RushPacket Read(BinaryReader from_)
		{
			id = from_.ReadSByte();
			name = from_.ReadInt16();
			charact = from_.ReadInt32();
			list.Clear();
			// Example: the list ["a","bc"] arrives as count 2, then length 1 and "a", then length
			// 2 and "bc".
			for (uint sz = from_.ReadUInt32(), i = 0; i < sz; ++i) {
				string val;
				byte[] val_bytes = from_.ReadBytes(from_.ReadInt32());
				val = System.Text.Encoding.UTF8.GetString(val_bytes);
				list.Add(val);
			}
			// test is read into the object already held, after the list, to match the order Write
			// uses.
			this.test.Read(from_);
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}
		/// <summary>
		/// Restores the initializer values, including charact 123, and resets test in place.
		/// </summary>
		public Login Reuse()
		{
			id = -1;
			name = -1;
			charact = 123;
			list.Clear();
			this.test.Reuse();
			return this;
		}
		[Invar.InvarRule("int32", "")]
		public Login SetCharact(int value) { charact = value; return this; }
		[Invar.InvarRule("int8", "")]
		public Login SetId(sbyte value) { id = value; return this; }
		[Invar.InvarRule("int16", "")]
		public Login SetName(short value) { name = value; return this; }
		[Invar.InvarRule("Test.Abc.TestBasic", "")]
		public Login SetTest(Test.Abc.TestBasic value) { this.test = value; return this; }
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{ ");
			sb.Append(this.GetType().ToString());
			sb.Append(", id:");
			sb.Append(id);
			sb.Append(", name:");
			sb.Append(name);
			sb.Append(", charact:");
			sb.Append(charact);
			sb.Append(", list:");
			sb.Append("(" + list.Count + ")");
			sb.Append(", test:");
			// Shows only a fixed placeholder for test and the list's length, not their contents.
			sb.Append("<TestBasic>");
			sb.Append(" }");
			return sb.ToString();
		}
		public string ToStringXml(string name)
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder sba = new StringBuilder();
			StringBuilder sbe = new StringBuilder();
			sba.Append(" id=\"");
			sba.Append(id);
			sba.Append("\"");
			sba.Append(" name=\"");
			sba.Append(name);
			sba.Append("\"");
			sba.Append(" charact=\"");
			sba.Append(charact);
			sba.Append("\"");
			// The list element is added only when the list is non-empty. Test's XML is always
			// appended after it, so the outer element always has a child.
			if (list.Count > 0) {
				sbe.Append("<list>");
				foreach (var val in list) {
				sbe.Append("<n1 value=\"");
				sbe.Append(val);
				sbe.Append("\">");
				}
				sbe.Append("</list>");
			}
			sbe.Append(this.test.ToStringXml("test"));
			sb.Append("<");
			sb.Append(name);
			sb.Append(sba);
			if (sbe.Length > 0) {
				sb.Append(">");
				sb.Append(sbe);
				sb.Append("</");
				sb.Append(name);
				sb.Append(">");
			} else {
				sb.Append("/>");
			}
			return sb.ToString();
		}
		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(id);
			dest.Write(name);
			dest.Write(charact);
			// Count is written as a signed Int32, which Read takes back as UInt32.
			dest.Write(list.Count);
			foreach (string val in list) {
				byte[] val_bytes = System.Text.Encoding.UTF8.GetBytes(val);
				dest.Write(val_bytes.Length);
				dest.Write(val_bytes);
			}
			this.test.Write(dest);
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
		private sbyte id = -1;
		private short name = -1;
		/// <summary>
		/// 123 is the default for charact, and Reuse returns to it.
		/// </summary>
		private int charact = 123;
		private System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
		private Test.Abc.TestBasic test = new Test.Abc.TestBasic();
	}
}
