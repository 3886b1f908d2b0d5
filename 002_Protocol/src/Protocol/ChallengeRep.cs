/*
 * Holds a reply of a code, an oil value and a t_conf_pve_ai record, serialized as two Int32 values
 * followed directly by the record's own encoding. Unlike the optional replies nested in requests,
 * the record has no presence flag and is always written and read, so challengeData must stay
 * non-null. Neither DataStream overload logs.
 */
using System.IO;

namespace Protocol
{
	public sealed class ChallengeRep : RushPacket
	{
		private int code = -1;
		private int oil = -1;
		/// <summary>
		/// Created by the initializer so that Read, Write, Copy, Reuse and ToStringXml can call it
		/// without a null check; passing null to SetChallengeData would make those calls throw.
		/// </summary>
		private t_conf_pve_ai challengeData = new t_conf_pve_ai();


		public ChallengeRep()
		{}


		/// <summary>
		/// challengeData is copied into this instance's own record, so the two instances do not share
		/// it.
		/// </summary>
		public ChallengeRep Copy(ChallengeRep from)
		{
			if (this != from && from != null)
			{
				code = from.code;
				oil = from.oil;
				challengeData.Copy(from.challengeData);
			}
			
			return this;
		}

		[Invar.InvarRule("Protocol.t_conf_pve_ai", "2")]
		public t_conf_pve_ai GetChallengeData()
		{
			return challengeData;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetCode()
		{
			return code;
		}

		[Invar.InvarRule("int32", "1")]
		public int GetOil()
		{
			return oil;
		}

		public override RushPacket Read(BinaryReader from_)
		{
			code = from_.ReadInt32();
			oil = from_.ReadInt32();
			// Reads into the existing record in place rather than allocating a new one.
			challengeData.Read(from_);
			return this;
		}

		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			code = from_.ReadInt32();
			oil = from_.ReadInt32();
			challengeData.Read(from_);
			return this;
		}

		/// <summary>
		/// Resets the record in place and keeps the same instance.
		/// </summary>
		public ChallengeRep Reuse()
		{
			code = -1;
			oil = -1;
			challengeData.Reuse();
			return this;
		}

		[Invar.InvarRule("Protocol.t_conf_pve_ai", "2")]
		public ChallengeRep SetChallengeData(t_conf_pve_ai value)
		{
			// Stores the given reference, so the record is shared with the caller, unlike with
			// Copy.
			challengeData = value;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public ChallengeRep SetCode(int value)
		{
			code = value;
			return this;
		}

		[Invar.InvarRule("int32", "1")]
		public ChallengeRep SetOil(int value)
		{
			oil = value;
			return this;
		}

		public override string ToString()
		{
			System.Text.StringBuilder str__ = new System.Text.StringBuilder();
			str__.Append("{ ");
			str__.Append(GetType().ToString());
			str__.Append(", code:");
			str__.Append(code.ToString());
			str__.Append(", oil:");
			str__.Append(oil.ToString());
			str__.Append(", challengeData:");
			// Prints a fixed placeholder instead of the record's contents; ToStringXml includes
			// the contents.
			str__.Append("<t_conf_pve_ai>");
			str__.Append(" }");
			return str__.ToString();
		}

		public string ToStringXml(string name)
		{
			System.Text.StringBuilder str__ = new System.Text.StringBuilder();
			System.Text.StringBuilder attr__ = new System.Text.StringBuilder();
			System.Text.StringBuilder tag__ = new System.Text.StringBuilder();
			attr__.Append(" code=\"");
			attr__.Append(code.ToString());
			attr__.Append("\"");
			attr__.Append(" oil=\"");
			attr__.Append(oil.ToString());
			attr__.Append("\"");
			// The record is always appended, so the element gets start and end tags whenever the
			// record's XML is non-empty.
			tag__.Append(challengeData.ToStringXml("challengeData"));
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

		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(code);
			dest.Write(oil);
			challengeData.Write(dest);
			return this;
		}

		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(code);
			dest.Write(oil);
			challengeData.Write(dest);
			return this;
		}
	}
}
