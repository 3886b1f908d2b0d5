/*
 * Holds one request and converts it to and from a flat byte layout. The layout is an int32 user
 * index, a length-prefixed UTF-8 session key, two more int32 values, then an optional nested
 * LottoDoRep behind a one-byte presence flag. Reuse, Copy, Read and Write all change and return
 * this same instance, so calls can be chained. The BinaryReader/BinaryWriter pair and the SelriRex
 * stream pair use the same field order, but only the stream pair passes the finished packet to
 * WriteLogToFile.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// A draw of lottery idx, once or continuous (ten at once).
    /// </summary>
    public sealed class LottoDoReq : RushPacket
    {
        /// <summary>
        /// Every int field starts at -1 and the string starts empty; Reuse puts back exactly these
        /// starting values.
        /// </summary>
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private int idx = -1;
        private int isContinuous = -1;
        /// <summary>
        /// Null means no nested reply is attached, and Write then emits flag 0 and nothing after
        /// it.
        /// </summary>
        private LottoDoRep rep;

        public LottoDoReq() {}

        /// <summary>
        /// Resets the scalar fields but keeps an existing rep object and resets it in place. A
        /// request that once had a rep therefore still has one after Reuse, and Write still sends
        /// flag 1 for it.
        /// </summary>
        public LottoDoReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            idx = -1;
            isContinuous = -1;
            if (rep != null) { rep.Reuse(); }
            return this;
        }

        public LottoDoReq Copy(LottoDoReq from)
        {
            // Copying from itself or from null leaves the instance unchanged.
            if (this == from || from == null) { return this; }
            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            idx = from.idx;
            isContinuous = from.isContinuous;
            // Copies the source's presence: a null source rep clears ours, otherwise ours is
            // created if missing and filled through LottoDoRep.Copy.
            if (from.rep == null) { rep = null; }
            else { if (rep == null) { rep = new LottoDoRep(); } rep.Copy(from.rep); }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx() { return userIdx; }
        [Invar.InvarRule("int32", "0")]
        public LottoDoReq SetUserIdx(int value) { userIdx = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey() { return sessionKey; }
        [Invar.InvarRule("string", "1")]
        public LottoDoReq SetSessionKey(string value) { sessionKey = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetIdx() { return idx; }
        [Invar.InvarRule("int32", "2")]
        public LottoDoReq SetIdx(int value) { idx = value; return this; }
        [Invar.InvarRule("int32", "3")]
        public int GetIsContinuous() { return isContinuous; }
        [Invar.InvarRule("int32", "3")]
        public LottoDoReq SetIsContinuous(int value) { isContinuous = value; return this; }
        [Invar.InvarRule("Protocol.LottoDoRep", "4")]
        public LottoDoRep GetRep() { return rep; }
        [Invar.InvarRule("Protocol.LottoDoRep", "4")]
        public LottoDoReq SetRep(LottoDoRep value) { rep = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            // The int32 prefix counts UTF-8 bytes, not characters: "ab" arrives as 2 plus two
            // bytes, and "é" also arrives as 2 plus its two-byte encoding.
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            idx = from_.ReadInt32();
            isContinuous = from_.ReadInt32();
            // Only a flag of exactly 1 reads a nested rep. Any other value leaves the current rep
            // untouched, so an earlier one survives unless it was cleared beforehand.
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new LottoDoRep(); } rep.Read(from_); }
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(idx);
            dest.Write(isContinuous);
            // The flag goes out before the body so that Read can tell whether a LottoDoRep
            // follows.
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            idx = from_.ReadInt32();
            isContinuous = from_.ReadInt32();
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new LottoDoRep(); } rep.Read(from_); }
            // Logging runs only after every field has been read, so the logged packet is complete.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(idx);
            dest.Write(isContinuous);
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            // Logged only after the whole packet, including any nested rep, has been written.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", userIdx:").Append(userIdx);
            // A non-empty session key is printed as *** so its text never appears in the result;
            // an empty key prints as empty quotes.
            b.Append(", sessionKey:\"").Append(string.IsNullOrEmpty(sessionKey) ? sessionKey : "***").Append("\"");
            b.Append(", idx:").Append(idx);
            b.Append(", isContinuous:").Append(isContinuous);
            b.Append(", rep:").Append(rep != null ? rep.ToStringXml("rep") : "null");
            return b.Append(" }").ToString();
        }

    }
}
