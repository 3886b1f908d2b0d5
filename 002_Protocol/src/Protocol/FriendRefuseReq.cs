/*
 * Holds a friend-refuse request with the same shape as the delete request: user index, session
 * key, friend index and an optional nested FriendRefuseRep. The wire form is int32,
 * length-prefixed UTF-8 string, int32, then a presence sbyte (1 means the reply's four-byte code
 * follows, 0 means nothing follows). Read and Write must stay in the same field order. Only the
 * DataStream pair calls WriteLogToFile.
 */
namespace Protocol
{
    using System.IO;
    using System.Text;
    using Invar;
    using SelriRex;
    
    
    public sealed class FriendRefuseReq: RushPacket
    {
        /// <summary>
        /// -1 marks unset; both the initializer and Reuse set it.
        /// </summary>
        private int userIdx=-1;
        /// <summary>
        /// The index string gives the field's wire position: 0 userIdx, 1 sessionKey, 2 friendIdx,
        /// 3 rep.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx()
        {
            return userIdx;
        }
        [Invar.InvarRule("int32", "0")]
        public FriendRefuseReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }
        /// <summary>
        /// Must stay non-null, because Write encodes it with Encoding.UTF8.GetBytes, which throws
        /// on null.
        /// </summary>
        private string sessionKey = string.Empty;
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey()
        {
            return sessionKey;
        }
        [Invar.InvarRule("string", "1")]
        public FriendRefuseReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }
        /// <summary>
        /// Written as a fixed four-byte int32 between the session key and the reply flag.
        /// </summary>
        private int friendIdx=-1;
        [Invar.InvarRule("int32", "2")]
        public int GetFriendIdx()
        {
            return friendIdx;
        }
        [Invar.InvarRule("int32", "2")]
        public FriendRefuseReq SetFriendIdx(int value)
        {
            friendIdx = value;
            return this;
        }
        /// <summary>
        /// null means "no reply" on the wire: Write then sends only the 0 flag.
        /// </summary>
        private Protocol.FriendRefuseRep rep;
        [Invar.InvarRule("Protocol.FriendRefuseRep", "3")]
        public Protocol.FriendRefuseRep GetRep()
        {
            return rep;
        }
        [Invar.InvarRule("Protocol.FriendRefuseRep", "3")]
        public FriendRefuseReq SetRep(Protocol.FriendRefuseRep value)
        {
            rep = value;
            return this;
        }
        public FriendRefuseReq()
        {
        }
        public FriendRefuseReq Copy(FriendRefuseReq from)
        {
            // Self-copy and a null source are no-ops; otherwise the three scalars are taken
            // directly.
            if(this != from && from != null)
            {
                this.userIdx = from.userIdx;
                this.sessionKey = from.sessionKey;
                this.friendIdx = from.friendIdx;
                // An existing nested reply is refilled through FriendRefuseRep.Copy; one is only
                // allocated when this side has none.
                if(from.rep != null)
                {
                    if(this.rep == null)
                    {
                        this.rep = new FriendRefuseRep();
                    }
                    this.rep.Copy(from.rep);
                } else 
                {
                    // Clearing here keeps presence equal to the source's, so both write the same
                    // flag.
                    this.rep = null;
                }
            }
            return this;
        }
        public FriendRefuseReq Reuse()
        {
            // rep is reset with its own Reuse instead of being dropped, so its code goes back to
            // -1 while the nested object remains.
            userIdx = -1;
            sessionKey = string.Empty;
            friendIdx = -1;
            if(rep != null)
            {
                rep.Reuse();
            }
            return this;
        }
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            // Reads the four-byte length first and then that many bytes; a prefix of 0 yields an
            // empty string.
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            friendIdx = from_.ReadInt32();
            // Only flag value 1 leads to the nested read of one int32 code.
            if(from_.ReadSByte()==1)
            {
                if(rep == null)
                {
                    rep = new FriendRefuseRep();
                }
                rep.Read(from_);
            }
            return this;
        }
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write((int)userIdx);
            // Encoding before measuring matters: the prefix counts UTF-8 bytes, which exceeds the
            // character count for non-ASCII text.
            byte[] sessionKeyUTF8 = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write((int)sessionKeyUTF8.Length);
            dest.Write((byte[])sessionKeyUTF8);
            dest.Write((int)friendIdx);
            // With a reply present and sessionKey "abc", the message is 4+4+3+4+1+4 = 20 bytes,
            // the last four being the reply's code.
            if(rep != null)
            {
                dest.Write((sbyte)1);
                rep.Write(dest);
            } else 
            {
                dest.Write((sbyte)0);
            }
            return this;
        }
        
        public override RushPacket Read(DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            friendIdx = from_.ReadInt32();
            if(from_.ReadSByte()==1)
            {
                if(rep == null)
                {
                    rep = new FriendRefuseRep();
                }
                WriteLogToFile.Instance.ReceiveMessage(this);
                rep.Read(from_);
            }
            return this;
        }
        /// <summary>
        /// Mirrors the BinaryWriter version byte for byte, then logs the sent packet.
        /// </summary>
        public override RushPacket Write(DataStreamWriter dest)
        {
            dest.Write((int)userIdx);
            byte[] sessionKeyUTF8 = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write((int)sessionKeyUTF8.Length);
            dest.Write((byte[])sessionKeyUTF8);
            dest.Write((int)friendIdx);
            if(rep != null)
            {
                dest.Write((sbyte)1);
                rep.Write(dest);
            } else 
            {
                dest.Write((sbyte)0);
            }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
        
        /// <summary>
        /// Gives e.g. "{ Protocol.FriendRefuseReq, userIdx:5, sessionKey:"k", friendIdx:9,
        /// rep:&lt;rep code="0"/&gt; }", with the reply in XML form.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            resultBuf.Append("{ ");
            resultBuf.Append(this.GetType().ToString());
            resultBuf.Append(", ");
            resultBuf.Append("userIdx:");
            resultBuf.Append(this.userIdx.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("sessionKey:");
            resultBuf.Append("\"" + this.sessionKey + "\"");
            resultBuf.Append(", ");
            resultBuf.Append("friendIdx:");
            resultBuf.Append(this.friendIdx.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("rep:");
            if(this.rep != null)
            {
                resultBuf.Append(this.rep.ToStringXml("rep"));
            } else 
            {
                resultBuf.Append("null");
            }
            resultBuf.Append(" }");
            return resultBuf.ToString();
        }
        /// <summary>
        /// The element self-closes when there is no reply; otherwise it wraps &lt;rep
        /// code="..."/&gt; between opening and closing tags named name.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder attrBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder subBuf = new System.Text.StringBuilder();
            attrBuf.Append(" userIdx=\"");
            attrBuf.Append(this.userIdx.ToString());
            attrBuf.Append("\"");
            attrBuf.Append(" sessionKey=\"");
            attrBuf.Append(this.sessionKey);
            attrBuf.Append("\"");
            attrBuf.Append(" friendIdx=\"");
            attrBuf.Append(this.friendIdx.ToString());
            attrBuf.Append("\"");
            if(rep != null)
            {
                subBuf.Append(rep.ToStringXml("rep"));
            }
            resultBuf.Append("<");
            resultBuf.Append(name);
            resultBuf.Append(attrBuf);
            if(subBuf.Length == 0)
            {
                resultBuf.Append("/>");
            } else 
            {
                resultBuf.Append(">");
                resultBuf.Append(subBuf);
                resultBuf.Append("</");
                resultBuf.Append(name);
                resultBuf.Append(">");
            }
            return resultBuf.ToString();
        }
    }
}
