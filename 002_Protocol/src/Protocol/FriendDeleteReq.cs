/*
 * Holds a friend-delete request (user index, session key, friend index and an optional nested
 * FriendDeleteRep) and converts it to bytes and back over two parallel stream pairs. Read and
 * Write must agree field for field. The layout is int32 userIdx, an int32 byte count plus the
 * UTF-8 sessionKey, int32 friendIdx, then an sbyte flag: 1 followed by the nested packet's own
 * encoding, or 0 on its own. The DataStream pair also hands the packet to WriteLogToFile; the
 * BinaryReader/BinaryWriter pair does not. Copy and Reuse let one instance be refilled instead of
 * reallocated.
 */
namespace Protocol
{
    using System.IO;
    using System.Text;
    using Invar;
    using SelriRex;
    
    
    public sealed class FriendDeleteReq: RushPacket
    {
        /// <summary>
        /// -1 is the unset value; both the initializer and Reuse restore it.
        /// </summary>
        private int userIdx=-1;
        /// <summary>
        /// The rule's index string follows wire order: userIdx is 0, sessionKey 1, friendIdx 2 and
        /// rep 3, which is the sequence Read and Write use.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx()
        {
            return userIdx;
        }
        [Invar.InvarRule("int32", "0")]
        public FriendDeleteReq SetUserIdx(int value)
        {
            // Returns this so setters chain, e.g. new
            // FriendDeleteReq().SetUserIdx(5).SetFriendIdx(9).
            userIdx = value;
            return this;
        }
        /// <summary>
        /// Starts empty rather than null, because Write passes it to Encoding.UTF8.GetBytes, which
        /// throws on a null string; a null given to SetSessionKey only fails once the packet is
        /// written.
        /// </summary>
        private string sessionKey = string.Empty;
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey()
        {
            return sessionKey;
        }
        [Invar.InvarRule("string", "1")]
        public FriendDeleteReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }
        private int friendIdx=-1;
        [Invar.InvarRule("int32", "2")]
        public int GetFriendIdx()
        {
            return friendIdx;
        }
        [Invar.InvarRule("int32", "2")]
        public FriendDeleteReq SetFriendIdx(int value)
        {
            friendIdx = value;
            return this;
        }
        /// <summary>
        /// Optional nested reply; while it is null, Write emits flag 0 and nothing after it.
        /// </summary>
        private Protocol.FriendDeleteRep rep;
        [Invar.InvarRule("Protocol.FriendDeleteRep", "3")]
        public Protocol.FriendDeleteRep GetRep()
        {
            return rep;
        }
        [Invar.InvarRule("Protocol.FriendDeleteRep", "3")]
        public FriendDeleteReq SetRep(Protocol.FriendDeleteRep value)
        {
            rep = value;
            return this;
        }
        public FriendDeleteReq()
        {
        }
        public FriendDeleteReq Copy(FriendDeleteReq from)
        {
            // Copying onto itself or from null leaves this instance unchanged.
            if(this != from && from != null)
            {
                this.userIdx = from.userIdx;
                this.sessionKey = from.sessionKey;
                this.friendIdx = from.friendIdx;
                if(from.rep != null)
                {
                    // Reuses the existing nested instance when there is one and fills it through
                    // its own Copy; otherwise it allocates one first.
                    if(this.rep == null)
                    {
                        this.rep = new FriendDeleteRep();
                    }
                    this.rep.Copy(from.rep);
                } else 
                {
                    // A source with no reply clears ours, so the copy also matches the source on
                    // presence.
                    this.rep = null;
                }
            }
            return this;
        }
        public FriendDeleteReq Reuse()
        {
            // Restores the same defaults as the field initializers. rep is reset in place rather
            // than set to null, so a reused request that had a reply still writes flag 1.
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
            // The int32 prefix is a byte count, not a character count, and ReadBytes takes exactly
            // that many bytes, e.g. prefix 3 followed by the three bytes of "abc".
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            friendIdx = from_.ReadInt32();
            // Only a flag of exactly 1 causes nested data to be read.
            if(from_.ReadSByte()==1)
            {
                if(rep == null)
                {
                    rep = new FriendDeleteRep();
                }
                rep.Read(from_);
            }
            return this;
        }
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write((int)userIdx);
            // The length is taken after encoding because non-ASCII characters use more than one
            // UTF-8 byte; "é" produces prefix 2.
            byte[] sessionKeyUTF8 = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write((int)sessionKeyUTF8.Length);
            dest.Write((byte[])sessionKeyUTF8);
            dest.Write((int)friendIdx);
            // The flag byte tells Read whether a nested FriendDeleteRep follows. With no rep and
            // sessionKey "abc", the message is 4+4+3+4+1 = 16 bytes.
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
                    rep = new FriendDeleteRep();
                }
                rep.Read(from_);
            }
            // Logging runs after every field, including the nested reply, is filled, so the log
            // sees the decoded state.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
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
            // The packet is logged only after all of its bytes have been handed to dest.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
        
        /// <summary>
        /// Produces text like "{ Protocol.FriendDeleteReq, userIdx:5, sessionKey:"k", friendIdx:9,
        /// rep:null }"; a present reply is rendered in its XML form under the name rep.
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
        /// The scalars become attributes on an element called name. With no rep the element
        /// self-closes, e.g. &lt;x userIdx="5" sessionKey="k" friendIdx="9"/&gt;; otherwise the rep
        /// element is placed between &lt;x ...&gt; and &lt;/x&gt;.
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
