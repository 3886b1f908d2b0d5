/*
 * Carries a user index, a session key, a face index and an optional nested FaceRep, and writes
 * them in that fixed order to a BinaryWriter or a DataStreamWriter. The string goes out as an
 * int32 byte count followed by its UTF-8 bytes. The nested reply comes after a one-byte flag that
 * is 1 when the reply is present and 0 when it is absent. Read reverses Write field for field.
 * Copy, Reuse and the chained setters let one instance be filled, cleared and refilled, while
 * ToString and ToStringXml produce log text.
 */
using Log;
using System;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Text;

namespace Protocol
{
	using global::System;
	using BindingFlags = System.Reflection.BindingFlags;
	using Debug = System.Diagnostics.Debug;
	using Enum = System.Enum;
	using MethodInfo = System.Reflection.MethodInfo;
	using StackFrame = System.Diagnostics.StackFrame;
	using StackTrace = System.Diagnostics.StackTrace;
	using StringBuffer = System.Text.StringBuilder;
	using Type = System.Type;

	public sealed class FaceReq : RushPacket
	{
		public FaceReq()
		{
		}

		public FaceReq Copy(FaceReq from)
		{
			if (this != from && from != null) {
				userIdx = from.userIdx;
				sessionKey = from.sessionKey;
				faceIdx = from.faceIdx;
				// The nested reply is copied into an existing or new FaceRep instead of sharing
				// from.rep, and a null source reply clears this one.
				if (from.rep != null) {
					if (rep == null) {
						rep = new FaceRep();
					}
					rep.Copy(from.rep);
				} else {
					rep = null;
				}
			}
			return this;
		}

		[Invar.InvarRule("int32", "2")]
		public int GetFaceIdx()
		{
			return faceIdx;
		}

		[Invar.InvarRule("Protocol.FaceRep", "3")]
		public FaceRep GetRep()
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
			// The int32 length is read first, then that many bytes are decoded as UTF-8. For
			// example, "ab" arrives as the length 2 followed by two bytes.
			sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			faceIdx = from_.ReadInt32();
			// Only a flag of exactly 1 reads a nested reply. Any other value leaves rep untouched,
			// so a reused instance keeps its earlier reply object.
			if (from_.ReadSByte() == 1) {
				if (rep == null) {
					rep = new FaceRep();
				}
				rep.Read(from_);
			}
			return this;
		}

		public FaceReq Reuse()
		{
			userIdx = -1;
			sessionKey = string.Empty;
			faceIdx = -1;
			// The nested reply is reset in place rather than dropped, so rep stays non-null and a
			// later Write sends flag 1 with the reply's default values.
			if (rep != null) {
				rep.Reuse();
			}
			return this;
		}

		[Invar.InvarRule("int32", "2")]
		public FaceReq SetFaceIdx(int value)
		{
			faceIdx = value;
			return this;
		}

		[Invar.InvarRule("Protocol.FaceRep", "3")]
		public FaceReq SetRep(FaceRep value)
		{
			rep = value;
			return this;
		}

		[Invar.InvarRule("string", "1")]
		public FaceReq SetSessionKey(string value)
		{
			sessionKey = value;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public FaceReq SetUserIdx(int value)
		{
			userIdx = value;
			return this;
		}

		public override string ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("{ ");
			buffer.Append(base.GetType().ToString());
			buffer.Append(", userIdx:");
			buffer.Append(userIdx.ToString());
			buffer.Append(", sessionKey:");
			// Any non-empty key prints as ***. Only a null or empty key is shown as it is.
			buffer.Append("\"" + (string.IsNullOrEmpty(sessionKey) ? sessionKey : "***") + "\"");
			buffer.Append(", faceIdx:");
			buffer.Append(faceIdx.ToString());
			buffer.Append(", rep:");
			if (rep != null) {
				buffer.Append(rep.ToStringXml("rep"));
			} else {
				buffer.Append("null");
			}
			buffer.Append(" }");
			return buffer.ToString();
		}

		public string ToStringXml(string name)
		{
			StringBuilder all = new StringBuilder();
			StringBuilder att = new StringBuilder();
			StringBuilder cont = new StringBuilder();
			att.Append(" userIdx=\"");
			att.Append(userIdx.ToString());
			att.Append("\"");
			att.Append(" sessionKey=\"");
			// Unlike ToString, the XML form writes the session key unmasked.
			att.Append(sessionKey);
			att.Append("\"");
			att.Append(" faceIdx=\"");
			att.Append(faceIdx.ToString());
			att.Append("\"");
			if (rep != null) {
				cont.Append(rep.ToStringXml("rep"));
			}
			all.Append("<");
			all.Append(name);
			all.Append(att);
			if (cont.Length == 0) {
				all.Append("/>");
			} else {
				all.Append(">");
				all.Append(cont);
				all.Append("</");
				all.Append(name);
				all.Append(">");
			}
			return all.ToString();
		}

		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(userIdx);
			// The byte count is written, not the character count, so a character that takes
			// several UTF-8 bytes adds several to the length. sessionKey must not be null here,
			// because Encoding.UTF8.GetBytes throws on a null string.
			byte[] utf8_sessionKey = Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(utf8_sessionKey.Length);
			dest.Write(utf8_sessionKey);
			dest.Write(faceIdx);
			if (rep != null) {
				// Flag 1 is followed directly by the reply's own fields, which is the order Read
				// expects.
				dest.Write((sbyte)1);
				rep.Write(dest);
			} else {
				dest.Write((sbyte)0);
			}
			return this;
		}

		public override RushPacket Read(SelriRex.DataStreamReader from_)
		{
			userIdx = from_.ReadInt32();
			sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			faceIdx = from_.ReadInt32();
			// Here the presence flag is read as a byte, while the BinaryReader overload reads it
			// as an sbyte. The writers only ever emit 0 or 1, which both readers treat the same
			// way.
			if (from_.ReadByte() == 1) {
				if (rep == null) {
					rep = new FaceRep();
				}
				rep.Read(from_);
			}
			return this;
		}

		public override RushPacket Write(SelriRex.DataStreamWriter dest)
		{
			dest.Write(userIdx);
			byte[] utf8_sessionKey = Encoding.UTF8.GetBytes(sessionKey);
			dest.Write(utf8_sessionKey.Length);
			dest.Write(utf8_sessionKey);
			dest.Write(faceIdx);
			if (rep != null) {
				dest.Write((byte)1);
				rep.Write(dest);
			} else {
				dest.Write((byte)0);
			}
			return this;
		}

		/// <summary>
		/// Null until a reply is set, copied or read, and while it is null Write sends flag 0.
		/// </summary>
		private FaceRep rep;

		/// <summary>
		/// -1 marks an unset index, and Reuse restores these same defaults.
		/// </summary>
		private int userIdx = -1;

		private string sessionKey = string.Empty;

		private int faceIdx = -1;
	}
}
