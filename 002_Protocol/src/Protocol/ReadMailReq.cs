/*
 * Sends userIdx, sessionKey and mailIdx, then a one-byte flag, and, when the flag is 1, a nested
 * ReadMailRep. The BinaryReader/Writer overloads and the SelriRex.DataStream overloads share this
 * field order. Only the DataStream overloads pass the packet to WriteLogToFile, after the last
 * field. Reuse and Copy keep and refill the nested reply object instead of discarding it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Marks a mail read.
    /// </summary>
    public sealed class ReadMailReq : RushPacket
    {
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private int mailIdx = -1;
        /// <summary>
        /// Optional. When it is null, flag 0 is written with no body.
        /// </summary>
        private ReadMailRep rep;

        public ReadMailReq() {}

        public ReadMailReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            mailIdx = -1;
            // rep keeps its instance and only has its code reset, so a reused request still sends
            // flag 1 and a rep with code -1.
            if (rep != null) { rep.Reuse(); }
            return this;
        }

        public ReadMailReq Copy(ReadMailReq from)
        {
            if (this == from || from == null) { return this; }
            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            mailIdx = from.mailIdx;
            // A null source rep sets ours to null. Otherwise the source's code is copied into our
            // own instance.
            if (from.rep == null) { rep = null; }
            else { if (rep == null) { rep = new ReadMailRep(); } rep.Copy(from.rep); }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx() { return userIdx; }
        [Invar.InvarRule("int32", "0")]
        public ReadMailReq SetUserIdx(int value) { userIdx = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey() { return sessionKey; }
        [Invar.InvarRule("string", "1")]
        public ReadMailReq SetSessionKey(string value) { sessionKey = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetMailIdx() { return mailIdx; }
        [Invar.InvarRule("int32", "2")]
        public ReadMailReq SetMailIdx(int value) { mailIdx = value; return this; }
        [Invar.InvarRule("Protocol.ReadMailRep", "3")]
        public ReadMailRep GetRep() { return rep; }
        [Invar.InvarRule("Protocol.ReadMailRep", "3")]
        public ReadMailReq SetRep(ReadMailRep value) { rep = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            // Reads an int32 byte count and then that many UTF-8 bytes. For example, "abc" arrives
            // as 3 followed by three bytes.
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            mailIdx = from_.ReadInt32();
            // Only flag 1 reads the reply. Any other value leaves an earlier rep in place.
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new ReadMailRep(); } rep.Read(from_); }
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            // With BinaryWriter, sessionKey "abc" and a rep present, the packet is 20 bytes: 4 for
            // userIdx, 4+3 for the key, 4 for mailIdx, 1 for the flag and 4 for the code. A null
            // sessionKey makes GetBytes throw.
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(mailIdx);
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            mailIdx = from_.ReadInt32();
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new ReadMailRep(); } rep.Read(from_); }
            // Logged after reading, so the log entry holds the whole packet, including the reply.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(mailIdx);
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", userIdx:").Append(userIdx);
            // Shows *** for any non-empty key, and shows the raw value only when it is null or
            // empty.
            b.Append(", sessionKey:\"").Append(string.IsNullOrEmpty(sessionKey) ? sessionKey : "***").Append("\"");
            b.Append(", mailIdx:").Append(mailIdx);
            b.Append(", rep:").Append(rep != null ? rep.ToStringXml("rep") : "null");
            return b.Append(" }").ToString();
        }

    }
}
