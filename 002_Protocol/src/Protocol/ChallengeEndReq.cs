/*
 * Holds a request with user and friend indices, an isApply flag, two scores, a gameLucci amount, a
 * session key and an optional nested ChallengeEndRep, and serializes it in the order of the
 * InvarRule indices 0 through 7. The bool takes one byte, the session key is an Int32 UTF-8 byte
 * count plus its bytes, and the nested reply follows a one-byte presence flag. On the DataStream
 * path, the nested reply's own Read or Write runs and logs before this request is passed to
 * WriteLogToFile.Instance. Copy and Reuse refill an existing instance instead of creating a new
 * one.
 */
using System.IO;

namespace Protocol
{
	public sealed class ChallengeEndReq : RushPacket
	{
		/// <summary>
		/// Defaults to false, outside the -1 convention that the int fields use.
		/// </summary>
		private bool isApply;
		/// <summary>
		/// Null means the request carries no reply, and Write then emits only a 0 flag byte for it.
		/// </summary>
		private ChallengeEndRep rep;
		private int userIdx = -1;
		private int friendIdx = -1;
		private int scoreSelf = -1;
		private int scoreFriend = -1;
		private int gameLucci = -1;
		private string sessionKey = string.Empty;


		public ChallengeEndReq()
		{}


		/// <summary>
		/// Does nothing when from is null or is this instance. Otherwise the reply is copied into
		/// this object's own ChallengeEndRep, created on demand, so the two requests never share
		/// one. A null source reply sets rep to null.
		/// </summary>
		public ChallengeEndReq Copy(ChallengeEndReq from)
		{
			if (this != from && from != null)
			{
				userIdx = from.userIdx;
				friendIdx = from.friendIdx;
				isApply = from.isApply;
				scoreSelf = from.scoreSelf;
				scoreFriend = from.scoreFriend;
				gameLucci = from.gameLucci;
				sessionKey = from.sessionKey;
				if (from.rep != null)
				{
					if (rep == null)
						rep = new ChallengeEndRep();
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

		[Invar.InvarRule("int32", "5")]
		public int GetGameLucci()
		{
			return gameLucci;
		}

		[Invar.InvarRule("bool", "2")]
		public bool GetIsApply()
		{
			return isApply;
		}

		[Invar.InvarRule("Protocol.ChallengeEndRep", "7")]
		public ChallengeEndRep GetRep()
		{
			return rep;
		}

		[Invar.InvarRule("int32", "4")]
		public int GetScoreFriend()
		{
			return scoreFriend;
		}

		[Invar.InvarRule("int32", "3")]
		public int GetScoreSelf()
		{
			return scoreSelf;
		}

		[Invar.InvarRule("string", "6")]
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
			// ReadBoolean consumes one byte, matching the single byte that
			// BinaryWriter.Write(bool) emits.
			isApply = from_.ReadBoolean();
			scoreSelf = from_.ReadInt32();
			scoreFriend = from_.ReadInt32();
			gameLucci = from_.ReadInt32();
			// The Int32 prefix is a byte count; ReadBytes takes that many bytes, and they are
			// decoded as UTF-8.
			sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			// Only a flag of 1 reads the nested reply, into the existing rep object when one
			// exists.
			if (from_.ReadSByte() == 1)
			{
				if (rep == null)
					rep = new ChallengeEndRep();
				rep.Read(from_);
			}
			return this;
		}

		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			userIdx = from_.ReadInt32();
			friendIdx = from_.ReadInt32();
			isApply = from_.ReadBoolean();
			scoreSelf = from_.ReadInt32();
			scoreFriend = from_.ReadInt32();
			gameLucci = from_.ReadInt32();
			sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			if (from_.ReadSByte() == 1)
			{
				if (rep == null)
					rep = new ChallengeEndRep();
				// ChallengeEndRep's DataStream Read logs the reply itself, so the nested reply is
				// logged before this request.
				rep.Read(from_);
			}
			WriteLogToFile.Instance.ReceiveMessage(this);
			return this;
		}

		/// <summary>
		/// Restores the field defaults for reuse. rep is reset in place rather than dropped, so it
		/// keeps its instance.
		/// </summary>
		public ChallengeEndReq Reuse()
		{
			userIdx = -1;
			friendIdx = -1;
			isApply = false;
			scoreSelf = -1;
			scoreFriend = -1;
			gameLucci = -1;
			sessionKey = string.Empty;
			if (rep != null)
				rep.Reuse();
			return this;
		}

		[Invar.InvarRule("int32", "1")]
		public ChallengeEndReq SetFriendIdx(int value)
		{
			friendIdx = value;
			return this;
		}

		[Invar.InvarRule("int32", "5")]
		public ChallengeEndReq SetGameLucci(int value)
		{
			gameLucci = value;
			return this;
		}

		[Invar.InvarRule("bool", "2")]
		public ChallengeEndReq SetIsApply(bool value)
		{
			isApply = value;
			return this;
		}

		/// <summary>
		/// Stores the caller's reference directly, unlike Copy.
		/// </summary>
		[Invar.InvarRule("Protocol.ChallengeEndRep", "7")]
		public ChallengeEndReq SetRep(ChallengeEndRep value)
		{
			rep = value;
			return this;
		}

		[Invar.InvarRule("int32", "4")]
		public ChallengeEndReq SetScoreFriend(int value)
		{
			scoreFriend = value;
			return this;
		}

		[Invar.InvarRule("int32", "3")]
		public ChallengeEndReq SetScoreSelf(int value)
		{
			scoreSelf = value;
			return this;
		}

		[Invar.InvarRule("string", "6")]
		public ChallengeEndReq SetSessionKey(string value)
		{
			sessionKey = value;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public ChallengeEndReq SetUserIdx(int value)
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
			// bool.ToString renders True or False, here and in ToStringXml.
			str__.Append(isApply.ToString());
			str__.Append(", scoreSelf:");
			str__.Append(scoreSelf.ToString());
			str__.Append(", scoreFriend:");
			str__.Append(scoreFriend.ToString());
			str__.Append(", gameLucci:");
			str__.Append(gameLucci.ToString());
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
		/// isApply="False" ... sessionKey=""/&gt;. Otherwise the reply's XML is nested inside start
		/// and end tags.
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
			attr__.Append(" scoreSelf=\"");
			attr__.Append(scoreSelf.ToString());
			attr__.Append("\"");
			attr__.Append(" scoreFriend=\"");
			attr__.Append(scoreFriend.ToString());
			attr__.Append("\"");
			attr__.Append(" gameLucci=\"");
			attr__.Append(gameLucci.ToString());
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
			dest.Write(scoreSelf);
			dest.Write(scoreFriend);
			dest.Write(gameLucci);
			// The UTF-8 byte count, not the character count, comes before the bytes: "ab" writes 2
			// and then two bytes. A null key makes GetBytes throw.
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
			dest.Write(scoreSelf);
			dest.Write(scoreFriend);
			dest.Write(gameLucci);
			byte[] sessionKey__ = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(sessionKey__.Length);
			dest.Write(sessionKey__);
			if (rep != null) {
				dest.Write((sbyte)1);
				rep.Write(dest);
			} else {
				dest.Write((sbyte)0);
			}
			// Logged only after the nested reply has been written and logged by its own Write.
			WriteLogToFile.Instance.SendMessage(this);
			return this;
		}
	}
}
