/*
 * Holds four int32 reply fields: a result code, silver and two game item indexes, each -1 when
 * unset. Write sends them in the order code, silver, gameItemIdx1, gameItemIdx2, which is sixteen
 * bytes with BinaryWriter, and Read takes them back in the same order. Each direction hands the
 * packet to WriteLogToFile once its fields are done.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class BuyGameItemRep : RushPacket
	{
		private int code = -1;
		
		private int silver = -1;
		
		private int gameItemIdx1 = -1;
		
		private int gameItemIdx2 = -1;
		
		
		public BuyGameItemRep()
		{
		}
		
		public BuyGameItemRep Copy(BuyGameItemRep from)
		{
			// All fields are plain ints, so the copy shares nothing with the source; a null source
			// leaves this reply unchanged.
			if (this != from && from != null)
			{
				this.code = from.code;
				this.silver = from.silver;
				this.gameItemIdx1 = from.gameItemIdx1;
				this.gameItemIdx2 = from.gameItemIdx2;
			}
			return this;
		}
		/// <summary>
		/// The second InvarRule argument follows the Read/Write order, which is why silver is 1 and
		/// the item indexes are 2 and 3.
		/// </summary>
		[global::Invar.InvarRule("int32", "0")]
		public int GetCode()
		{
			return this.code;
		}
		[global::Invar.InvarRule("int32", "2")]
		public int GetGameItemIdx1()
		{
			return this.gameItemIdx1;
		}
		[global::Invar.InvarRule("int32", "3")]
		public int GetGameItemIdx2()
		{
			return this.gameItemIdx2;
		}
		[global::Invar.InvarRule("int32", "1")]
		public int GetSilver()
		{
			return this.silver;
		}
		public override RushPacket Read(BinaryReader from_)
		{
			this.code = from_.ReadInt32();
			this.silver = from_.ReadInt32();
			this.gameItemIdx1 = from_.ReadInt32();
			this.gameItemIdx2 = from_.ReadInt32();
			// Logging comes after all four reads, so the logged values are the received ones.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}
		/// <summary>
		/// Sets every field back to -1, the same state as a new instance.
		/// </summary>
		public BuyGameItemRep Reuse()
		{
			this.code = -1;
			this.silver = -1;
			this.gameItemIdx1 = -1;
			this.gameItemIdx2 = -1;
			return this;
		}
		[global::Invar.InvarRule("int32", "0")]
		public BuyGameItemRep SetCode(int value)
		{
			this.code = value;
			return this;
		}
		[global::Invar.InvarRule("int32", "2")]
		public BuyGameItemRep SetGameItemIdx1(int value)
		{
			this.gameItemIdx1 = value;
			return this;
		}
		[global::Invar.InvarRule("int32", "3")]
		public BuyGameItemRep SetGameItemIdx2(int value)
		{
			this.gameItemIdx2 = value;
			return this;
		}
		[global::Invar.InvarRule("int32", "1")]
		public BuyGameItemRep SetSilver(int value)
		{
			this.silver = value;
			return this;
		}
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", code:");
			stringBuilder.Append(this.code.ToString());
			stringBuilder.Append(", silver:");
			stringBuilder.Append(this.silver.ToString());
			stringBuilder.Append(", gameItemIdx1:");
			stringBuilder.Append(this.gameItemIdx1.ToString());
			stringBuilder.Append(", gameItemIdx2:");
			stringBuilder.Append(this.gameItemIdx2.ToString());
			stringBuilder.Append(" }");
			return stringBuilder.ToString();
		}
		
		public string ToStringXml(string name)
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			StringBuilder stringBuilder3 = new StringBuilder();
			stringBuilder2.Append(" code=\"");
			stringBuilder2.Append(this.code.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" silver=\"");
			stringBuilder2.Append(this.silver.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" gameItemIdx1=\"");
			stringBuilder2.Append(this.gameItemIdx1.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" gameItemIdx2=\"");
			stringBuilder2.Append(this.gameItemIdx2.ToString());
			stringBuilder2.Append("\"");
			stringBuilder.Append("<");
			stringBuilder.Append(name);
			stringBuilder.Append(stringBuilder2);
			// No child XML is ever built here, so the element is always self-closing; for example,
			// name r gives one empty r element carrying code, silver, gameItemIdx1 and
			// gameItemIdx2 as attributes.
			if (stringBuilder3.Length == 0)
			{
				stringBuilder.Append("/>");
			}
			else
			{
				stringBuilder.Append(">");
				stringBuilder.Append(stringBuilder3);
				stringBuilder.Append("</");
				stringBuilder.Append(name);
				stringBuilder.Append(">");
			}
			return stringBuilder.ToString();
		}
		
		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(this.code);
			dest.Write(this.silver);
			dest.Write(this.gameItemIdx1);
			dest.Write(this.gameItemIdx2);
			// Logging runs last, so if writing any field fails, the send log is skipped.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
	}
}
