/*
 * Describes one achievement entry with an index, a schedule value and an award status byte; -1
 * marks unset ints and 0 is the default status. AchievementRep uses it as the value type of its
 * dictionary and calls this class's Read and Write for each entry. Both stream pairs use one fixed
 * order, two int32 fields and then one byte, which comes to nine bytes with BinaryWriter.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class AchievementInfo : RushPacket
	{
		/// <summary>
		/// Read with ReadByte, so its range is 0 to 255; Reuse sets it back to 0.
		/// </summary>
		private byte awardStatus;
		
		private int achievementIdx = -1;
		
		private int schedule = -1;
		
		
		public AchievementInfo()
		{
		}
		
		/// <summary>
		/// The type holds only plain value fields, so the copy shares nothing with the source.
		/// </summary>
		public AchievementInfo Copy(AchievementInfo from)
		{
			if (this != from && from != null)
			{
				this.achievementIdx = from.achievementIdx;
				this.schedule = from.schedule;
				this.awardStatus = from.awardStatus;
			}
			return this;
		}
		/// <summary>
		/// The second InvarRule argument matches the field's place in the Read/Write order.
		/// </summary>
		[global::Invar.InvarRule("int32", "0")]
		public int GetAchievementIdx()
		{
			return this.achievementIdx;
		}
		[global::Invar.InvarRule("uint8", "2")]
		public byte GetAwardStatus()
		{
			return this.awardStatus;
		}
		[global::Invar.InvarRule("int32", "1")]
		public int GetSchedule()
		{
			return this.schedule;
		}
		public override RushPacket Read(BinaryReader from_)
		{
			this.achievementIdx = from_.ReadInt32();
			this.schedule = from_.ReadInt32();
			this.awardStatus = from_.ReadByte();
			return this;
		}
		/// <summary>
		/// Restores the constructor defaults so a reused instance reads as unset.
		/// </summary>
		public AchievementInfo Reuse()
		{
			this.achievementIdx = -1;
			this.schedule = -1;
			this.awardStatus = 0;
			return this;
		}
		[global::Invar.InvarRule("int32", "0")]
		public AchievementInfo SetAchievementIdx(int value)
		{
			this.achievementIdx = value;
			return this;
		}
		[global::Invar.InvarRule("uint8", "2")]
		public AchievementInfo SetAwardStatus(byte value)
		{
			this.awardStatus = value;
			return this;
		}
		[global::Invar.InvarRule("int32", "1")]
		public AchievementInfo SetSchedule(int value)
		{
			this.schedule = value;
			return this;
		}
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", achievementIdx:");
			stringBuilder.Append(this.achievementIdx.ToString());
			stringBuilder.Append(", schedule:");
			stringBuilder.Append(this.schedule.ToString());
			stringBuilder.Append(", awardStatus:");
			stringBuilder.Append(this.awardStatus.ToString());
			stringBuilder.Append(" }");
			return stringBuilder.ToString();
		}
		
		public string ToStringXml(string name)
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			StringBuilder stringBuilder3 = new StringBuilder();
			stringBuilder2.Append(" achievementIdx=\"");
			stringBuilder2.Append(this.achievementIdx.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" schedule=\"");
			stringBuilder2.Append(this.schedule.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" awardStatus=\"");
			stringBuilder2.Append(this.awardStatus.ToString());
			stringBuilder2.Append("\"");
			stringBuilder.Append("<");
			stringBuilder.Append(name);
			stringBuilder.Append(stringBuilder2);
			// This type has no nested parts, so stringBuilder3 stays empty and the result is
			// always self-closing; for example, name v1 with index 5, schedule 2 and status 1
			// gives a v1 element carrying achievementIdx="5" schedule="2" awardStatus="1".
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
		
		/// <summary>
		/// The field order here must match both Read overloads: achievementIdx, schedule, then
		/// awardStatus.
		/// </summary>
		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(this.achievementIdx);
			dest.Write(this.schedule);
			dest.Write(this.awardStatus);
			return this;
		}
		
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			this.achievementIdx = from_.ReadInt32();
			this.schedule = from_.ReadInt32();
			this.awardStatus = from_.ReadByte();
			return this;
		}
		
		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(this.achievementIdx);
			dest.Write(this.schedule);
			dest.Write(this.awardStatus);
			return this;
		}
	}
}
