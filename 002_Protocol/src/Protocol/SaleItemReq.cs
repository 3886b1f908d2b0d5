/*
 * Holds one item-sale request (a user index, a session key, an item index and an optional nested
 * SaleItemRep) and moves it to and from a byte stream. Read and Write walk the fields in one fixed
 * order: userIdx, sessionKey, itemIdx, then a one-byte presence flag, then the reply body only
 * when the flag is 1. Each reader must therefore mirror its writer exactly. Copy, Reuse and the
 * setters change fields in place and return the same instance so calls can be chained. ToString
 * and ToStringXml render the current state as text.
 */
using System.IO;
using System.Text;
using SelriRex;

namespace Protocol {
	public sealed class SaleItemReq : RushPacket {
		public SaleItemReq() 
		{
		}
		
		/// <summary>
		/// Copies field by field; copying from itself or from null leaves the packet unchanged. An
		/// existing rep is kept and filled through SaleItemRep.Copy, so the two requests never
		/// share one reply object, and a null source reply sets this one to null.
		/// </summary>
		public SaleItemReq Copy(SaleItemReq from) 
		{
			if (this != from && from != null) 
			{
				this.userIdx = from.userIdx;
				this.sessionKey = from.sessionKey;
				this.itemIdx = from.itemIdx;
				if (from.rep != null) 
				{
					if (this.rep == null) 
					{
						this.rep = new SaleItemRep();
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

		/// <summary>
		/// The second attribute argument matches the field's position in the Read and Write order:
		/// userIdx 0, sessionKey 1, itemIdx 2, rep 3.
		/// </summary>
		[Invar.InvarRule("int32", "2")]
		public int GetItemIdx() 
		{
			return this.itemIdx;
		}

		[Invar.InvarRule("Protocol.SaleItemRep", "3")]
		public SaleItemRep GetRep() 
		{
			return this.rep;
		}

		[Invar.InvarRule("string", "1")]
		public string GetSessionKey() 
		{
			return this.sessionKey;
		}

		[Invar.InvarRule("int32", "0")]
		public int GetUserIdx() 
		{
			return this.userIdx;
		}

		public override RushPacket Read(BinaryReader from_) 
		{
			this.userIdx = from_.ReadInt32();
			// Strings travel as a 4-byte length followed by that many UTF-8 bytes; a length of 0
			// yields an empty string.
			this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.itemIdx = from_.ReadInt32();
			// When the flag is anything but 1, the current rep is left as it was, so a reused
			// instance can keep a reply from an earlier read.
			if (from_.ReadSByte() == 1) {
				if (this.rep == null) 
				{
					this.rep = new SaleItemRep();
				}
				this.rep.Read(from_);
			} 
			return this;
		}

		/// <summary>
		/// Resets the ints to -1 and the key to empty but keeps rep and only resets it, so a later
		/// Write still sends flag 1 followed by the reset reply.
		/// </summary>
		public SaleItemReq Reuse() 
		{
			this.userIdx = -1;
			this.sessionKey = string.Empty;
			this.itemIdx = -1;
			if (this.rep != null) {
				this.rep.Reuse();
			}
			return this;
		}

		[Invar.InvarRule("int32", "2")]
		public SaleItemReq SetItemIdx(int value) 
		{
			this.itemIdx = value;
			return this;
		}

		[Invar.InvarRule("Protocol.SaleItemRep", "3")]
		public SaleItemReq SetRep(SaleItemRep value) 
		{
			// Stores the caller's reference, so later changes to that reply show up in this packet
			// and the reverse.
			this.rep = value;
			return this;
		}

		[Invar.InvarRule("string", "1")]
		public SaleItemReq SetSessionKey(string value) 
		{
			this.sessionKey = value;
			return this;
		}

		[Invar.InvarRule("int32", "0")]
		public SaleItemReq SetUserIdx(int value) 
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
			stringBuilder.Append(", itemIdx:");
			stringBuilder.Append(this.itemIdx.ToString());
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
		
		/// <summary>
		/// Builds a single element named by the caller with userIdx, sessionKey and itemIdx as
		/// attributes; when rep is set, its XML becomes the only child element, under the name rep.
		/// </summary>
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
			stringBuilder2.Append(" itemIdx=\"");
			stringBuilder2.Append(this.itemIdx.ToString());
			stringBuilder2.Append("\"");
			if (this.rep != null) 
			{
				stringBuilder3.Append(this.rep.ToStringXml("rep"));
			}
			stringBuilder.Append("<");
			stringBuilder.Append(name);
			stringBuilder.Append(stringBuilder2);
			// An empty child builder means there is no nested element, so the tag closes itself,
			// as in <x userIdx="1" sessionKey="k" itemIdx="5"/>.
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
			// Encoding.UTF8.GetBytes throws on null, so sessionKey must not be null here; a key
			// "ab" goes out as the length 2 and then two bytes.
			byte[] bytes = Encoding.UTF8.GetBytes(this.sessionKey);
			dest.Write(bytes.Length);
			dest.Write(bytes);
			dest.Write(this.itemIdx);
			if (this.rep != null) 
			{
				// The flag is one signed byte, 1 for a present reply and 0 for none, which Read
				// checks before it reads any reply bytes.
				dest.Write((sbyte)1);
				this.rep.Write(dest);
			} 
			else 
			{
				dest.Write((sbyte)0);
			}
			return this;
		}

		public override RushPacket Write(DataStreamWriter dest) 
		{
			dest.Write(this.userIdx);
			byte[] bytes = Encoding.UTF8.GetBytes(this.sessionKey);
			dest.Write(bytes.Length);
			dest.Write(bytes);
			dest.Write(this.itemIdx);
			if (this.rep != null) 
			{
				// Same flag as the BinaryWriter form but written as a byte, which
				// Read(DataStreamReader) reads back with ReadByte.
				dest.Write((byte)1);
				this.rep.Write(dest);
			} 
			else 
			{
				dest.Write((byte)0);
			}
			return this;
		}
		
		public override RushPacket Read(DataStreamReader from_) 
		{
			this.userIdx = from_.ReadInt32();
			this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
			this.itemIdx = from_.ReadInt32();
			byte b = from_.ReadByte();
			if (b == 1) 
			{
				if (this.rep == null) 
				{
					this.rep = new SaleItemRep();
				}
				this.rep.Read(from_);
			} 
			return this;
		}
		
		/// <summary>
		/// Null until it is set, copied or read with flag 1; while it is null, Write sends only the
		/// 0 flag.
		/// </summary>
		private SaleItemRep rep;
		
		/// <summary>
		/// -1 is both the initial value and the value Reuse restores.
		/// </summary>
		private int userIdx = -1;
		
		private string sessionKey = string.Empty;
		
		private int itemIdx = -1;
	}
}
