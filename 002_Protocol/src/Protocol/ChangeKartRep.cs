/*
 * Holds a reply of three numeric fields (a code and two item identifiers) that start at -1, and
 * moves them between memory and binary streams. The BinaryReader/BinaryWriter pair and the
 * SelriRex stream pair all handle the fields in the same order: code, then itemKart, then
 * itemChar. Each reader must therefore match its writer. Reuse restores the defaults so an
 * instance can be filled again, and Copy takes values from another instance. The setters return
 * the instance so calls can be chained.
 */
using System.Text;
using System.IO;

namespace Protocol
{
	public sealed class ChangeKartRep : RushPacket
	{
		
		/// <summary>
		/// -1 is the default for all three fields, and Reuse restores it.
		/// </summary>
		private int code = (int)-1;
		private long itemKart = (long)-1;
		private long itemChar = (long)-1;
		
		public ChangeKartRep()
		{
		}
		
		public ChangeKartRep Copy(ChangeKartRep from)
		{
			// A null source or a copy onto itself changes nothing, and the instance is still
			// returned.
			if (this != from && from != null) 
			{
				this.code = from.code;
				this.itemKart = from.itemKart;
				this.itemChar = from.itemChar;
			}
			return this;
		}
		/// <summary>
		/// 0
		/// </summary>
		[Invar.InvarRule("int32", "0")]
		public int GetCode()
		{
			return this.code;
		}
		/// <summary>
		/// 2
		/// item_char
		/// </summary>
		[Invar.InvarRule("int64", "2")]
		public long GetItemChar()
		{
			return this.itemChar;
		}
		/// <summary>
		/// 1
		/// item_kart
		/// </summary>
		[Invar.InvarRule("int64", "1")]
		public long GetItemKart()
		{
			return this.itemKart;
		}
		/// <summary>
		/// Reads exactly 20 bytes: a 4-byte int, then two 8-byte longs, in the order Write emits
		/// them. Reordering either side breaks the other.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
			code = from_.ReadInt32();
			itemKart = from_.ReadInt64();
			itemChar = from_.ReadInt64();
			return this;
		}
		/// <summary>
		/// Puts every field back to its initial -1 so a pooled instance carries no values from a
		/// previous packet.
		/// </summary>
		public ChangeKartRep Reuse()
		{
			code = (int)-1;
			itemKart = (long)-1;
			itemChar = (long)-1;
			return this;
		}
		/// <summary>
		/// 0
		/// </summary>
		[Invar.InvarRule("int32", "0")]
		public ChangeKartRep SetCode(int value)
		{
			this.code = value;
			return this;
		}
		/// <summary>
		/// 2
		/// item_char
		/// </summary>
		[Invar.InvarRule("int64", "2")]
		public ChangeKartRep SetItemChar(long value)
		{
			this.itemChar = value;
			return this;
		}
		/// <summary>
		/// 1
		/// item_kart
		/// </summary>
		[Invar.InvarRule("int64", "1")]
		public ChangeKartRep SetItemKart(long value)
		{
			this.itemKart = value;
			return this;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{ ");
			sb.Append(this.GetType().ToString());
			sb.Append(", code:");
			sb.Append(this.code.ToString());
			sb.Append(", itemKart:");
			sb.Append(this.itemKart.ToString());
			sb.Append(", itemChar:");
			sb.Append(this.itemChar.ToString());
			sb.Append(" }");
			return sb.ToString();
		}
		/// <summary>
		/// innerNodeParam is never filled here, so the result is always a self-closing element.
		/// With defaults, ToStringXml("rep") gives &lt;rep code="-1" itemKart="-1"
		/// itemChar="-1"/&gt;.
		/// </summary>
		public string ToStringXml(string name)
		{
			StringBuilder singleNodeParam = new StringBuilder();
			StringBuilder innerNodeParam = new StringBuilder();
			StringBuilder result = new StringBuilder();
			singleNodeParam.Append(" code=\"");
			singleNodeParam.Append(this.code.ToString());
			singleNodeParam.Append("\"");
			singleNodeParam.Append(" itemKart=\"");
			singleNodeParam.Append(this.itemKart.ToString());
			singleNodeParam.Append("\"");
			singleNodeParam.Append(" itemChar=\"");
			singleNodeParam.Append(this.itemChar.ToString());
			singleNodeParam.Append("\"");
			
			result.Append("<");
			result.Append(name);
			result.Append(singleNodeParam);
			if(innerNodeParam.Length == 0)
			{
				result.Append("/>");
			}
			else
			{
				result.Append(">");
				result.Append(innerNodeParam);
				result.Append("</");
				result.Append(name);
				result.Append(">");
			}
			return result.ToString();
		}
		/// <summary>
		/// Field order must mirror both Read overloads.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(code);
			dest.Write(itemKart);
			dest.Write(itemChar);
			return this;
		}
		/// <summary>
		/// Same field order as the BinaryReader overload, so data written by either Write can only
		/// be read back by its matching reader.
		/// </summary>
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			code = from_.ReadInt32();
			itemKart = from_.ReadInt64();
			itemChar = from_.ReadInt64();
			return this;
		}
		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(code);
			dest.Write(itemKart);
			dest.Write(itemChar);
			return this;
		}
	}
}
