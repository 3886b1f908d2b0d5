/*
 * Carries a request with an anonymous uid, a token and a platform id, plus an optional
 * AnonymousBindRep nested in the same packet. Write sends the two strings as int32 byte counts
 * plus UTF-8 bytes, then the platform id as one signed byte, then a flag byte and the reply if one
 * is present. Read takes them back in the same order. Both directions report the finished packet
 * to WriteLogToFile after the fields are handled.
 */
using System.IO;
using System.Text;

namespace Protocol
{
	public sealed class AnonymousBindReq : RushPacket
	{
		private AnonymousBindRep rep;
		
		private string anonymousUid = string.Empty;
		
		private string token = string.Empty;
		
		/// <summary>
		/// A signed byte on the wire, so it ranges from -128 to 127; -1 marks it unset.
		/// </summary>
		private sbyte platformId = -1;
		
		
		public AnonymousBindReq()
		{
		}
		
		public AnonymousBindReq Copy(AnonymousBindReq from)
		{
			if (this != from && from != null)
			{
				this.anonymousUid = from.anonymousUid;
				this.token = from.token;
				this.platformId = from.platformId;
				// The reply is copied into this request's own instance, which is created if
				// missing, so later changes to the source reply don't reach this one.
				if (from.rep != null)
				{
					if (this.rep == null)
					{
						this.rep = new AnonymousBindRep();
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
		[global::Invar.InvarRule("string", "0")]
		public string GetAnonymousUid()
		{
			return this.anonymousUid;
		}
		[global::Invar.InvarRule("int8", "2")]
		public sbyte GetPlatformId()
		{
			return this.platformId;
		}
		[global::Invar.InvarRule("Protocol.AnonymousBindRep", "3")]
		public AnonymousBindRep GetRep()
		{
			return this.rep;
		}
		[global::Invar.InvarRule("string", "1")]
		public string GetToken()
		{
			return this.token;
		}
		public override RushPacket Read(BinaryReader from_)
		{
			this.anonymousUid = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.token = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.platformId = from_.ReadSByte();
			// Only a flag of 1 reads a reply; otherwise rep keeps whatever it held before.
			if (from_.ReadSByte() == 1)
			{
				if (this.rep == null)
				{
					this.rep = new AnonymousBindRep();
				}
				this.rep.Read(from_);
			}
			// This runs after the nested reply's Read, which logs on its own, so a request that
			// carries a reply produces two receive logs: the reply's first, then the request's.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}
		/// <summary>
		/// Resets the strings and the platform id to their defaults; a present reply is reset in
		/// place, not removed.
		/// </summary>
		public AnonymousBindReq Reuse()
		{
			this.anonymousUid = string.Empty;
			this.token = string.Empty;
			this.platformId = -1;
			if (this.rep != null)
			{
				this.rep.Reuse();
			}
			return this;
		}
		[global::Invar.InvarRule("string", "0")]
		public AnonymousBindReq SetAnonymousUid(string value)
		{
			this.anonymousUid = value;
			return this;
		}
		[global::Invar.InvarRule("int8", "2")]
		public AnonymousBindReq SetPlatformId(sbyte value)
		{
			this.platformId = value;
			return this;
		}
		[global::Invar.InvarRule("Protocol.AnonymousBindRep", "3")]
		public AnonymousBindReq SetRep(AnonymousBindRep value)
		{
			this.rep = value;
			return this;
		}
		[global::Invar.InvarRule("string", "1")]
		public AnonymousBindReq SetToken(string value)
		{
			this.token = value;
			return this;
		}
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("{ ");
			stringBuilder.Append(base.GetType().ToString());
			stringBuilder.Append(", anonymousUid:");
			stringBuilder.Append("\"" + this.anonymousUid + "\"");
			stringBuilder.Append(", token:");
			stringBuilder.Append("\"" + this.token + "\"");
			stringBuilder.Append(", platformId:");
			stringBuilder.Append(this.platformId.ToString());
			stringBuilder.Append(", rep:");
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
			stringBuilder2.Append(" anonymousUid=\"");
			stringBuilder2.Append(this.anonymousUid);
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" token=\"");
			stringBuilder2.Append(this.token);
			stringBuilder2.Append("\"");
			stringBuilder2.Append(" platformId=\"");
			stringBuilder2.Append(this.platformId.ToString());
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
			byte[] bytes = Encoding.UTF8.GetBytes(this.anonymousUid);
			dest.Write(bytes.Length);
			dest.Write(bytes);
			byte[] bytes2 = Encoding.UTF8.GetBytes(this.token);
			dest.Write(bytes2.Length);
			dest.Write(bytes2);
			// Written with BinaryWriter's sbyte overload as one byte, matching ReadSByte in Read.
			dest.Write(this.platformId);
			if (this.rep != null)
			{
				dest.Write((sbyte)1);
				this.rep.Write(dest);
			}
			else
			{
				dest.Write((sbyte)0);
			}
			// Logged after the optional reply, whose Write logs first, so a request with a reply
			// gives two send logs in that order.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
	}
}
