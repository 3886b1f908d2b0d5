// The file is automatically generated, please do not modify it.

using System.IO;
using System.Text;
using SelriRex;

namespace Protocol
{
    /// <summary>
    /// Request with a user index, a session key and an optional nested GetFriendAskCountRep. The
    /// BinaryReader/Writer pair and the SelriRex pair use the same field order; the presence flag
    /// is an sbyte in the first pair and a byte in the second.
    /// </summary>
    public sealed class GetFriendAskCountReq : RushPacket
    {
        private GetFriendAskCountRep rep;
        private int userIdx = -1;
        /// <summary>
        /// -1 and the empty string are the unset values that Reuse also restores.
        /// </summary>
        private string sessionKey = string.Empty;

        public GetFriendAskCountReq()
        {

        }

        /// <summary>
        /// Field-by-field copy that returns this. It does nothing when the source is this object or
        /// null. An existing rep is refilled through GetFriendAskCountRep.Copy, and rep is set to
        /// null when the source has none.
        /// </summary>
        public GetFriendAskCountReq Copy(GetFriendAskCountReq from)
        {
            if (this != from && from != null)
            {
                userIdx = from.userIdx;
                sessionKey = from.sessionKey;
                if (from.rep != null)
                {
                    if (rep == null)
                    {
                        rep = new GetFriendAskCountRep();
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

        [Invar.InvarRule("Protocol.GetFriendAskCountRep", "2")]
        public GetFriendAskCountRep GetRep()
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
        /// Binary order is int32 userIdx, int32 UTF-8 byte count, the bytes, an sbyte flag, then
        /// the rep. ReadSByte matches the (sbyte) flag that the binary Write emits. Only flag 1
        /// reads a rep, through its non-logging BinaryReader overload.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadSByte() == 1)
            {
                if (rep == null)
                {
                    rep = new GetFriendAskCountRep();
                }
                (rep as GetFriendAskCountRep).Read(from_);
            }
            return this;
        }

        /// <summary>
        /// Uses a byte flag to match the SelriRex Write. The nested rep's own SelriRex Read calls
        /// ReceiveMessage first, so a request that carries a rep produces two receive log calls,
        /// the rep's before this one.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadByte() == 1)
            {
                if (rep == null)
                {
                    rep = new GetFriendAskCountRep();
                }
                (rep as GetFriendAskCountRep).Read(from_);
            }
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Keeps the rep object and resets it in place, so a rep that was present keeps its flag at
        /// 1 on the next Write.
        /// </summary>
        public GetFriendAskCountReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            if (rep != null)
            {
                rep.Reuse();
            }
            return this;
        }

        [Invar.InvarRule("Protocol.GetFriendAskCountRep", "2")]
        public GetFriendAskCountReq SetRep(GetFriendAskCountRep value)
        {
            rep = value;
            return this;
        }

        [Invar.InvarRule("string", "1")]
        public GetFriendAskCountReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public GetFriendAskCountReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }

        /// <summary>
        /// The rep is shown through its ToStringXml output, or the word null when absent.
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
        /// With a rep the element gets a child, for example &lt;req userIdx="1"
        /// sessionKey="s"&gt;&lt;rep code="0" count="2"/&gt;&lt;/req&gt;. Without a rep the tag
        /// self-closes.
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
        /// Unlike the rep's binary Write, this binary overload also reports the packet through
        /// SendMessage after writing.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            // The prefix is the UTF-8 byte count, which is what Read uses to know how many bytes
            // to take.
            byte[] arrByteSessionKey = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(arrByteSessionKey.Length);
            dest.Write((byte[])arrByteSessionKey);
            if (rep != null)
            {
                dest.Write((sbyte)1);
                (rep as GetFriendAskCountRep).Write(dest);
            }
            else
            {
                dest.Write((sbyte)0);
            }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        /// <summary>
        /// When a rep is present, its SelriRex Write logs its own SendMessage before this packet is
        /// logged.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            byte[] arrByteSessionKey = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(arrByteSessionKey.Length);
            dest.Write((byte[])arrByteSessionKey);
            if (rep != null)
            {
                dest.Write((byte)1);
                (rep as GetFriendAskCountRep).Write(dest);
            }
            else
            {
                dest.Write((byte)0);
            }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
    }
}
