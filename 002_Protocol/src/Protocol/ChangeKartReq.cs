/*
 * Carries a request made of a user index, a session key, two item identifiers and an optional
 * nested ChangeKartRep, and serializes it to and from binary streams. The session key goes out as
 * a 4-byte length followed by its UTF-8 bytes. The nested reply is preceded by a one-byte flag, 1
 * when present and 0 when absent, so the reader knows whether to decode it. The SelriRex stream
 * overloads also hand the packet to WriteLogToFile.Instance after reading or writing. Copy, Reuse,
 * ToString and ToStringXml recurse into the nested reply when it exists, and copying or reading
 * creates one on demand.
 */
using System.Text;
using System.IO;

namespace Protocol
{
	public sealed class ChangeKartReq : RushPacket
	{
		/// <summary>
		/// Optional: null means no reply is attached, and Write then emits a 0 flag instead of
		/// reply bytes.
		/// </summary>
		private ChangeKartRep rep;
		private int userIdx = (int)-1;
		/// <summary>
		/// Starts as an empty string rather than null, so Write has a string to UTF-8 encode on a
		/// fresh instance.
		/// </summary>
		private string sessionKey = string.Empty;
		private long itemKart = (long)-1;
		private long itemChar = (long)-1;

		public ChangeKartReq()
		{
		}

		public ChangeKartReq Copy(ChangeKartReq from)
		{
			if (this != from && from != null) 
			{
				this.userIdx = from.userIdx;
				this.sessionKey = from.sessionKey;
				this.itemKart = from.itemKart;
				this.itemChar = from.itemChar;
				// The reply is copied by value into this instance's own ChangeKartRep, allocated
				// if needed, rather than sharing the reference. Later changes to from.rep
				// therefore don't show here, and a null source reply clears ours.
				if (from.rep != null)
				{
					if (rep == null)
					{
						rep = new ChangeKartRep();
					}
					rep.Copy(from.rep);
				} else {
					rep = null;
				}
			}
			return this;
		}
		/// <summary>
		/// 3
		/// item_char
		/// </summary>
		[Invar.InvarRule("int64", "3")]
		public long GetItemChar()
		{
			return this.itemChar;
		}
		/// <summary>
		/// 2
		/// item_kart
		/// </summary>
		[Invar.InvarRule("int64", "2")]
		public long GetItemKart()
		{
			return this.itemKart;
		}
		/// <summary>
		/// 4
		/// 응답
		/// </summary>
		[Invar.InvarRule("Protocol.ChangeKartRep", "4")]
		public ChangeKartRep GetRep()
		{
			return this.rep;
		}
		/// <summary>
		/// 1
		/// 세션키
		/// </summary>
		[Invar.InvarRule("string", "1")]
		public string GetSessionKey()
		{
			return this.sessionKey;
		}
		/// <summary>
		/// 0
		/// 유저 인덱스
		/// userIdx
		/// </summary>
		[Invar.InvarRule("int32", "0")]
		public int GetUserIdx()
		{
			return this.userIdx;
		}
		/// <summary>
		/// Layout: int32 userIdx, int32 byte count, that many UTF-8 bytes, two int64 values, one
		/// flag byte, then 20 reply bytes if the flag is 1. With sessionKey "ab" that is
		/// 4+4+2+8+8+1 = 27 bytes, or 47 with a reply.
		/// </summary>
		public override RushPacket Read(BinaryReader from_)
		{
			userIdx = from_.ReadInt32();
			// The inner ReadInt32 runs first and supplies the byte count, so the length prefix
			// must come before the key bytes on the wire.
			sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			itemKart = from_.ReadInt64();
			itemChar = from_.ReadInt64();
			// Only a flag of 1 decodes a reply, and an existing rep object is filled in place
			// rather than a new one being allocated.
			if (from_.ReadSByte() == (sbyte)1) {
				if (rep == null) {
					rep = new ChangeKartRep();
				}
				rep.Read(from_);
			}
			return this;
		}
		/// <summary>
		/// Scalars return to their defaults, but the reply object is kept and reset in place, so
		/// rep stays non-null if it was set.
		/// </summary>
		public ChangeKartReq Reuse()
		{
			userIdx = (int)-1;
			sessionKey = string.Empty;
			itemKart = (long)-1;
			itemChar = (long)-1;
			if (rep != null)
			{
				rep.Reuse();
			}
			return this;
		}
		/// <summary>
		/// 3
		/// item_char
		/// </summary>
		[Invar.InvarRule("int64", "3")]
		public ChangeKartReq SetItemChar(long value)
		{
			this.itemChar = value;
			return this;
		}
		/// <summary>
		/// 2
		/// item_kart
		/// </summary>
		[Invar.InvarRule("int64", "2")]
		public ChangeKartReq SetItemKart(long value)
		{
			this.itemKart = value;
			return this;
		}
		/// <summary>
		/// 4
		/// 응답
		/// </summary>
		[Invar.InvarRule("Protocol.ChangeKartRep", "4")]
		public ChangeKartReq SetRep(ChangeKartRep value)
		{
			this.rep = value;
			return this;
		}
		/// <summary>
		/// 1
		/// 세션키
		/// </summary>
		[Invar.InvarRule("string", "1")]
		public ChangeKartReq SetSessionKey(string value)
		{
			this.sessionKey = value;
			return this;
		}
		/// <summary>
		/// 0
		/// 유저 인덱스
		/// userIdx
		/// </summary>
		[Invar.InvarRule("int32", "0")]
		public ChangeKartReq SetUserIdx(int value)
		{
			this.userIdx = value;
			return this;
		}
		/// <summary>
		/// The nested reply is rendered in its XML form rather than through its ToString.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{ ");
			sb.Append(this.GetType().ToString());
			sb.Append(", userIdx:");
			sb.Append(this.userIdx.ToString());
			sb.Append(", sessionKey:");
			sb.Append("\"" + this.sessionKey + "\"");
			sb.Append(", itemKart:");
			sb.Append(this.itemKart.ToString());
			sb.Append(", itemChar:");
			sb.Append(this.itemChar.ToString());
			sb.Append(", rep:");
			if (rep != null)
			{
				sb.Append(this.rep.ToStringXml("rep"));
			}
			else
			{
				sb.Append("null");
			}
			sb.Append(" }");
			return sb.ToString();
		}
		public string ToStringXml(string name)
		{
			StringBuilder singleNodeParam = new StringBuilder();
			StringBuilder innerNodeParam = new StringBuilder();
			StringBuilder result = new StringBuilder();
			singleNodeParam.Append(" userIdx=\"");
			singleNodeParam.Append(this.userIdx.ToString());
			singleNodeParam.Append("\"");
			singleNodeParam.Append(" sessionKey=\"");
			singleNodeParam.Append(this.sessionKey);
			singleNodeParam.Append("\"");
			singleNodeParam.Append(" itemKart=\"");
			singleNodeParam.Append(this.itemKart.ToString());
			singleNodeParam.Append("\"");
			singleNodeParam.Append(" itemChar=\"");
			singleNodeParam.Append(this.itemChar.ToString());
			singleNodeParam.Append("\"");
			// A reply makes the inner content non-empty, so the element gets opening and closing
			// tags around <rep .../>. Without one it self-closes.
			if (rep != null)
			{
				innerNodeParam.Append(this.rep.ToStringXml("rep"));
			}
			result.Append("<");
			result.Append(name);
			result.Append(singleNodeParam);
			if(innerNodeParam.Length == 0)
			{
				result.Append("/>");
			}
			else
			{
				result.Append(">");
				result.Append(innerNodeParam);
				result.Append("</");
				result.Append(name);
				result.Append(">");
			}
			return result.ToString();
		}
		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(userIdx);
			// The prefix counts UTF-8 bytes, not characters: "é" is one char but two bytes, and
			// the reader depends on this byte count.
			byte[] sessionKey2 = System.Text.Encoding.UTF8.GetBytes(this.sessionKey);
			dest.Write(sessionKey2.Length);
			dest.Write(sessionKey2);
			dest.Write(itemKart);
			dest.Write(itemChar);
			// The flag is written before the reply so Read can decide whether to decode one.
			if (rep != null)
			{
				dest.Write((sbyte)1);
				rep.Write(dest);
			}
			else
			{
				dest.Write((sbyte)0);
			}
			return this;
		}
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			userIdx = from_.ReadInt32();
			sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			itemKart = from_.ReadInt64();
			itemChar = from_.ReadInt64();
			// Read as an unsigned byte here, matching the byte flag written by the SelriRex Write
			// overload.
			if (from_.ReadByte() == (byte)1) {
				if (rep == null) {
					rep = new ChangeKartRep();
				}
				rep.Read(from_);
			}
			
			// Logging happens only after every field, including the optional reply, has been
			// decoded.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}
		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(userIdx);
			byte[] sessionKey2 = System.Text.Encoding.UTF8.GetBytes(this.sessionKey);
			dest.Write(sessionKey2.Length);
			dest.Write(sessionKey2);
			dest.Write(itemKart);
			dest.Write(itemChar);
			if (rep != null)
			{
				dest.Write((byte)1);
				rep.Write(dest);
			}
			else
			{
				dest.Write((byte)0);
			}
			
			// Logging happens after the whole packet, reply included, has been written.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
	}
}
