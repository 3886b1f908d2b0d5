/*
 * Serializable packet carrying a single int goods index that defaults to -1. Read and Write move
 * it as one Int32 over either binary or data streams, and SetIdx, Copy and Reuse return this for
 * chaining.
 */
using System.IO;
using SelriRex;
using System.Text;

namespace Protocol {
	public sealed class GoodsInfo : global::RushPacket {
		
		private int idx = -1;

		public GoodsInfo() : base() {
		}
		
		public GoodsInfo Copy(GoodsInfo from) {
			// Skips copying onto itself or from null, leaving idx unchanged.
			if ((object) this != from && from != null) {
				idx = from.idx;
			}
			return this;
		}
		
		[global::Invar.InvarRule(@"int32", @"0")]
		public int GetIdx () {
			return idx;
		}
		
		public override global::RushPacket Read(BinaryReader from_) {
			idx = from_.ReadInt32();
			return this;
		}
		
		public GoodsInfo Reuse() {
			// Restores the constructor default of -1.
			idx = -1;
			return this;
		}
		
		[global::Invar.InvarRule(@"int32", @"0")]
		public GoodsInfo SetIdx (int value) {
			idx = value;
			return this;
		}
		
		public override string ToString() {
			StringBuilder js_sb = new StringBuilder();
			js_sb.Append("{ ");
			js_sb.Append(this.GetType().ToString());
			js_sb.Append(", idx:");
			js_sb.Append(idx.ToString());
			// For idx 5 this yields { Protocol.GoodsInfo, idx:5 }.
			js_sb.Append(" }");
			return js_sb.ToString();
		}
		
		public string ToStringXml(string name) {
			StringBuilder js_start = new StringBuilder();
			StringBuilder js_attrs = new StringBuilder();
			StringBuilder js_children = new StringBuilder();
			js_attrs.Append(" idx=\"");
			js_attrs.Append(idx.ToString());
			js_attrs.Append("\"");
			js_start.Append("<");
			js_start.Append(name);
			js_start.Append(js_attrs);
			// No children are ever appended, so output is self-closing; for example, name "goods"
			// and idx 5 give <goods idx="5"/>.
			if (js_children.Length == 0) {
				js_start.Append("/>");
			}
			else {
				js_start.Append(">");
				js_start.Append(js_children);
				js_start.Append("</");
				js_start.Append(name);
				js_start.Append(">");
			}
			return js_start.ToString();
		}
		
		public override global::RushPacket Write(BinaryWriter dest) {
			// BinaryWriter writes the int as four little-endian bytes, matching ReadInt32 in Read.
			dest.Write(idx);
			return this;
		}

		public override global::RushPacket Read(DataStreamReader from_) {
			idx = from_.ReadInt32();
			return this;
		}

		public override global::RushPacket Write(DataStreamWriter dest) {
			dest.Write(idx);
			return this;
		}
	}
}
