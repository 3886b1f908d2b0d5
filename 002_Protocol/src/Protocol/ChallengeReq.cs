/*
 * Holds a request with user and friend indices, an isApply flag, a mail index, a session key and
 * an optional nested ChallengeRep, serialized in the order of InvarRule indices 0 through 5. The
 * bool is one byte, the key is an Int32 UTF-8 byte count plus its bytes, and the nested reply
 * follows a one-byte presence flag. The DataStream overloads log the request through
 * WriteLogToFile.Instance after reading or writing it, while the nested ChallengeRep's own
 * overloads do not log. Copy and Reuse refill existing instances.
 */
using System.IO;

namespace Protocol
{
	public sealed class ChallengeReq : RushPacket
	{
		private bool isApply;
		/// <summary>
		/// Null means no reply: Write then emits only a 0 flag byte, and the reply's t_conf_pve_ai
		/// record is left out along with it.
		/// </summary>
		private ChallengeRep rep;
		private int userIdx = -1;
		private int friendIdx = -1;
		private int mailIdx = -1;
		private string sessionKey = string.Empty;


		public ChallengeReq()
		{}


		/// <summary>
		/// Ignores a null source or this instance itself. The reply is copied into this object's
		/// own ChallengeRep, allocated on first need, so both requests hold separate replies. A
		/// null source reply sets rep to null.
		/// </summary>
		public ChallengeReq Copy(ChallengeReq from)
		{
			if (this != from && from != null)
			{
				userIdx = from.userIdx;
				friendIdx = from.friendIdx;
				isApply = from.isApply;
				mailIdx = from.mailIdx;
				sessionKey = from.sessionKey;
				if (from.rep != null)
				{
					if (rep == null)
						rep = new ChallengeRep();
					rep.Copy(from.rep);
				}
				else
					rep = null;
			}
			
			return this;
		}

		[Invar.InvarRule("int32", "1")]
		public int GetFriendIdx()
		{
			return friendIdx;
		}

		[Invar.InvarRule("bool", "2")]
		public bool GetIsApply()
		{
			return isApply;
		}

		[Invar.InvarRule("int32", "3")]
		public int GetMailIdx()
		{
			return mailIdx;
		}

		[Invar.InvarRule("Protocol.ChallengeRep", "5")]
		public ChallengeRep GetRep()
		{
			return rep;
		}

		[Invar.InvarRule("string", "4")]
		public string GetSessionKey()
		{
			return sessionKey;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetUserIdx()
		{
			return userIdx;
		}

		public override RushPacket Read(BinaryReader from_)
		{
			userIdx = from_.ReadInt32();
			friendIdx = from_.ReadInt32();
			isApply = from_.ReadBoolean();
			mailIdx = from_.ReadInt32();
			// Reads length-prefixed UTF-8: an Int32 byte count, then that many bytes.
			sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			// Only a flag of 1 reads a reply, reusing the current rep instance if there is one.
			if (from_.ReadSByte() == 1)
			{
				if (rep == null)
					rep = new ChallengeRep();
				rep.Read(from_);
			}
			return this;
		}

		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			userIdx = from_.ReadInt32();
			friendIdx = from_.ReadInt32();
			isApply = from_.ReadBoolean();
			mailIdx = from_.ReadInt32();
			sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			if (from_.ReadSByte() == 1)
			{
				if (rep == null)
					rep = new ChallengeRep();
				rep.Read(from_);
			}
			// Logged after the nested reply is read, so the logged request includes it.
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}

		/// <summary>
		/// rep keeps its instance and is reset in place, not set to null.
		/// </summary>
		public ChallengeReq Reuse()
		{
			userIdx = -1;
			friendIdx = -1;
			isApply = false;
			mailIdx = -1;
			sessionKey = string.Empty;
			if (rep != null)
				rep.Reuse();
			return this;
		}

		[Invar.InvarRule("int32", "1")]
		public ChallengeReq SetFriendIdx(int value)
		{
			friendIdx = value;
			return this;
		}

		[Invar.InvarRule("bool", "2")]
		public ChallengeReq SetIsApply(bool value)
		{
			isApply = value;
			return this;
		}

		[Invar.InvarRule("int32", "3")]
		public ChallengeReq SetMailIdx(int value)
		{
			mailIdx = value;
			return this;
		}

		/// <summary>
		/// Assigns the reference itself, so later changes to value show through this request.
		/// </summary>
		[Invar.InvarRule("Protocol.ChallengeRep", "5")]
		public ChallengeReq SetRep(ChallengeRep value)
		{
			rep = value;
			return this;
		}

		[Invar.InvarRule("string", "4")]
		public ChallengeReq SetSessionKey(string value)
		{
			sessionKey = value;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public ChallengeReq SetUserIdx(int value)
		{
			userIdx = value;
			return this;
		}

		public override string ToString()
		{
			System.Text.StringBuilder str__ = new System.Text.StringBuilder();
			str__.Append("{ ");
			str__.Append(GetType().ToString());
			str__.Append(", userIdx:");
			str__.Append(userIdx.ToString());
			str__.Append(", friendIdx:");
			str__.Append(friendIdx.ToString());
			str__.Append(", isApply:");
			str__.Append(isApply.ToString());
			str__.Append(", mailIdx:");
			str__.Append(mailIdx.ToString());
			str__.Append(", sessionKey:");
			str__.Append("\"" + sessionKey + "\"");
			str__.Append(", rep:");
			if (rep != null) {
				str__.Append(rep.ToStringXml("rep"));
			} else {
				str__.Append("null");
			}
			str__.Append(" }");
			return str__.ToString();
		}

		/// <summary>
		/// With rep null the element closes itself, e.g. &lt;req userIdx="-1" friendIdx="-1"
		/// isApply="False" mailIdx="-1" sessionKey=""/&gt;. Otherwise the ChallengeRep element,
		/// including its challengeData, sits between start and end tags.
		/// </summary>
		public string ToStringXml(string name)
		{
			System.Text.StringBuilder str__ = new System.Text.StringBuilder();
			System.Text.StringBuilder attr__ = new System.Text.StringBuilder();
			System.Text.StringBuilder tag__ = new System.Text.StringBuilder();
			attr__.Append(" userIdx=\"");
			attr__.Append(userIdx.ToString());
			attr__.Append("\"");
			attr__.Append(" friendIdx=\"");
			attr__.Append(friendIdx.ToString());
			attr__.Append("\"");
			attr__.Append(" isApply=\"");
			attr__.Append(isApply.ToString());
			attr__.Append("\"");
			attr__.Append(" mailIdx=\"");
			attr__.Append(mailIdx.ToString());
			attr__.Append("\"");
			attr__.Append(" sessionKey=\"");
			attr__.Append(sessionKey);
			attr__.Append("\"");
			if (rep != null) {
				tag__.Append(rep.ToStringXml("rep"));
			}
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
			dest.Write(userIdx);
			dest.Write(friendIdx);
			dest.Write(isApply);
			dest.Write(mailIdx);
			// The length is counted in UTF-8 bytes, so a two-byte character counts as 2; a null
			// key makes GetBytes throw.
			byte[] sessionKey__ = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(sessionKey__.Length);
			dest.Write(sessionKey__);
			if (rep != null) {
				dest.Write((sbyte)1);
				rep.Write(dest);
			} else {
				dest.Write((sbyte)0);
			}
			return this;
		}

		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(userIdx);
			dest.Write(friendIdx);
			dest.Write(isApply);
			dest.Write(mailIdx);
			byte[] sessionKey__ = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(sessionKey__.Length);
			dest.Write(sessionKey__);
			if (rep != null) {
				dest.Write((sbyte)1);
				rep.Write(dest);
			} else {
				dest.Write((sbyte)0);
			}
			// Logs only after every field, including the nested reply, has been written.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
	}
}
