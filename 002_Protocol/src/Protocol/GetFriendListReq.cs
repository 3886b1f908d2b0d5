// The file is automatically generated, please do not modify it.

using System.IO;
using System.Text;
using SelriRex;

namespace Protocol
{
    /// <summary>
    /// Request with a user index, a session key and an optional nested GetFriendListRep. Both
    /// stream pairs use the order userIdx, sessionKey (UTF-8 byte count then bytes), an sbyte flag
    /// and the rep, and only the SelriRex pair logs.
    /// </summary>
    public sealed class GetFriendListReq : RushPacket
    {
        private GetFriendListRep rep;
        private int userIdx = -1;
        /// <summary>
        /// -1 and the empty string are the unset values, restored by Reuse.
        /// </summary>
        private string sessionKey = string.Empty;

        public GetFriendListReq()
        {

        }

        /// <summary>
        /// Copies the index and key, then mirrors the rep. An existing rep is refilled by
        /// GetFriendListRep.Copy, which clears its map before adding the source entries; rep
        /// becomes null when the source has none. Self-copy and a null source change nothing.
        /// </summary>
        public GetFriendListReq Copy(GetFriendListReq from)
        {
            if (this != from && from != null)
            {
                userIdx = from.userIdx;
                sessionKey = from.sessionKey;
                if (from.rep != null)
                {
                    if (rep == null)
                    {
                        rep = new GetFriendListRep();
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

        [Invar.InvarRule("Protocol.GetFriendListRep", "2")]
        public GetFriendListRep GetRep()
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

        /// <summary>
        /// Only a flag of 1 makes the rep read. The rep's BinaryReader overload reads its entry
        /// count as UInt32.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            // The int32 prefix is a byte count, so multi-byte characters take more than one unit
            // of the length.
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadSByte() == 1)
            {
                if (rep == null)
                {
                    rep = new GetFriendListRep();
                }
                (rep as GetFriendListRep).Read(from_);
            }
            return this;
        }

        /// <summary>
        /// The sbyte flag matches the (sbyte) written by the SelriRex Write of this class. A nested
        /// rep logs its count and keys and its own receive before this packet is passed to
        /// ReceiveMessage.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadSByte() == 1)
            {
                if (rep == null)
                {
                    rep = new GetFriendListRep();
                }
                (rep as GetFriendListRep).Read(from_);
            }
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Resets the index and key and clears any rep's map and code in place. The rep object
        /// itself is kept, so a later Write still sends flag 1 with an empty map.
        /// </summary>
        public GetFriendListReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            if (rep != null)
            {
                rep.Reuse();
            }
            return this;
        }

        [Invar.InvarRule("Protocol.GetFriendListRep", "2")]
        public GetFriendListReq SetRep(GetFriendListRep value)
        {
            rep = value;
            return this;
        }

        [Invar.InvarRule("string", "1")]
        public GetFriendListReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public GetFriendListReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }

        /// <summary>
        /// The nested reply is rendered with ToStringXml, which lists each entry, rather than with
        /// its own ToString, which only counts them.
        /// </summary>
        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.Append("{ ");
            tmp.Append(GetType().ToString());
            tmp.Append(", userIdx:");
            tmp.Append(userIdx.ToString());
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
        /// Example: userIdx 4, sessionKey "s", no rep and name "req" give &lt;req userIdx="4"
        /// sessionKey="s"/&gt;. With a rep the element closes with &lt;/req&gt; around the rep's
        /// XML.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder tmpRet = new StringBuilder();
            StringBuilder tmpAttr = new StringBuilder();
            StringBuilder tmpElem = new StringBuilder();
            tmpAttr.Append(" userIdx=\"");
            tmpAttr.Append(userIdx.ToString());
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
        /// Binary layout matching the BinaryReader overload of Read. Neither this packet nor the
        /// nested rep is logged on this path.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            byte[] arrByteSessionKey = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(arrByteSessionKey.Length);
            dest.Write((byte[])arrByteSessionKey);
            if (rep != null)
            {
                dest.Write((sbyte)1);
                (rep as GetFriendListRep).Write(dest);
            }
            else
            {
                dest.Write((sbyte)0);
            }
            return this;
        }

        /// <summary>
        /// When a rep is present it logs its own SendMessage while being written, before this
        /// packet's SendMessage at the end.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            byte[] arrByteSessionKey = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(arrByteSessionKey.Length);
            dest.Write((byte[])arrByteSessionKey);
            if (rep != null)
            {
                dest.Write((sbyte)1);
                (rep as GetFriendListRep).Write(dest);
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
