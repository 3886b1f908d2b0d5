/*
 * Holds a draw reply: a result code, the list of LottoAwardInfo entries drawn, and a coupon award
 * value. On the wire the list sits between code and couponAward as a four-byte count followed by
 * each entry's own 16-byte record, and both stream types use this layout. Read always rebuilds the
 * list from fresh LottoAwardInfo objects, while Copy and SetLottoAwardInfoList share existing
 * objects or lists.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// A draw: the rewards drawn and the coupon reward.
    /// </summary>
    public sealed class LottoDoRep : RushPacket
    {
        private int code = -1;
        /// <summary>
        /// Created once. Reuse, Copy and Read clear and refill this same list rather than replacing
        /// it.
        /// </summary>
        private List<LottoAwardInfo> lottoAwardInfoList = new List<LottoAwardInfo>();
        private int couponAward = -1;

        public LottoDoRep() {}

        public LottoDoRep Reuse()
        {
            code = -1;
            lottoAwardInfoList.Clear();
            couponAward = -1;
            return this;
        }

        public LottoDoRep Copy(LottoDoRep from)
        {
            if (this == from || from == null) { return this; }
            code = from.code;
            lottoAwardInfoList.Clear();
            // AddRange copies references, so both replies hold the same LottoAwardInfo objects and
            // a change to an entry shows in both.
            lottoAwardInfoList.AddRange(from.lottoAwardInfoList);
            couponAward = from.couponAward;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public LottoDoRep SetCode(int value) { code = value; return this; }
        [Invar.InvarRule("vec<Protocol.LottoAwardInfo>", "1")]
        public List<LottoAwardInfo> GetLottoAwardInfoList() { return lottoAwardInfoList; }
        /// <summary>
        /// Stores the caller's list itself, so later changes to that list show in this reply.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.LottoAwardInfo>", "1")]
        public LottoDoRep SetLottoAwardInfoList(List<LottoAwardInfo> value) { lottoAwardInfoList = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetCouponAward() { return couponAward; }
        [Invar.InvarRule("int32", "2")]
        public LottoDoRep SetCouponAward(int value) { couponAward = value; return this; }

        /// <summary>
        /// With two entries the packet is 4 (code) + 4 (count) + 2 × 16 + 4 (couponAward) = 44
        /// bytes.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            // Clearing first keeps entries from an earlier Read out of the result.
            lottoAwardInfoList.Clear();
            // The count is read as unsigned, while Write sends the same four bytes from the signed
            // Count.
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                LottoAwardInfo _v;
                _v = new LottoAwardInfo();
                _v.Read(from_);
                lottoAwardInfoList.Add(_v);
            }
            couponAward = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            // The count goes out as a four-byte int, and the entries must follow straight after
            // it.
            dest.Write(lottoAwardInfoList.Count);
            foreach (LottoAwardInfo _v in lottoAwardInfoList)
            {
                _v.Write(dest);
            }
            dest.Write(couponAward);
            return this;
        }

        /// <summary>
        /// Same layout as the BinaryReader overload, with no logging.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            lottoAwardInfoList.Clear();
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                LottoAwardInfo _v;
                _v = new LottoAwardInfo();
                _v.Read(from_);
                lottoAwardInfoList.Add(_v);
            }
            couponAward = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(lottoAwardInfoList.Count);
            foreach (LottoAwardInfo _v in lottoAwardInfoList)
            {
                _v.Write(dest);
            }
            dest.Write(couponAward);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            // Only the number of entries is shown, such as [2], not their contents.
            b.Append(", lottoAwardInfoList:[").Append(lottoAwardInfoList.Count).Append("]");
            b.Append(", couponAward:").Append(couponAward);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Entries appear as child v elements inside lottoAwardInfoList, while couponAward stays an
        /// attribute next to code. With an empty list the element self-closes, for example &lt;rep
        /// code="0" couponAward="5"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            if (lottoAwardInfoList.Count > 0)
            {
                cont.Append("<lottoAwardInfoList>");
                foreach (LottoAwardInfo _v in lottoAwardInfoList) { cont.Append(_v.ToStringXml("v")); }
                cont.Append("</lottoAwardInfoList>");
            }
            att.Append(" couponAward=\"").Append(couponAward).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
