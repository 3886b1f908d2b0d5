// The file is automatically generated, please do not modify it.

using System.IO;
using System.Text;
using SelriRex;

namespace Protocol
{
    /// <summary>
    /// Request naming a user and a friend, with a session key and an optional nested
    /// GetFriendInfoRep. Wire order is int32 userIdx, int32 friendIdx, a UTF-8 byte count and
    /// bytes, a flag, then the rep; the InvarRule indices 0 to 3 follow that order.
    /// </summary>
    public sealed class GetFriendInfoReq : RushPacket
    {
        private GetFriendInfoRep rep;
        private int userIdx = -1;
        /// <summary>
        /// Both indices start at -1, and Reuse sets them back to -1.
        /// </summary>
        private int friendIdx = -1;
        private string sessionKey = string.Empty;

        public GetFriendInfoReq()
        {

        }

        /// <summary>
        /// Copies the two indices and the key, then mirrors the rep. An existing rep object is
        /// refilled through its Copy, and rep is cleared when the source has none. A null source or
        /// self-copy is a no-op.
        /// </summary>
        public GetFriendInfoReq Copy(GetFriendInfoReq from)
        {
            if (this != from && from != null)
            {
                userIdx = from.userIdx;
                friendIdx = from.friendIdx;
                sessionKey = from.sessionKey;
                if (from.rep != null)
                {
                    if (rep == null)
                    {
                        rep = new GetFriendInfoRep();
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

        [Invar.InvarRule("int32", "1")]
        public int GetFriendIdx()
        {
            return friendIdx;
        }

        [Invar.InvarRule("Protocol.GetFriendInfoRep", "3")]
        public GetFriendInfoRep GetRep()
        {
            return rep;
        }

        [Invar.InvarRule("string", "2")]
        public string GetSessionKey()
        {
            return sessionKey;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx()
        {
            return userIdx;
        }

        /// <summary>
        /// Reads the fields in the same order as the binary Write. The sbyte flag selects whether a
        /// rep follows, and only 1 reads one; any other value leaves the current rep field
        /// untouched.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            friendIdx = from_.ReadInt32();
            // The int32 read first is the UTF-8 byte count, so a key written as "é" comes back
            // from 2 bytes.
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadSByte() == 1)
            {
                if (rep == null)
                {
                    rep = new GetFriendInfoRep();
                }
                (rep as GetFriendInfoRep).Read(from_);
            }
            return this;
        }

        /// <summary>
        /// The flag is read as an sbyte here, matching the (sbyte) flag that the SelriRex Write of
        /// this class emits. A nested rep read through its SelriRex overload logs its own receive
        /// before this packet is logged.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            friendIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadSByte() == 1)
            {
                if (rep == null)
                {
                    rep = new GetFriendInfoRep();
                }
                (rep as GetFriendInfoRep).Read(from_);
            }
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Resets the indices and key but keeps any rep object, so its presence flag stays 1 on the
        /// next Write.
        /// </summary>
        public GetFriendInfoReq Reuse()
        {
            userIdx = -1;
            friendIdx = -1;
            sessionKey = string.Empty;
            if (rep != null)
            {
                rep.Reuse();
            }
            return this;
        }

        [Invar.InvarRule("int32", "1")]
        public GetFriendInfoReq SetFriendIdx(int value)
        {
            friendIdx = value;
            return this;
        }

        [Invar.InvarRule("Protocol.GetFriendInfoRep", "3")]
        public GetFriendInfoReq SetRep(GetFriendInfoRep value)
        {
            rep = value;
            return this;
        }

        [Invar.InvarRule("string", "2")]
        public GetFriendInfoReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public GetFriendInfoReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }

        /// <summary>
        /// The rep is shown as its XML string, or the word null when absent.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.Append("{ ");
            tmp.Append(GetType().ToString());
            tmp.Append(", userIdx:");
            tmp.Append(userIdx.ToString());
            tmp.Append(", friendIdx:");
            tmp.Append(friendIdx.ToString());
            tmp.Append(", sessionKey:");
            tmp.Append("\"" + sessionKey + "\"");
            tmp.Append(", rep:");
            if (rep != null)
            {
                tmp.Append(rep.ToStringXml("rep"));
            }
            else
            {
                tmp.Append("null");
            }
            tmp.Append(" }");
            return tmp.ToString();
        }

        /// <summary>
        /// Example: userIdx 1, friendIdx 2, sessionKey "s", no rep and name "req" give &lt;req
        /// userIdx="1" friendIdx="2" sessionKey="s"/&gt;. A rep turns this into an open tag with a
        /// rep child and a closing &lt;/req&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder tmpRet = new StringBuilder();
            StringBuilder tmpAttr = new StringBuilder();
            StringBuilder tmpElem = new StringBuilder();
            tmpAttr.Append(" userIdx=\"");
            tmpAttr.Append(userIdx.ToString());
            tmpAttr.Append("\"");
            tmpAttr.Append(" friendIdx=\"");
            tmpAttr.Append(friendIdx.ToString());
            tmpAttr.Append("\"");
            tmpAttr.Append(" sessionKey=\"");
            tmpAttr.Append(sessionKey);
            tmpAttr.Append("\"");
            if (rep != null)
            {
                tmpElem.Append(rep.ToStringXml("rep"));
            }
            tmpRet.Append("<");
            tmpRet.Append(name);
            tmpRet.Append(tmpAttr);
            if (tmpElem.Length == 0)
            {
                tmpRet.Append("/>");
            }
            else
            {
                tmpRet.Append(">");
                tmpRet.Append(tmpElem);
                tmpRet.Append("</" + name + ">");
            }
            return tmpRet.ToString();
        }

        /// <summary>
        /// Binary write, ordered to match the BinaryReader overload of Read. This overload does not
        /// log the packet.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            dest.Write(friendIdx);
            // The length written is the UTF-8 byte count, not the character count.
            byte[] arrByteSessionKey = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(arrByteSessionKey.Length);
            dest.Write((byte[])arrByteSessionKey);
            if (rep != null)
            {
                dest.Write((sbyte)1);
                (rep as GetFriendInfoRep).Write(dest);
            }
            else
            {
                dest.Write((sbyte)0);
            }
            return this;
        }

        /// <summary>
        /// Same layout as the binary overload, with an sbyte flag. Once everything, including any
        /// rep, is written, the packet is passed to SendMessage.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            dest.Write(friendIdx);
            byte[] arrByteSessionKey = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(arrByteSessionKey.Length);
            dest.Write((byte[])arrByteSessionKey);
            if (rep != null)
            {
                dest.Write((sbyte)1);
                (rep as GetFriendInfoRep).Write(dest);
            }
            else
            {
                dest.Write((sbyte)0);
            }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
    }
}
