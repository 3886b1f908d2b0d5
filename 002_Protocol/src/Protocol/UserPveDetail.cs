/*
 * Holds three 32-bit integers, pveIdx, clearCount and starAward, and streams them as three int32
 * values in that order. A BinaryWriter therefore emits exactly 12 bytes per record. Both Read
 * overloads must consume the fields in the same order that both Write overloads emit them. Reuse
 * sets all three back to -1. Copy overwrites them from another instance. The setters return the
 * instance so they can be chained.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// A PVE chapter's counts: clears today and star rewards taken.
    /// </summary>
    public sealed class UserPveDetail : RushPacket
    {
        /// <summary>
        /// All three start at -1; since the three fields share one type, nothing in the stream
        /// marks which value belongs to which field, only their position does.
        /// </summary>
        private int pveIdx = -1;
        private int clearCount = -1;
        private int starAward = -1;

        public UserPveDetail() {}

        /// <summary>
        /// Restores the -1 defaults and returns the same object, so it can be refilled by Read or
        /// the setters.
        /// </summary>
        public UserPveDetail Reuse()
        {
            pveIdx = -1;
            clearCount = -1;
            starAward = -1;
            return this;
        }

        /// <summary>
        /// A null source or the instance itself leaves every field as it was.
        /// </summary>
        public UserPveDetail Copy(UserPveDetail from)
        {
            if (this == from || from == null) { return this; }
            pveIdx = from.pveIdx;
            clearCount = from.clearCount;
            starAward = from.starAward;
            return this;
        }

        /// <summary>
        /// The attribute positions 0, 1 and 2 are the order pveIdx, clearCount, starAward used by
        /// every Read and Write below.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetPveIdx() { return pveIdx; }
        [Invar.InvarRule("int32", "0")]
        public UserPveDetail SetPveIdx(int value) { pveIdx = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetClearCount() { return clearCount; }
        [Invar.InvarRule("int32", "1")]
        public UserPveDetail SetClearCount(int value) { clearCount = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetStarAward() { return starAward; }
        [Invar.InvarRule("int32", "2")]
        public UserPveDetail SetStarAward(int value) { starAward = value; return this; }

        /// <summary>
        /// Swapping any two of these reads would not fail; it would silently put, say, the
        /// starAward value into clearCount, because all three are int32 and nothing checks them.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            pveIdx = from_.ReadInt32();
            clearCount = from_.ReadInt32();
            starAward = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(pveIdx);
            dest.Write(clearCount);
            dest.Write(starAward);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            pveIdx = from_.ReadInt32();
            clearCount = from_.ReadInt32();
            starAward = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Same order as the BinaryWriter overload: pveIdx, clearCount, starAward.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(pveIdx);
            dest.Write(clearCount);
            dest.Write(starAward);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", pveIdx:").Append(pveIdx);
            b.Append(", clearCount:").Append(clearCount);
            b.Append(", starAward:").Append(starAward);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Always self-closing, since cont gets no content: name "d" with 2, 5 and 1 gives &lt;d
        /// pveIdx="2" clearCount="5" starAward="1"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" pveIdx=\"").Append(pveIdx).Append("\"");
            att.Append(" clearCount=\"").Append(clearCount).Append("\"");
            att.Append(" starAward=\"").Append(starAward).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
