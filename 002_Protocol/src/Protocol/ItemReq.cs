/*
 * Defines a request packet that carries a user index, a UTF-8 session key and an optional nested
 * ItemRep, and can copy, reset, print itself as text or XML, and encode itself in binary. Both
 * Read/Write pairs share one layout: int32 index, int32 byte length, the key bytes, a one-byte
 * presence flag, and then the ItemRep's own encoding when the flag is 1. Copy, Read and Reuse
 * refill an existing ItemRep instance instead of allocating a new one.
 */
using System.IO;
using System.Text;
namespace Protocol
{
	public sealed class ItemReq : RushPacket
	{
		public ItemReq()
		{
		}
		public ItemReq Copy(ItemReq from)
		{
			// Copying from itself or from null leaves every field unchanged; a null rep on the
			// source clears this one.
			if (this != from && from != null) {
				userIdx = from.userIdx;
				sessionKey = from.sessionKey;
				if (from.rep != null) {
					if (rep == null) {
						rep = new ItemRep();
					}
					rep.Copy(from.rep);
				} else {
					rep = null;
				}
			}
			return this;
		}
		[Invar.InvarRule("Protocol.ItemRep", "2")]
		public ItemRep GetRep() { return rep; }
		[Invar.InvarRule("string", "1")]
		public string GetSessionKey() { return sessionKey; }
		[Invar.InvarRule("int32", "0")]
		public int GetUserIdx() { return userIdx; }
		public override RushPacket Read(BinaryReader from_)
		{
			userIdx = from_.ReadInt32();
			sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			// When the flag is not 1, rep keeps whatever it held before this read.
			if (from_.ReadSByte() == 1) {
				if (rep == null) {
					rep = new ItemRep();
				}
				rep.Read(from_);
			}
			return this;
		}
		public ItemReq Reuse()
		{
			// Restores the field defaults, but rep is reset in place rather than set to null, so a
			// reused packet still writes presence flag 1.
			userIdx = -1;
			sessionKey = string.Empty;
			if (rep != null) {
				rep.Reuse();
			}
			return this;
		}
		[Invar.InvarRule("Protocol.ItemRep", "2")]
		public ItemReq SetRep(ItemRep value) { rep = value; return this; }
		[Invar.InvarRule("string", "1")]
		public ItemReq SetSessionKey(string value) { sessionKey = value; return this; }
		[Invar.InvarRule("int32", "0")]
		public ItemReq SetUserIdx(int value) { userIdx = value; return this; }
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("{ ");
			sb.Append(this.GetType().ToString());
			sb.Append(", userIdx:");
			sb.Append(userIdx);
			sb.Append(", sessionKey:");
			sb.Append("\"" + sessionKey + "\"");
			sb.Append(", rep:");
			if (rep != null) {
				sb.Append(rep.ToStringXml("rep"));
			} else {
				sb.Append("null");
			}
			sb.Append(" }");
			return sb.ToString();
		}
		public string ToStringXml(string name)
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder sba = new StringBuilder();
			StringBuilder sbe = new StringBuilder();
			sba.Append(" userIdx=\"");
			sba.Append(userIdx);
			sba.Append("\"");
			sba.Append(" sessionKey=\"");
			sba.Append(sessionKey);
			sba.Append("\"");
			if (rep != null) {
				sbe.Append(rep.ToStringXml("rep"));
			}
			sb.Append("<");
			sb.Append(name);
			sb.Append(sba);
			// With rep null the element closes itself; for example, userIdx 5 and key "k" give
			// <name userIdx="5" sessionKey="k"/>.
			if (sbe.Length > 0) {
				sb.Append(">");
				sb.Append(sbe);
				sb.Append("</");
				sb.Append(name);
				sb.Append(">");
			} else {
				sb.Append("/>");
			}
			return sb.ToString();
		}
		public override RushPacket Write(BinaryWriter dest)
		{
			dest.Write(userIdx);
			byte[] sessionKey_bytes = System.Text.Encoding.UTF8.GetBytes(sessionKey);
			// The length prefix is the UTF-8 byte count, not the character count; for example, "é"
			// writes 2.
			dest.Write(sessionKey_bytes.Length);
			dest.Write(sessionKey_bytes);
			if (rep != null) {
				dest.Write((sbyte)1);
				rep.Write(dest);
			} else {
				dest.Write((sbyte)0);
			}
			return this;
		}
    public override RushPacket Read(SelriRex.DataStreamReader from_) {
      this.userIdx = from_.ReadInt32();
      this.sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
      // This stream reads the flag as an unsigned byte, while the BinaryReader overload reads a
      // signed one; a flag of 1 means the same in both.
      byte flag__ = from_.ReadByte();
      if ((flag__ == 1)) {
        if ((this.rep == null)) {
          this.rep = new ItemRep();
        }
        this.rep.Read(from_);
      }
      
      return this;
    }
    
    public override RushPacket Write(SelriRex.DataStreamWriter dest) {
      dest.Write(this.userIdx);
      byte[] sessionKey_bytes = System.Text.Encoding.UTF8.GetBytes(this.sessionKey);
      dest.Write(sessionKey_bytes.Length);
      dest.Write(sessionKey_bytes);
      if ((this.rep != null)) {
        dest.Write(((byte)(1)));
        this.rep.Write(dest);
      }
      else {
        dest.Write(((byte)(0)));
      }

      return this;
    }
		/// <summary>
		/// A null rep is written as presence flag 0 with nothing after it.
		/// </summary>
		private ItemRep rep;
		private int userIdx = -1;
		private string sessionKey = string.Empty;
	}
}
