/*
 * Holds the reply to a cup ranking request: a result code, the list of ranked users, the award for
 * the player's own place, the remaining time and the player's own rank as text. Unlike the request
 * packets, the award object is always present and always serialized, with no presence flag. The
 * wire order is code, a 4-byte user count followed by the entries, the award, an 8-byte leftTime
 * and a length-prefixed UTF-8 myRank. The BinaryReader/BinaryWriter and
 * DataStreamReader/DataStreamWriter overloads share this layout and do not log. Reuse, Copy and
 * Read refill the existing list and award objects in place instead of replacing them.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// A ranking: its rows, the reward of the own place, the time left and the own place.
    /// </summary>
    public sealed class CupRankingRep : RushPacket
    {
        private int code = -1;
        private List<RankingUserInfo> rankingUserInfoList = new List<RankingUserInfo>();
        /// <summary>
        /// The award is created with the packet and is reset, copied into and read into in place
        /// rather than swapped out.
        /// </summary>
        private RankingAwardInfo rankingAwardInfo = new RankingAwardInfo();
        /// <summary>
        /// leftTime is a 64-bit value and takes 8 bytes on the wire, while the other numbers here
        /// take 4.
        /// </summary>
        private long leftTime = -1L;
        private string myRank = string.Empty;

        public CupRankingRep() {}

        public CupRankingRep Reuse()
        {
            code = -1;
            rankingUserInfoList.Clear();
            // The award is reset in place, so any reference a caller holds to it sees the reset
            // values.
            rankingAwardInfo.Reuse();
            leftTime = -1L;
            myRank = string.Empty;
            return this;
        }

        public CupRankingRep Copy(CupRankingRep from)
        {
            if (this == from || from == null) { return this; }
            code = from.code;
            rankingUserInfoList.Clear();
            // AddRange copies references only, so both replies share the same RankingUserInfo
            // objects.
            rankingUserInfoList.AddRange(from.rankingUserInfoList);
            // The award is copied into this packet's own instance rather than shared with the
            // source.
            rankingAwardInfo.Copy(from.rankingAwardInfo);
            leftTime = from.leftTime;
            myRank = from.myRank;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public CupRankingRep SetCode(int value) { code = value; return this; }
        [Invar.InvarRule("vec<Protocol.RankingUserInfo>", "1")]
        public List<RankingUserInfo> GetRankingUserInfoList() { return rankingUserInfoList; }
        /// <summary>
        /// The given list is stored as is, and later Reuse or Read calls clear and refill it.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.RankingUserInfo>", "1")]
        public CupRankingRep SetRankingUserInfoList(List<RankingUserInfo> value) { rankingUserInfoList = value; return this; }
        [Invar.InvarRule("Protocol.RankingAwardInfo", "2")]
        public RankingAwardInfo GetRankingAwardInfo() { return rankingAwardInfo; }
        /// <summary>
        /// Read, Write, Copy and ToString all work on whichever award instance is set here.
        /// </summary>
        [Invar.InvarRule("Protocol.RankingAwardInfo", "2")]
        public CupRankingRep SetRankingAwardInfo(RankingAwardInfo value) { rankingAwardInfo = value; return this; }
        [Invar.InvarRule("int64", "3")]
        public long GetLeftTime() { return leftTime; }
        [Invar.InvarRule("int64", "3")]
        public CupRankingRep SetLeftTime(long value) { leftTime = value; return this; }
        [Invar.InvarRule("string", "4")]
        public string GetMyRank() { return myRank; }
        [Invar.InvarRule("string", "4")]
        public CupRankingRep SetMyRank(string value) { myRank = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            // Clearing first makes a reused reply hold only the newly read rows.
            rankingUserInfoList.Clear();
            // The count is read unsigned and matches the signed Count that Write puts out. For
            // example, a count of 10 reads ten RankingUserInfo entries in a row.
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                RankingUserInfo _v;
                _v = new RankingUserInfo();
                _v.Read(from_);
                rankingUserInfoList.Add(_v);
            }
            // The award follows the list directly without any flag, then come the 8-byte time and
            // the rank string. A reply with no rows is therefore the code, a zero count, the award
            // bytes, 8 bytes of time, and then the string's length and bytes.
            rankingAwardInfo.Read(from_);
            leftTime = from_.ReadInt64();
            myRank = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            // The count precedes the rows so Read knows how many entries to parse.
            dest.Write(rankingUserInfoList.Count);
            foreach (RankingUserInfo _v in rankingUserInfoList)
            {
                _v.Write(dest);
            }
            // The award is always written, even when it holds only reset values.
            rankingAwardInfo.Write(dest);
            dest.Write(leftTime);
            { byte[] _s = Encoding.UTF8.GetBytes(myRank); dest.Write(_s.Length); dest.Write(_s); }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            rankingUserInfoList.Clear();
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                RankingUserInfo _v;
                _v = new RankingUserInfo();
                _v.Read(from_);
                rankingUserInfoList.Add(_v);
            }
            // The same order applies as in the BinaryReader overload: rows, award, time, then
            // rank.
            rankingAwardInfo.Read(from_);
            leftTime = from_.ReadInt64();
            myRank = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(rankingUserInfoList.Count);
            foreach (RankingUserInfo _v in rankingUserInfoList)
            {
                _v.Write(dest);
            }
            rankingAwardInfo.Write(dest);
            dest.Write(leftTime);
            { byte[] _s = Encoding.UTF8.GetBytes(myRank); dest.Write(_s.Length); dest.Write(_s); }
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            // Only the number of rows is printed, not the rows themselves.
            b.Append(", rankingUserInfoList:[").Append(rankingUserInfoList.Count).Append("]");
            // The award is embedded in its XML form.
            b.Append(", rankingAwardInfo:").Append(rankingAwardInfo.ToStringXml("rankingAwardInfo"));
            b.Append(", leftTime:").Append(leftTime);
            b.Append(", myRank:\"").Append(myRank).Append("\"");
            return b.Append(" }").ToString();
        }

        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            // When there are no rows, the list element is left out entirely, and each row
            // otherwise appears as a "v" element.
            if (rankingUserInfoList.Count > 0)
            {
                cont.Append("<rankingUserInfoList>");
                foreach (RankingUserInfo _v in rankingUserInfoList) { cont.Append(_v.ToStringXml("v")); }
                cont.Append("</rankingUserInfoList>");
            }
            // The award's XML always goes into the content, after the list.
            cont.Append(rankingAwardInfo.ToStringXml("rankingAwardInfo"));
            // These attributes are added to att after the content is built, but att is written
            // into the opening tag, so code, leftTime and myRank all appear together there.
            att.Append(" leftTime=\"").Append(leftTime).Append("\"");
            att.Append(" myRank=\"").Append(myRank).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
