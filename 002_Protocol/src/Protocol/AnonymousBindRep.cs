/*
 * Holds a single int32 result code, -1 when unset, and moves it over BinaryReader and
 * BinaryWriter.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class AnonymousBindRep : RushPacket
	{
		private int code = -1;
		
		
		public AnonymousBindRep()
		{
		}
		
		public AnonymousBindRep Copy(AnonymousBindRep from)
		{
			if (this != from && from != null)
			{
				this.code = from.code;
			}
			return this;
		}
		[global::Invar.InvarRule("int32", "0")]
		public int GetCode()
		{
			return this.code;
		}
		public override RushPacket Read(BinaryReader from_)
		{
			this.code = from_.ReadInt32();
			// The packet is logged only after code is filled, so the logger sees the received
			// value; when this reply is nested in AnonymousBindReq, this call runs before the
			// request's own log.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}
		public AnonymousBindRep Reuse()
		{
			this.code = -1;
			return this;
		}
		[global::Invar.InvarRule("int32", "0")]
		public AnonymousBindRep SetCode(int value)
		{
			this.code = value;
			return this;
		}
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", code:");
			stringBuilder.Append(this.code.ToString());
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
			stringBuilder.Append("<");
			stringBuilder.Append(name);
			stringBuilder.Append(stringBuilder2);
			// With no nested parts the result is always self-closing; for example, name rep with
			// code 0 gives one empty rep element carrying code="0".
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
			// The send is logged after the code is written, so a Write that throws is not logged.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
	}
}
