/*
 * Holds a reply of six Int32 values, a code followed by added amounts and rates, and serializes
 * them as 24 bytes in the order of their InvarRule indices, with no strings, flags or nested
 * objects. The DataStream Read and Write overloads also pass the finished object to
 * WriteLogToFile.Instance, while the BinaryReader and BinaryWriter overloads do not log. Reuse
 * returns every field to -1, and Copy takes all six from another instance.
 */
using System.IO;

namespace Protocol
{
	public sealed class ChallengeEndRep : RushPacket
	{
		/// <summary>
		/// -1 is the unset value for every field here, and Reuse restores it.
		/// </summary>
		private int code = -1;
		private int addLucci = -1;
		private int addExp = -1;
		private int addOil = -1;
		private int lucciAddRate = -1;
		private int expAddRate = -1;


		public ChallengeEndRep()
		{}


		/// <summary>
		/// A null source, or this instance itself, leaves this object unchanged.
		/// </summary>
		public ChallengeEndRep Copy(ChallengeEndRep from)
		{
			if (this != from && from != null)
			{
				code = from.code;
				addLucci = from.addLucci;
				addExp = from.addExp;
				addOil = from.addOil;
				lucciAddRate = from.lucciAddRate;
				expAddRate = from.expAddRate;
			}
			
			return this;
		}

		[Invar.InvarRule("int32", "2")]
		public int GetAddExp()
		{
			return addExp;
		}

		[Invar.InvarRule("int32", "1")]
		public int GetAddLucci()
		{
			return addLucci;
		}

		[Invar.InvarRule("int32", "3")]
		public int GetAddOil()
		{
			return addOil;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetCode()
		{
			return code;
		}

		[Invar.InvarRule("int32", "5")]
		public int GetExpAddRate()
		{
			return expAddRate;
		}

		[Invar.InvarRule("int32", "4")]
		public int GetLucciAddRate()
		{
			return lucciAddRate;
		}

		/// <summary>
		/// Fields are read in the fixed order Write emits them: code, addLucci, addExp, addOil,
		/// lucciAddRate, expAddRate.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
			code = from_.ReadInt32();
			addLucci = from_.ReadInt32();
			addExp = from_.ReadInt32();
			addOil = from_.ReadInt32();
			lucciAddRate = from_.ReadInt32();
			expAddRate = from_.ReadInt32();
			return this;
		}

		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			code = from_.ReadInt32();
			addLucci = from_.ReadInt32();
			addExp = from_.ReadInt32();
			addOil = from_.ReadInt32();
			lucciAddRate = from_.ReadInt32();
			expAddRate = from_.ReadInt32();
			// Logging happens only after all six fields are read, so the logged object holds the
			// received values.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}

		public ChallengeEndRep Reuse()
		{
			code = -1;
			addLucci = -1;
			addExp = -1;
			addOil = -1;
			lucciAddRate = -1;
			expAddRate = -1;
			return this;
		}

		[Invar.InvarRule("int32", "2")]
		public ChallengeEndRep SetAddExp(int value)
		{
			addExp = value;
			return this;
		}

		[Invar.InvarRule("int32", "1")]
		public ChallengeEndRep SetAddLucci(int value)
		{
			addLucci = value;
			return this;
		}

		[Invar.InvarRule("int32", "3")]
		public ChallengeEndRep SetAddOil(int value)
		{
			addOil = value;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public ChallengeEndRep SetCode(int value)
		{
			code = value;
			return this;
		}

		[Invar.InvarRule("int32", "5")]
		public ChallengeEndRep SetExpAddRate(int value)
		{
			expAddRate = value;
			return this;
		}

		[Invar.InvarRule("int32", "4")]
		public ChallengeEndRep SetLucciAddRate(int value)
		{
			lucciAddRate = value;
			return this;
		}

		/// <summary>
		/// For a fresh instance this produces { Protocol.ChallengeEndRep, code:-1, addLucci:-1,
		/// addExp:-1, addOil:-1, lucciAddRate:-1, expAddRate:-1 }.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder str__ = new System.Text.StringBuilder();
			str__.Append("{ ");
			str__.Append(GetType().ToString());
			str__.Append(", code:");
			str__.Append(code.ToString());
			str__.Append(", addLucci:");
			str__.Append(addLucci.ToString());
			str__.Append(", addExp:");
			str__.Append(addExp.ToString());
			str__.Append(", addOil:");
			str__.Append(addOil.ToString());
			str__.Append(", lucciAddRate:");
			str__.Append(lucciAddRate.ToString());
			str__.Append(", expAddRate:");
			str__.Append(expAddRate.ToString());
			str__.Append(" }");
			return str__.ToString();
		}

		/// <summary>
		/// With no nested members, tag__ stays empty, so the result is always an element that
		/// closes itself, such as &lt;x code="-1" ... expAddRate="-1"/&gt;.
		/// </summary>
		public string ToStringXml(string name)
		{
			System.Text.StringBuilder str__ = new System.Text.StringBuilder();
			System.Text.StringBuilder attr__ = new System.Text.StringBuilder();
			System.Text.StringBuilder tag__ = new System.Text.StringBuilder();
			attr__.Append(" code=\"");
			attr__.Append(code.ToString());
			attr__.Append("\"");
			attr__.Append(" addLucci=\"");
			attr__.Append(addLucci.ToString());
			attr__.Append("\"");
			attr__.Append(" addExp=\"");
			attr__.Append(addExp.ToString());
			attr__.Append("\"");
			attr__.Append(" addOil=\"");
			attr__.Append(addOil.ToString());
			attr__.Append("\"");
			attr__.Append(" lucciAddRate=\"");
			attr__.Append(lucciAddRate.ToString());
			attr__.Append("\"");
			attr__.Append(" expAddRate=\"");
			attr__.Append(expAddRate.ToString());
			attr__.Append("\"");
			str__.Append("<");
			str__.Append(name);
			str__.Append(attr__);
			if (tag__.Length == 0) {
				str__.Append("/>");
			} else {
				str__.Append(">");
				str__.Append(tag__);
				str__.Append("</");
				str__.Append(name);
				str__.Append(">");
			}
			return str__.ToString();
		}

		/// <summary>
		/// Each BinaryWriter.Write(int) call emits four little-endian bytes, which gives a fixed
		/// 24-byte body.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(code);
			dest.Write(addLucci);
			dest.Write(addExp);
			dest.Write(addOil);
			dest.Write(lucciAddRate);
			dest.Write(expAddRate);
			return this;
		}

		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(code);
			dest.Write(addLucci);
			dest.Write(addExp);
			dest.Write(addOil);
			dest.Write(lucciAddRate);
			dest.Write(expAddRate);
			// Logged after the write, so a write that throws partway through is not logged.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
	}
}
