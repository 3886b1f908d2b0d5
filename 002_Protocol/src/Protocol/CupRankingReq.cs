/*
 * Carries a ranking request: the player index, session key and ranking type, plus an optional
 * CupRankingRep reply slot. Read and Write use one field order for both BinaryReader/BinaryWriter
 * and the SelriRex stream types. Only the SelriRex overloads hand the packet to WriteLogToFile,
 * after the fields are done. Reuse resets the fields in place so one instance can be filled again,
 * and Copy takes another request's values field by field.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Asks for a ranking by type (KartRank.RankType).
    /// </summary>
    public sealed class CupRankingReq : RushPacket
    {
        /// <summary>
        /// userIdx and rankingType start at -1 and sessionKey at empty, the same values Reuse puts
        /// back.
        /// </summary>
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private int rankingType = -1;
        /// <summary>
        /// Optional reply. Write sends a one-byte flag, 1 or 0, before it so that Read knows
        /// whether a CupRankingRep follows.
        /// </summary>
        private CupRankingRep rep;

        public CupRankingReq() {}

        public CupRankingReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            rankingType = -1;
            // Keeps the nested reply object and resets it rather than dropping it, so after Reuse
            // a Write still sends flag 1 followed by a reset reply.
            if (rep != null) { rep.Reuse(); }
            return this;
        }

        public CupRankingReq Copy(CupRankingReq from)
        {
            // Copying from itself or from null leaves this request unchanged.
            if (this == from || from == null) { return this; }
            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            rankingType = from.rankingType;
            // When the source has a reply, this request's own CupRankingRep is created if needed
            // and filled by Copy, so the two requests never share one reply object.
            if (from.rep == null) { rep = null; }
            else { if (rep == null) { rep = new CupRankingRep(); } rep.Copy(from.rep); }
            return this;
        }

        /// <summary>
        /// The second InvarRule argument matches the field's position in the Read and Write order.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx() { return userIdx; }
        [Invar.InvarRule("int32", "0")]
        public CupRankingReq SetUserIdx(int value) { userIdx = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey() { return sessionKey; }
        [Invar.InvarRule("string", "1")]
        public CupRankingReq SetSessionKey(string value) { sessionKey = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetRankingType() { return rankingType; }
        [Invar.InvarRule("int32", "2")]
        public CupRankingReq SetRankingType(int value) { rankingType = value; return this; }
        [Invar.InvarRule("Protocol.CupRankingRep", "3")]
        public CupRankingRep GetRep() { return rep; }
        [Invar.InvarRule("Protocol.CupRankingRep", "3")]
        public CupRankingReq SetRep(CupRankingRep value) { rep = value; return this; }

        /// <summary>
        /// Reads userIdx, a length-prefixed UTF-8 sessionKey, rankingType, then the presence flag.
        /// With an empty key and no reply this is 13 bytes (4 + 4 + 4 + 1).
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            rankingType = from_.ReadInt32();
            // Only a flag of exactly 1 reads a reply. Any other value leaves rep as it was before
            // the call.
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new CupRankingRep(); } rep.Read(from_); }
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            // Strings go out as a four-byte byte count followed by the UTF-8 bytes, so "ab"
            // becomes the count 2 and then two bytes. The order here must match Read.
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(rankingType);
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            rankingType = from_.ReadInt32();
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new CupRankingRep(); } rep.Read(from_); }
            // Logging runs only after every field, including the nested reply, has been read.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(rankingType);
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
            // A non-empty session key is shown as ***, so the key itself does not appear in this
            // text. An empty or null key is shown as it is.
            b.Append(", sessionKey:\"").Append(string.IsNullOrEmpty(sessionKey) ? sessionKey : "***").Append("\"");
            b.Append(", rankingType:").Append(rankingType);
            // The reply is rendered through CupRankingRep.ToStringXml with the element name rep,
            // or as the word null when absent.
            b.Append(", rep:").Append(rep != null ? rep.ToStringXml("rep") : "null");
            return b.Append(" }").ToString();
        }

    }
}
