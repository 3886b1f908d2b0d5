/*
 * Carries a request with a user index, a session key and an achievement index held as a string,
 * plus an optional AchievementDoRep that travels in the same packet. Read and Write share one
 * field order. A signed flag byte marks the optional reply: 1 when present, 0 when absent. The two
 * stream pairs encode achievementIdx differently: BinaryWriter sends it as a length-prefixed UTF-8
 * string, while the SelriRex writer converts it to an int32, so for that writer the string must
 * hold a decimal integer.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class AchievementDoReq : RushPacket
	{
		/// <summary>
		/// Null until a reply is read, copied or set; Read and Copy create it the first time it is
		/// needed and reuse it afterwards.
		/// </summary>
		private AchievementDoRep rep;
		
		private int userIdx = -1;
		
		private string sessionKey = string.Empty;
		
		private string achievementIdx = string.Empty;
		
		
		public AchievementDoReq()
		{
		}
		
		public AchievementDoReq Copy(AchievementDoReq from)
		{
			if (this != from && from != null)
			{
				this.userIdx = from.userIdx;
				this.sessionKey = from.sessionKey;
				this.achievementIdx = from.achievementIdx;
				// A present source reply is copied into this request's own instance, which is
				// created if missing, so the two requests don't share it; an absent one sets rep
				// to null.
				if (from.rep != null)
				{
					if (this.rep == null)
					{
						this.rep = new AchievementDoRep();
					}
					this.rep.Copy(from.rep);
				}
				else
				{
					this.rep = null;
				}
			}
			return this;
		}
		[global::Invar.InvarRule("string", "2")]
		public string GetAchievementIdx()
		{
			return this.achievementIdx;
		}
		[global::Invar.InvarRule("Protocol.AchievementDoRep", "3")]
		public AchievementDoRep GetRep()
		{
			return this.rep;
		}
		[global::Invar.InvarRule("string", "1")]
		public string GetSessionKey()
		{
			return this.sessionKey;
		}
		[global::Invar.InvarRule("int32", "0")]
		public int GetUserIdx()
		{
			return this.userIdx;
		}
		public override RushPacket Read(BinaryReader from_)
		{
			this.userIdx = from_.ReadInt32();
			// Each string is an int32 byte count followed by that many UTF-8 bytes; the count is
			// in bytes, not characters, so the one-character string "é" has a count of 2.
			this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.achievementIdx = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			// A flag other than 1 skips the reply, and rep then keeps whatever it held before this
			// read.
			if (from_.ReadSByte() == 1)
			{
				if (this.rep == null)
				{
					this.rep = new AchievementDoRep();
				}
				this.rep.Read(from_);
			}
			return this;
		}
		/// <summary>
		/// Resets the request fields but keeps rep: an existing reply is reset in place rather than
		/// dropped, so rep stays non-null once it has been created.
		/// </summary>
		public AchievementDoReq Reuse()
		{
			this.userIdx = -1;
			this.sessionKey = string.Empty;
			this.achievementIdx = string.Empty;
			if (this.rep != null)
			{
				this.rep.Reuse();
			}
			return this;
		}
		[global::Invar.InvarRule("string", "2")]
		public AchievementDoReq SetAchievementIdx(string value)
		{
			this.achievementIdx = value;
			return this;
		}
		/// <summary>
		/// Stores the caller's reply object itself; setting null makes Write send the absent flag
		/// 0.
		/// </summary>
		[global::Invar.InvarRule("Protocol.AchievementDoRep", "3")]
		public AchievementDoReq SetRep(AchievementDoRep value)
		{
			this.rep = value;
			return this;
		}
		[global::Invar.InvarRule("string", "1")]
		public AchievementDoReq SetSessionKey(string value)
		{
			this.sessionKey = value;
			return this;
		}
		[global::Invar.InvarRule("int32", "0")]
		public AchievementDoReq SetUserIdx(int value)
		{
			this.userIdx = value;
			return this;
		}
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", userIdx:");
			stringBuilder.Append(this.userIdx.ToString());
			stringBuilder.Append(", sessionKey:");
			stringBuilder.Append("\"" + this.sessionKey + "\"");
			stringBuilder.Append(", achievementIdx:");
			stringBuilder.Append("\"" + this.achievementIdx + "\"");
			stringBuilder.Append(", rep:");
			// The nested reply is rendered in its XML form, even inside this plain-text summary.
			if (this.rep != null)
			{
				stringBuilder.Append(this.rep.ToStringXml("rep"));
			}
			else
			{
				stringBuilder.Append("null");
			}
			stringBuilder.Append(" }");
			return stringBuilder.ToString();
		}
		
		public string ToStringXml(string name)
		{
			StringBuilder stringBuilder = new StringBuilder();
			StringBuilder stringBuilder2 = new StringBuilder();
			StringBuilder stringBuilder3 = new StringBuilder();
			stringBuilder2.Append(" userIdx=\"");
			stringBuilder2.Append(this.userIdx.ToString());
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" sessionKey=\"");
			stringBuilder2.Append(this.sessionKey);
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" achievementIdx=\"");
			stringBuilder2.Append(this.achievementIdx);
			stringBuilder2.Append("\"");
			if (this.rep != null)
			{
				stringBuilder3.Append(this.rep.ToStringXml("rep"));
			}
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
			dest.Write(this.userIdx);
			byte[] bytes = Encoding.UTF8.GetBytes(this.sessionKey);
			dest.Write(bytes.Length);
			dest.Write(bytes);
			byte[] bytes2 = Encoding.UTF8.GetBytes(this.achievementIdx);
			dest.Write(bytes2.Length);
			dest.Write(bytes2);
			// The flag tells Read whether reply bytes follow; Read treats only the value 1 as
			// present.
			if (this.rep != null)
			{
				dest.Write((sbyte)1);
				this.rep.Write(dest);
			}
			else
			{
				dest.Write((sbyte)0);
			}
			return this;
		}
		
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			this.userIdx = from_.ReadInt32();
			this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			// On this stream the index arrives as an int32 and is stored as its decimal text, so
			// 42 becomes "42".
			this.achievementIdx = from_.ReadInt32().ToString();
			if (from_.ReadSByte() == 1)
			{
				if (this.rep == null)
				{
					this.rep = new AchievementDoRep();
				}
				this.rep.Read(from_);
			}
			return this;
		}
		
		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(this.userIdx);
			byte[] bytes = Encoding.UTF8.GetBytes(this.sessionKey);
			dest.Write(bytes.Length);
			dest.Write(bytes);
			// int.Parse throws FormatException when achievementIdx is not a decimal integer, as
			// with the empty default, and OverflowException when the value is outside the int32
			// range.
			dest.Write(int.Parse(this.achievementIdx));
			if (this.rep != null)
			{
				dest.Write((sbyte)1);
				this.rep.Write(dest);
			}
			else
			{
				dest.Write((sbyte)0);
			}
			return this;
		}
	}
}
