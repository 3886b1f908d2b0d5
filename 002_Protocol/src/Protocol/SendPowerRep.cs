/*
 * Carries a two-field reply, a result code and a send-power time, each a 4-byte int written and
 * read in that order. The DataStream forms also pass the packet to WriteLogToFile after reading or
 * writing. Copy, Reuse and the setters change the two fields in place and return the same
 * instance.
 */
using System.IO;
using System.Text;
using SelriRex;

namespace Protocol {
	public sealed class SendPowerRep : RushPacket {
		public SendPowerRep() 
		{
		}
		
		/// <summary>
		/// A source that is this instance or null leaves both fields unchanged.
		/// </summary>
		public SendPowerRep Copy(SendPowerRep from) 
		{
			if (this != from && from != null) 
			{
				this.code = from.code;
				this.sendPowerTime = from.sendPowerTime;
			}
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetCode() 
		{
			return this.code;
		}

		[Invar.InvarRule("int32", "1")]
		public int GetSendPowerTime() 
		{
			return this.sendPowerTime;
		}

		public override RushPacket Read(BinaryReader from_) 
		{
			this.code = from_.ReadInt32();
			this.sendPowerTime = from_.ReadInt32();
			return this;
		}

		public override RushPacket Read(DataStreamReader from_) 
		{
			// Eight bytes in all, code first and then sendPowerTime; swapping the two reads would
			// swap the values on the receiving side.
			this.code = from_.ReadInt32();
			this.sendPowerTime = from_.ReadInt32();
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}

		/// <summary>
		/// Both fields go back to -1, the same values a new instance starts with.
		/// </summary>
		public SendPowerRep Reuse() 
		{
			this.code = -1;
			this.sendPowerTime = -1;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public SendPowerRep SetCode(int value) 
		{
			this.code = value;
			return this;
		}

		[Invar.InvarRule("int32", "1")]
		public SendPowerRep SetSendPowerTime(int value) 
		{
			this.sendPowerTime = value;
			return this;
		}

		public override string ToString()  
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", code:");
			stringBuilder.Append(this.code.ToString());
			stringBuilder.Append(", sendPowerTime:");
			stringBuilder.Append(this.sendPowerTime.ToString());
			stringBuilder.Append(" }");
			return stringBuilder.ToString();
		}
		
		/// <summary>
		/// There are never child elements, so the result always closes itself, for example &lt;rep
		/// code="0" sendPowerTime="30"/&gt;.
		/// </summary>
		public string ToStringXml(string name) 
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			StringBuilder stringBuilder3 = new StringBuilder();
			stringBuilder2.Append(" code=\"");
			stringBuilder2.Append(this.code.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" sendPowerTime=\"");
			stringBuilder2.Append(this.sendPowerTime.ToString());
			stringBuilder2.Append("\"");
			stringBuilder.Append("<");
			stringBuilder.Append(name);
			stringBuilder.Append(stringBuilder2);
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
			dest.Write(this.sendPowerTime);
			return this;
		}

		public override RushPacket Write(DataStreamWriter dest) 
		{
			dest.Write(this.code);
			dest.Write(this.sendPowerTime);
			// Called only after both ints are written, so WriteLogToFile sees the packet as it was
			// sent.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
		
		private int code = -1;
		
		private int sendPowerTime = -1;
	}
}
