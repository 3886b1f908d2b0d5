/*
 * Holds a reply with a result code, an achievement index, a boolean result and a nested
 * LottoAwardInfo, where -1 and false mark unset values. Read and Write move the fields in one
 * fixed order over either a BinaryReader/BinaryWriter or a SelriRex stream pair: code,
 * achievementIdx, res, then the award info. Both sides must keep that order. Copy and Reuse refill
 * one instance instead of allocating a new one, and both update the award info object in place.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class AchievementDoRep : RushPacket
	{
		private bool res;
		
		private int code = -1;
		
		private int achievementIdx = -1;
		
		/// <summary>
		/// Created up front so that Read, Copy and Reuse can fill it in place; it must not be null,
		/// because those methods call into it without a check.
		/// </summary>
		private LottoAwardInfo achievementAwardInfo = new LottoAwardInfo();
		
		
		public AchievementDoRep()
		{
		}
		
		public AchievementDoRep Copy(AchievementDoRep from)
		{
			// A null source or the same instance leaves this reply unchanged; either way this is
			// returned so calls can be chained.
			if (this != from && from != null)
			{
				this.code = from.code;
				this.achievementIdx = from.achievementIdx;
				this.res = from.res;
				// This copies the award info into this reply's own instance, so the two replies stay
				// independent.
				this.achievementAwardInfo.Copy(from.achievementAwardInfo);
			}
			return this;
		}
		/// <summary>
		/// The second InvarRule argument matches the field's place in the Read/Write order: code 0,
		/// achievementIdx 1, res 2, award info 3.
		/// </summary>
		[global::Invar.InvarRule("Protocol.LottoAwardInfo", "3")]
		public LottoAwardInfo GetAchievementAwardInfo()
		{
			return this.achievementAwardInfo;
		}
		[global::Invar.InvarRule("int32", "1")]
		public int GetAchievementIdx()
		{
			return this.achievementIdx;
		}
		[global::Invar.InvarRule("int32", "0")]
		public int GetCode()
		{
			return this.code;
		}
		[global::Invar.InvarRule("bool", "2")]
		public bool GetRes()
		{
			return this.res;
		}
		/// <summary>
		/// With BinaryReader the two ints take four little-endian bytes each and the bool takes one
		/// byte, so the award info starts nine bytes in.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
			this.code = from_.ReadInt32();
			this.achievementIdx = from_.ReadInt32();
			this.res = from_.ReadBoolean();
			this.achievementAwardInfo.Read(from_);
			return this;
		}
		/// <summary>
		/// Resets the fields to their constructor defaults and clears the award info in place, so a
		/// reference taken earlier through GetAchievementAwardInfo still points at the object this
		/// reply uses.
		/// </summary>
		public AchievementDoRep Reuse()
		{
			this.code = -1;
			this.achievementIdx = -1;
			this.res = false;
			this.achievementAwardInfo.Reuse();
			return this;
		}
		/// <summary>
		/// Stores the caller's object itself, so later Read, Copy or Reuse change that object;
		/// passing null makes those calls throw.
		/// </summary>
		[global::Invar.InvarRule("Protocol.LottoAwardInfo", "3")]
		public AchievementDoRep SetAchievementAwardInfo(LottoAwardInfo value)
		{
			this.achievementAwardInfo = value;
			return this;
		}
		[global::Invar.InvarRule("int32", "1")]
		public AchievementDoRep SetAchievementIdx(int value)
		{
			this.achievementIdx = value;
			return this;
		}
		[global::Invar.InvarRule("int32", "0")]
		public AchievementDoRep SetCode(int value)
		{
			this.code = value;
			return this;
		}
		[global::Invar.InvarRule("bool", "2")]
		public AchievementDoRep SetRes(bool value)
		{
			this.res = value;
			return this;
		}
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", code:");
			stringBuilder.Append(this.code.ToString());
			stringBuilder.Append(", achievementIdx:");
			stringBuilder.Append(this.achievementIdx.ToString());
			stringBuilder.Append(", res:");
			stringBuilder.Append(this.res.ToString());
			stringBuilder.Append(", achievementAwardInfo:");
			// The award info appears only as a fixed tag here; ToStringXml shows its contents.
			stringBuilder.Append("<LottoAwardInfo>");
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
			stringBuilder2.Append(" achievementIdx=\"");
			stringBuilder2.Append(this.achievementIdx.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" res=\"");
			stringBuilder2.Append(this.res.ToString());
			stringBuilder2.Append("\"");
			stringBuilder3.Append(this.achievementAwardInfo.ToStringXml("achievementAwardInfo"));
			stringBuilder.Append("<");
			stringBuilder.Append(name);
			stringBuilder.Append(stringBuilder2);
			// The award info's XML is always placed inside, so the element is self-closing only
			// when that nested XML comes back empty.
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
			dest.Write(this.achievementIdx);
			dest.Write(this.res);
			this.achievementAwardInfo.Write(dest);
			return this;
		}
		
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			this.code = from_.ReadInt32();
			this.achievementIdx = from_.ReadInt32();
			this.res = from_.ReadBoolean();
			this.achievementAwardInfo.Read(from_);
			return this;
		}
		
		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(this.code);
			dest.Write(this.achievementIdx);
			dest.Write(this.res);
			this.achievementAwardInfo.Write(dest);
			return this;
		}
	}
}
