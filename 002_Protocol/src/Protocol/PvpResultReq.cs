/*
 * Builds and parses a PvP result request packet with a user index, session key, game index, a
 * lucci amount and an optional nested PvpResultRep. Read and Write handle the fields in that fixed
 * order, over either a BinaryReader/BinaryWriter or a DataStreamReader/DataStreamWriter. Fluent
 * setters or Copy fill an instance, and Reuse resets it so it can be refilled. ToString and
 * ToStringXml render it as text, and the DataStream overloads also pass each packet to
 * WriteLogToFile.
 */
using System.IO;
using System.Text;
using UnityEngine;
using Invar;
using SelriRex;

namespace Protocol
{
public sealed class PvpResultReq : RushPacket
{
	/// <summary>
	/// Optional on the wire: a one-byte flag (1 present, 0 absent) precedes its contents in both
	/// Read and Write.
	/// </summary>
	private PvpResultRep rep;
	private int userIdx = -1;
	private string sessionKey = string.Empty;
	private int gameIdx = -1;
	private int getGameLucci = -1;	
	
	public PvpResultReq()
	{
	}

	public PvpResultReq Copy(PvpResultReq from)
	{
		// Copying from itself or from null changes nothing and still returns this.
		if ((this != from) && (from != null))
		{
			userIdx = from.userIdx;
			sessionKey = from.sessionKey;
			gameIdx = from.gameIdx;
			getGameLucci = from.getGameLucci;
			if (from.rep != null)
			{
				if (rep == null)
				{
					// Reuses this packet's own rep object, filling it through rep.Copy rather than
					// taking over from.rep's reference.
					rep = new PvpResultRep();
				}
				rep.Copy(from.rep);
			}
			else
			{
				rep = null;
			}
		}
		return this;
	}

	/// <summary>
	/// The InvarRule indexes 0 to 4 follow the order in which Read and Write handle the fields:
	/// userIdx, sessionKey, gameIdx, getGameLucci, rep.
	/// </summary>
	[InvarRule("int32", "2")]
	public int GetGameIdx()
	{
		return gameIdx;
	}

	[InvarRule("int32", "3")]
	public int GetGetGameLucci()
	{
		return getGameLucci;
	}

	[InvarRule("Protocol.PvpResultRep", "4")]
	public PvpResultRep GetRep()
	{
		return rep;
	}

	[InvarRule("string", "1")]
	public string GetSessionKey()
	{
		return sessionKey;
	}

	[InvarRule("int32", "0")]
	public int GetUserIdx()
	{
		return userIdx;
	}

	public override RushPacket Read(BinaryReader from_)
	{
		userIdx = from_.ReadInt32();
		// The string is an Int32 byte count followed by that many UTF-8 bytes, so "ab" arrives as
		// length 2 and then two bytes.
		sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
		gameIdx = from_.ReadInt32();
		getGameLucci = from_.ReadInt32();
		if (from_.ReadSByte() == 1)
		{
			if (rep == null)
			{
				// Only created when the flag is 1; an existing rep object is refilled in place.
				rep = new PvpResultRep();
			}
			rep.Read(from_);
		}

		return this;
	}

	public PvpResultReq Reuse()
	{
		userIdx = -1;
		sessionKey = string.Empty;
		gameIdx = -1;
		getGameLucci = -1;
		if (rep != null)
		{
			// The rep object is reset but kept, so a later Write still emits flag 1 and its
			// contents.
			rep.Reuse();
		}

		return this;
	}

	[InvarRule("int32", "2")]
	public PvpResultReq SetGameIdx(int value)
	{
		gameIdx = value;
		return this;
	}

	[InvarRule("int32", "3")]
	public PvpResultReq SetGetGameLucci(int value)
	{
		getGameLucci = value;
		return this;
	}

	[InvarRule("Protocol.PvpResultRep", "4")]
	public PvpResultReq SetRep(PvpResultRep value)
	{
		rep = value;
		return this;
	}

	[InvarRule("string", "1")]
	public PvpResultReq SetSessionKey(string value)
	{
		sessionKey = value;
		return this;
	}

	[InvarRule("int32", "0")]
	public PvpResultReq SetUserIdx(int value)
	{
		userIdx = value;
		return this;
	}

	public override string ToString() 
	{
		StringBuilder buffer = new StringBuilder();
		buffer.Append("{ ");
		buffer.Append(GetType().ToString());
		buffer.Append(", userIdx:");
		buffer.Append(userIdx .ToString());
		buffer.Append(", sessionKey:");
		buffer.Append("\"" + sessionKey + "\"");
		buffer.Append(", gameIdx:");
		buffer.Append(gameIdx .ToString());
		buffer.Append(", getGameLucci:");
		buffer.Append(getGameLucci .ToString());
		buffer.Append(", rep:");
		if (rep != null)
		{
			buffer.Append(rep.ToStringXml("rep"));
		}
		else
		{
			buffer.Append("null");
		}
		buffer.Append(" }");
		return buffer.ToString();
	}

	public string ToStringXml(string name)
	{
		StringBuilder buffer = new StringBuilder();

		StringBuilder valueBuf = new StringBuilder();
		StringBuilder subBuf = new StringBuilder();

		valueBuf.Append(" userIdx=\"");
		valueBuf.Append(userIdx .ToString());
		valueBuf.Append("\"");
		valueBuf.Append(" sessionKey=\"");
		valueBuf.Append(sessionKey);
		valueBuf.Append("\"");
		valueBuf.Append(" gameIdx=\"");
		valueBuf.Append(gameIdx .ToString());
		valueBuf.Append("\"");
		valueBuf.Append(" getGameLucci=\"");
		valueBuf.Append(getGameLucci .ToString());
		valueBuf.Append("\"");
		if (rep != null)
		{
			subBuf.Append(rep.ToStringXml("rep"));
		}

		buffer.Append("<");
		buffer.Append(name);
		buffer.Append(valueBuf);
		// With no rep the element closes itself, for example <name userIdx="-1" sessionKey=""
		// gameIdx="-1" getGameLucci="-1"/>.
		if (subBuf.Length == 0)
		{
			buffer.Append("/>");
		}
		else
		{
			buffer.Append(">");
			buffer.Append(subBuf);
			buffer.Append("</");
			buffer.Append(name);
			buffer.Append(">");
		}
		return buffer.ToString();
	}
	public override RushPacket Write(BinaryWriter dest)
	{
		dest.Write(userIdx);
		byte[] str0 = System.Text.Encoding.UTF8.GetBytes(sessionKey);
		// Writes the UTF-8 byte count, not the character count, so multi-byte characters match the
		// ReadBytes length in Read(BinaryReader).
		dest.Write(str0.Length);
		dest.Write(str0);
		dest.Write(gameIdx);
		dest.Write(getGameLucci);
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

	public override RushPacket Write(DataStreamWriter dest)
	{
		dest.Write(userIdx);
		// Pairs with ReadString16 in Read(DataStreamReader), so this packet must be read with the
		// same overload family that wrote it.
		dest.WriteString16(sessionKey);
		dest.Write(gameIdx);
		dest.Write(getGameLucci);
		if (rep != null)
		{
			dest.Write((sbyte)1);
			rep.Write(dest);
		}
		else
		{
			dest.Write((sbyte)0);
		}
		// Logs only after the whole packet, including any rep, has been written.
		WriteLogToFile.Instance.SendMessage(this);
		return this;
	}

	public override RushPacket Read(DataStreamReader from_)
	{
		userIdx = from_.ReadInt32();
		sessionKey = from_.ReadString16();
		gameIdx = from_.ReadInt32();
		getGameLucci = from_.ReadInt32();
		if (from_.ReadSByte() == 1)
		{
			if (rep == null)
			{
				rep = new PvpResultRep();
			}
			rep.Read(from_);
		}
		// Logs after every field and any rep have been read.
		WriteLogToFile.Instance.ReceiveMessage(this);
		return this;
	}
}

}
