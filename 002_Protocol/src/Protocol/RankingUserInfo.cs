/*
 * Describes one entry of a ranking list: twelve int32 values and one string, all serialized in
 * declaration order. name is the only variable-length part. It is written as an int32 UTF-8 byte
 * count followed by the bytes, so the size of a record depends on it. Both reader/writer pairs
 * share this order, and neither of them logs. Reuse resets every field and Copy duplicates them
 * all. ToString and ToStringXml render the values as a brace list or as attributes of one
 * self-closing element.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// One player of a ranking (KartRank): rank, name, head, VIP level, status (6: a friend),
    /// level points, PVP points and win rate, and the kart he drives.
    /// </summary>
    public sealed class RankingUserInfo : RushPacket
    {
        /// <summary>
        /// Each int field starts at -1 and name starts empty, and Reuse restores exactly these
        /// defaults. A new field has to be added to Reuse, Copy, both Read methods, both Write
        /// methods and both text forms at once, or the two ends fall out of step.
        /// </summary>
        private int key = -1;
        private int rank = -1;
        private string name = string.Empty;
        private int face = -1;
        private int vip = -1;
        private int status = -1;
        private int rushPoint = -1;
        private int pvpPoint = -1;
        private int pvpPointTotal = -1;
        private int winPercent = -1;
        private int kartItemIdx = -1;
        private int kartLevel = -1;
        private int kartStar = -1;

        public RankingUserInfo() {}

        public RankingUserInfo Reuse()
        {
            key = -1;
            rank = -1;
            name = string.Empty;
            face = -1;
            vip = -1;
            status = -1;
            rushPoint = -1;
            pvpPoint = -1;
            pvpPointTotal = -1;
            winPercent = -1;
            kartItemIdx = -1;
            kartLevel = -1;
            kartStar = -1;
            return this;
        }

        public RankingUserInfo Copy(RankingUserInfo from)
        {
            // Returns unchanged when copying from itself or from null.
            if (this == from || from == null) { return this; }
            key = from.key;
            rank = from.rank;
            // The string reference is shared, which has no side effect because .NET strings are
            // immutable.
            name = from.name;
            face = from.face;
            vip = from.vip;
            status = from.status;
            rushPoint = from.rushPoint;
            pvpPoint = from.pvpPoint;
            pvpPointTotal = from.pvpPointTotal;
            winPercent = from.winPercent;
            kartItemIdx = from.kartItemIdx;
            kartLevel = from.kartLevel;
            kartStar = from.kartStar;
            return this;
        }

        /// <summary>
        /// The second InvarRule argument numbers the fields 0 to 12 in the same order that Read and
        /// Write handle them.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetKey() { return key; }
        [Invar.InvarRule("int32", "0")]
        public RankingUserInfo SetKey(int value) { key = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetRank() { return rank; }
        [Invar.InvarRule("int32", "1")]
        public RankingUserInfo SetRank(int value) { rank = value; return this; }
        [Invar.InvarRule("string", "2")]
        public string GetName() { return name; }
        [Invar.InvarRule("string", "2")]
        public RankingUserInfo SetName(string value) { name = value; return this; }
        [Invar.InvarRule("int32", "3")]
        public int GetFace() { return face; }
        [Invar.InvarRule("int32", "3")]
        public RankingUserInfo SetFace(int value) { face = value; return this; }
        [Invar.InvarRule("int32", "4")]
        public int GetVip() { return vip; }
        [Invar.InvarRule("int32", "4")]
        public RankingUserInfo SetVip(int value) { vip = value; return this; }
        [Invar.InvarRule("int32", "5")]
        public int GetStatus() { return status; }
        [Invar.InvarRule("int32", "5")]
        public RankingUserInfo SetStatus(int value) { status = value; return this; }
        [Invar.InvarRule("int32", "6")]
        public int GetRushPoint() { return rushPoint; }
        [Invar.InvarRule("int32", "6")]
        public RankingUserInfo SetRushPoint(int value) { rushPoint = value; return this; }
        [Invar.InvarRule("int32", "7")]
        public int GetPvpPoint() { return pvpPoint; }
        [Invar.InvarRule("int32", "7")]
        public RankingUserInfo SetPvpPoint(int value) { pvpPoint = value; return this; }
        [Invar.InvarRule("int32", "8")]
        public int GetPvpPointTotal() { return pvpPointTotal; }
        [Invar.InvarRule("int32", "8")]
        public RankingUserInfo SetPvpPointTotal(int value) { pvpPointTotal = value; return this; }
        [Invar.InvarRule("int32", "9")]
        public int GetWinPercent() { return winPercent; }
        [Invar.InvarRule("int32", "9")]
        public RankingUserInfo SetWinPercent(int value) { winPercent = value; return this; }
        [Invar.InvarRule("int32", "10")]
        public int GetKartItemIdx() { return kartItemIdx; }
        [Invar.InvarRule("int32", "10")]
        public RankingUserInfo SetKartItemIdx(int value) { kartItemIdx = value; return this; }
        [Invar.InvarRule("int32", "11")]
        public int GetKartLevel() { return kartLevel; }
        [Invar.InvarRule("int32", "11")]
        public RankingUserInfo SetKartLevel(int value) { kartLevel = value; return this; }
        [Invar.InvarRule("int32", "12")]
        public int GetKartStar() { return kartStar; }
        [Invar.InvarRule("int32", "12")]
        public RankingUserInfo SetKartStar(int value) { kartStar = value; return this; }

        /// <summary>
        /// Reads exactly the sequence that Write produces. Nothing marks field boundaries, so one
        /// wrong position shifts every later field. If fewer than four bytes remain, ReadInt32
        /// throws EndOfStreamException, and the fields read before that point stay overwritten.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            key = from_.ReadInt32();
            rank = from_.ReadInt32();
            // The prefix counts bytes, not characters, so a multibyte UTF-8 name uses more bytes
            // than it has characters.
            name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            face = from_.ReadInt32();
            vip = from_.ReadInt32();
            status = from_.ReadInt32();
            rushPoint = from_.ReadInt32();
            pvpPoint = from_.ReadInt32();
            pvpPointTotal = from_.ReadInt32();
            winPercent = from_.ReadInt32();
            kartItemIdx = from_.ReadInt32();
            kartLevel = from_.ReadInt32();
            kartStar = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// With BinaryWriter a name of "ab" makes the record 54 bytes: thirteen int32 values
        /// (twelve fields plus the length prefix) at 4 bytes each, plus 2 name bytes.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(key);
            // The name write that follows needs a non-null name, because Encoding.UTF8.GetBytes
            // throws ArgumentNullException on null, and SetName accepts any value.
            dest.Write(rank);
            { byte[] _s = Encoding.UTF8.GetBytes(name); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(face);
            dest.Write(vip);
            dest.Write(status);
            dest.Write(rushPoint);
            dest.Write(pvpPoint);
            dest.Write(pvpPointTotal);
            dest.Write(winPercent);
            dest.Write(kartItemIdx);
            dest.Write(kartLevel);
            dest.Write(kartStar);
            return this;
        }

        /// <summary>
        /// Same sequence as the BinaryReader overload. Unlike the request packets, this overload
        /// logs nothing after reading.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            key = from_.ReadInt32();
            rank = from_.ReadInt32();
            name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            face = from_.ReadInt32();
            vip = from_.ReadInt32();
            status = from_.ReadInt32();
            rushPoint = from_.ReadInt32();
            pvpPoint = from_.ReadInt32();
            pvpPointTotal = from_.ReadInt32();
            winPercent = from_.ReadInt32();
            kartItemIdx = from_.ReadInt32();
            kartLevel = from_.ReadInt32();
            kartStar = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Mirrors the BinaryWriter overload field for field, so any change has to be made to both.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(key);
            dest.Write(rank);
            { byte[] _s = Encoding.UTF8.GetBytes(name); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(face);
            dest.Write(vip);
            dest.Write(status);
            dest.Write(rushPoint);
            dest.Write(pvpPoint);
            dest.Write(pvpPointTotal);
            dest.Write(winPercent);
            dest.Write(kartItemIdx);
            dest.Write(kartLevel);
            dest.Write(kartStar);
            return this;
        }

        /// <summary>
        /// Unlike sessionKey in the request packets, name prints unmasked and in quotes.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", key:").Append(key);
            b.Append(", rank:").Append(rank);
            b.Append(", name:\"").Append(name).Append("\"");
            b.Append(", face:").Append(face);
            b.Append(", vip:").Append(vip);
            b.Append(", status:").Append(status);
            b.Append(", rushPoint:").Append(rushPoint);
            b.Append(", pvpPoint:").Append(pvpPoint);
            b.Append(", pvpPointTotal:").Append(pvpPointTotal);
            b.Append(", winPercent:").Append(winPercent);
            b.Append(", kartItemIdx:").Append(kartItemIdx);
            b.Append(", kartLevel:").Append(kartLevel);
            b.Append(", kartStar:").Append(kartStar);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// cont stays empty, so this always returns one self-closing element that carries all
        /// thirteen values as attributes.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" key=\"").Append(key).Append("\"");
            att.Append(" rank=\"").Append(rank).Append("\"");
            att.Append(" name=\"").Append(name).Append("\"");
            att.Append(" face=\"").Append(face).Append("\"");
            att.Append(" vip=\"").Append(vip).Append("\"");
            att.Append(" status=\"").Append(status).Append("\"");
            att.Append(" rushPoint=\"").Append(rushPoint).Append("\"");
            att.Append(" pvpPoint=\"").Append(pvpPoint).Append("\"");
            att.Append(" pvpPointTotal=\"").Append(pvpPointTotal).Append("\"");
            att.Append(" winPercent=\"").Append(winPercent).Append("\"");
            att.Append(" kartItemIdx=\"").Append(kartItemIdx).Append("\"");
            att.Append(" kartLevel=\"").Append(kartLevel).Append("\"");
            att.Append(" kartStar=\"").Append(kartStar).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
