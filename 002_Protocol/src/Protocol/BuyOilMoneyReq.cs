/*
 * Holds a request made of a user index, a session key, an oilMoneyIdx value, a server address and
 * port, and an optional nested BuyOilMoneyRep, and moves it to and from a binary stream. Read and
 * Write must keep one field order, which matches the numbers in the InvarRule attributes: userIdx,
 * sessionKey, oilMoneyIdx, gameServerIp, gameServerPort, then a one-byte presence flag and the
 * nested reply. Each string is written as an Int32 UTF-8 byte count followed by its bytes. Copy
 * and Reuse let one instance be refilled instead of reallocated.
 */
using System.IO;

namespace Protocol
{
	public sealed class BuyOilMoneyReq : RushPacket
	{
		/// <summary>
		/// Null means no reply travels with the request, and Write then emits only a 0 flag byte
		/// for it.
		/// </summary>
		private BuyOilMoneyRep rep;
		/// <summary>
		/// -1 and the empty strings below mark unset values, and Reuse restores exactly these
		/// defaults.
		/// </summary>
		private int userIdx = -1;
		private string sessionKey = string.Empty;
		private int oilMoneyIdx = -1;
		private string gameServerIp = string.Empty;
		private int gameServerPort = -1;


		public BuyOilMoneyReq()
		{}


		/// <summary>
		/// Does nothing when from is null or is this same instance. Scalars and strings are
		/// assigned directly. The reply is copied field by field into this object's own
		/// BuyOilMoneyRep, which is created if needed, so the two requests do not share one. A null
		/// source reply sets rep to null.
		/// </summary>
		public BuyOilMoneyReq Copy(BuyOilMoneyReq from)
		{
			if (this != from && from != null)
			{
				userIdx = from.userIdx;
				sessionKey = from.sessionKey;
				oilMoneyIdx = from.oilMoneyIdx;
				gameServerIp = from.gameServerIp;
				gameServerPort = from.gameServerPort;
				if (from.rep != null)
				{
					if (rep == null)
						rep = new BuyOilMoneyRep();
					rep.Copy(from.rep);
				}
				else
					rep = null;
			}
			
			return this;
		}

		[Invar.InvarRule("string", "3")]
		public string GetGameServerIp()
		{
			return gameServerIp;
		}

		[Invar.InvarRule("int32", "4")]
		public int GetGameServerPort()
		{
			return gameServerPort;
		}

		[Invar.InvarRule("int32", "2")]
		public int GetOilMoneyIdx()
		{
			return oilMoneyIdx;
		}

		[Invar.InvarRule("Protocol.BuyOilMoneyRep", "5")]
		public BuyOilMoneyRep GetRep()
		{
			return rep;
		}

		[Invar.InvarRule("string", "1")]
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
			// Reads an Int32 byte count, then that many bytes, and decodes them as UTF-8, so a
			// count of 0 gives an empty string.
			sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			oilMoneyIdx = from_.ReadInt32();
			gameServerIp = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			gameServerPort = from_.ReadInt32();
			// Only a flag of 1 reads a nested reply, and it reads into the existing rep instance
			// when there is one.
			if (from_.ReadSByte() == 1)
			{
				if (rep == null)
					rep = new BuyOilMoneyRep();
				rep.Read(from_);
			}
			return this;
		}

		/// <summary>
		/// Resets the fields to their declared defaults so a pooled instance can be filled again.
		/// The rep object is kept and reset in place rather than set to null, so a later Write
		/// still emits it with a flag of 1.
		/// </summary>
		public BuyOilMoneyReq Reuse()
		{
			userIdx = -1;
			sessionKey = string.Empty;
			oilMoneyIdx = -1;
			gameServerIp = string.Empty;
			gameServerPort = -1;
			if (rep != null)
				rep.Reuse();
			return this;
		}

		[Invar.InvarRule("string", "3")]
		public BuyOilMoneyReq SetGameServerIp(string value)
		{
			gameServerIp = value;
			return this;
		}

		[Invar.InvarRule("int32", "4")]
		public BuyOilMoneyReq SetGameServerPort(int value)
		{
			gameServerPort = value;
			return this;
		}

		[Invar.InvarRule("int32", "2")]
		public BuyOilMoneyReq SetOilMoneyIdx(int value)
		{
			oilMoneyIdx = value;
			return this;
		}

		/// <summary>
		/// Stores the given reference itself, unlike Copy, so later changes to value show through
		/// this request.
		/// </summary>
		[Invar.InvarRule("Protocol.BuyOilMoneyRep", "5")]
		public BuyOilMoneyReq SetRep(BuyOilMoneyRep value)
		{
			rep = value;
			return this;
		}

		[Invar.InvarRule("string", "1")]
		public BuyOilMoneyReq SetSessionKey(string value)
		{
			sessionKey = value;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public BuyOilMoneyReq SetUserIdx(int value)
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
			str__.Append(", sessionKey:");
			str__.Append("\"" + sessionKey + "\"");
			str__.Append(", oilMoneyIdx:");
			str__.Append(oilMoneyIdx.ToString());
			str__.Append(", gameServerIp:");
			str__.Append("\"" + gameServerIp + "\"");
			str__.Append(", gameServerPort:");
			str__.Append(gameServerPort.ToString());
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
		/// With rep null the element closes itself, e.g. &lt;req userIdx="-1" sessionKey=""
		/// oilMoneyIdx="-1" gameServerIp="" gameServerPort="-1"/&gt;. Otherwise the reply's element
		/// is nested between start and end tags.
		/// </summary>
		public string ToStringXml(string name)
		{
			System.Text.StringBuilder str__ = new System.Text.StringBuilder();
			System.Text.StringBuilder attr__ = new System.Text.StringBuilder();
			System.Text.StringBuilder tag__ = new System.Text.StringBuilder();
			attr__.Append(" userIdx=\"");
			attr__.Append(userIdx.ToString());
			attr__.Append("\"");
			attr__.Append(" sessionKey=\"");
			attr__.Append(sessionKey);
			attr__.Append("\"");
			attr__.Append(" oilMoneyIdx=\"");
			attr__.Append(oilMoneyIdx.ToString());
			attr__.Append("\"");
			attr__.Append(" gameServerIp=\"");
			attr__.Append(gameServerIp);
			attr__.Append("\"");
			attr__.Append(" gameServerPort=\"");
			attr__.Append(gameServerPort.ToString());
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
			// The prefix is the UTF-8 byte count, not the character count: "abc" writes a length
			// of 3 and then three bytes. A null string makes GetBytes throw, so both strings must
			// be non-null before writing.
			byte[] sessionKey__ = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(sessionKey__.Length);
			dest.Write(sessionKey__);
			dest.Write(oilMoneyIdx);
			byte[] gameServerIp__ = System.Text.Encoding.UTF8.GetBytes(gameServerIp);
			dest.Write(gameServerIp__.Length);
			dest.Write(gameServerIp__);
			dest.Write(gameServerPort);
			if (rep != null) {
				dest.Write((sbyte)1);
				rep.Write(dest);
			} else {
				dest.Write((sbyte)0);
			}
			return this;
		}

		/// <summary>
		/// Uses the same layout as Read(BinaryReader), but reads the flag as an unsigned byte,
		/// which gives the same result because 1 is the same single byte in both forms.
		/// </summary>
		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			userIdx = from_.ReadInt32();
			sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			oilMoneyIdx = from_.ReadInt32();
			gameServerIp = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			gameServerPort = from_.ReadInt32();
			if (from_.ReadByte() == 1) {
				if (rep == null)
					rep = new BuyOilMoneyRep();
				rep.Read(from_);
			}
			return this;
		}

		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(userIdx);
			byte[] sessionKey__ = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(sessionKey__.Length);
			dest.Write(sessionKey__);
			dest.Write(oilMoneyIdx);
			byte[] gameServerIp__ = System.Text.Encoding.UTF8.GetBytes(gameServerIp);
			dest.Write(gameServerIp__.Length);
			dest.Write(gameServerIp__);
			dest.Write(gameServerPort);
			if (rep != null) {
				dest.Write((byte)1);
				rep.Write(dest);
			} else {
				dest.Write((byte)0);
			}
			return this;
		}
	}
}
