/*
 * Pairs an int32 code with a nested RankingUserInfo that is always present. The nested data
 * follows the code directly with no presence flag, so the reader and writer must both expect it.
 * The nested object is allocated once at construction, and Reuse, Copy and Read fill it in place
 * rather than replacing it.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// A player's ranking row.
    /// </summary>
    public sealed class RankRep : RushPacket
    {
        private int code = -1;
        /// <summary>
        /// Reuse, Copy, Read, Write, ToString and ToStringXml all call into this object, so it must
        /// stay non-null.
        /// </summary>
        private RankingUserInfo rankingUserInfo = new RankingUserInfo();

        public RankRep() {}

        public RankRep Reuse()
        {
            code = -1;
            rankingUserInfo.Reuse();
            return this;
        }

        /// <summary>
        /// Copying from itself or from null leaves the instance unchanged. Otherwise the code is
        /// copied and the existing nested object is asked to copy from the source's.
        /// </summary>
        public RankRep Copy(RankRep from)
        {
            if (this == from || from == null) { return this; }
            code = from.code;
            rankingUserInfo.Copy(from.rankingUserInfo);
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public RankRep SetCode(int value) { code = value; return this; }
        [Invar.InvarRule("Protocol.RankingUserInfo", "1")]
        public RankingUserInfo GetRankingUserInfo() { return rankingUserInfo; }
        [Invar.InvarRule("Protocol.RankingUserInfo", "1")]
        public RankRep SetRankingUserInfo(RankingUserInfo value) { rankingUserInfo = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            // No flag precedes the nested data, unlike the optional reply in the request packets,
            // so the bytes after the code always belong to RankingUserInfo.
            rankingUserInfo.Read(from_);
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            rankingUserInfo.Write(dest);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            // Same layout as the BinaryReader overload; this overload does no logging.
            rankingUserInfo.Read(from_);
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            rankingUserInfo.Write(dest);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            b.Append(", rankingUserInfo:").Append(rankingUserInfo.ToStringXml("rankingUserInfo"));
            return b.Append(" }").ToString();
        }

        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            // The nested XML is always appended as content, so the outer element gets separate
            // opening and closing tags whenever RankingUserInfo produces any text.
            cont.Append(rankingUserInfo.ToStringXml("rankingUserInfo"));
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
