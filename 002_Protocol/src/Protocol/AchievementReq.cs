/*
 * Carries a request with a user index and a session key, plus an optional AchievementRep that can
 * travel in the same packet. Both stream pairs write userIdx, then the session key as an int32
 * byte count plus UTF-8 bytes, then a signed flag byte. A flag of 1 is followed by the reply's
 * encoding; a flag of 0 stands alone. Once Copy or Read has created the AchievementRep, they and
 * Reuse refill that instance instead of allocating one per packet.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class AchievementReq : RushPacket
	{
		/// <summary>
		/// Null until a reply is read, copied or set.
		/// </summary>
		private AchievementRep rep;
		
		private int userIdx = -1;
		
		private string sessionKey = string.Empty;
		
		
		public AchievementReq()
		{
		}
		
		public AchievementReq Copy(AchievementReq from)
		{
			if (this != from && from != null)
			{
				this.userIdx = from.userIdx;
				this.sessionKey = from.sessionKey;
				// A present source reply is copied into this request's own AchievementRep, but the
				// AchievementInfo objects in its map end up shared, because AchievementRep.Copy
				// adds the same values.
				if (from.rep != null)
				{
					if (this.rep == null)
					{
						this.rep = new AchievementRep();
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
		[global::Invar.InvarRule("Protocol.AchievementRep", "2")]
		public AchievementRep GetRep()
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
			// The byte count comes from the stream and goes straight to ReadBytes; with
			// BinaryReader, a count past the remaining data returns a shorter array.
			this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			// Only a flag of 1 reads a reply; for any other value rep is left as it was, still
			// holding data from an earlier use if there was one.
			if (from_.ReadSByte() == 1)
			{
				if (this.rep == null)
				{
					this.rep = new AchievementRep();
				}
				this.rep.Read(from_);
			}
			return this;
		}
		/// <summary>
		/// Keeps an existing reply and clears it in place, so after Reuse rep is either null or an
		/// empty AchievementRep with code -1.
		/// </summary>
		public AchievementReq Reuse()
		{
			this.userIdx = -1;
			this.sessionKey = string.Empty;
			if (this.rep != null)
			{
				this.rep.Reuse();
			}
			return this;
		}
		[global::Invar.InvarRule("Protocol.AchievementRep", "2")]
		public AchievementReq SetRep(AchievementRep value)
		{
			this.rep = value;
			return this;
		}
		[global::Invar.InvarRule("string", "1")]
		public AchievementReq SetSessionKey(string value)
		{
			this.sessionKey = value;
			return this;
		}
		[global::Invar.InvarRule("int32", "0")]
		public AchievementReq SetUserIdx(int value)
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
			stringBuilder.Append(", rep:");
			// The reply is rendered in its XML form, which lists every map entry, inside this
			// plain-text summary.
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
			// The prefix is the UTF-8 byte count, not the character count, so the reader takes
			// exactly that many bytes.
			byte[] bytes = Encoding.UTF8.GetBytes(this.sessionKey);
			dest.Write(bytes.Length);
			dest.Write(bytes);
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
			if (from_.ReadSByte() == 1)
			{
				if (this.rep == null)
				{
					this.rep = new AchievementRep();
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
