/*
 * Holds the reply to using a coupon: a result code and a list of LottoAwardInfo entries for the
 * rewards. The list is created once and then cleared and refilled in place by Reuse, Copy and both
 * Read overloads. On the wire the code comes first, then a 4-byte entry count, then each entry in
 * its own format. The BinaryReader/BinaryWriter and DataStreamReader/DataStreamWriter overloads
 * share this layout and do not log. ToString shows only the entry count, while ToStringXml lists
 * every entry as a nested element.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// A coupon used: the rewards it gave.
    /// </summary>
    public sealed class CouponUsingRep : RushPacket
    {
        private int code = -1;
        /// <summary>
        /// The list starts empty rather than null, so Reuse, Copy, Read and Write can use it
        /// without a null check.
        /// </summary>
        private List<LottoAwardInfo> lottoAwardInfoList = new List<LottoAwardInfo>();

        public CouponUsingRep() {}

        public CouponUsingRep Reuse()
        {
            code = -1;
            // Clear empties the list object itself, which after SetLottoAwardInfoList is the
            // caller's own list.
            lottoAwardInfoList.Clear();
            return this;
        }

        public CouponUsingRep Copy(CouponUsingRep from)
        {
            if (this == from || from == null) { return this; }
            code = from.code;
            lottoAwardInfoList.Clear();
            // AddRange adds the same LottoAwardInfo references, so both replies share the entry
            // objects.
            lottoAwardInfoList.AddRange(from.lottoAwardInfoList);
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public CouponUsingRep SetCode(int value) { code = value; return this; }
        [Invar.InvarRule("vec<Protocol.LottoAwardInfo>", "1")]
        public List<LottoAwardInfo> GetLottoAwardInfoList() { return lottoAwardInfoList; }
        /// <summary>
        /// The given list is stored as is, not copied, and later Reuse or Read calls clear and
        /// refill it.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.LottoAwardInfo>", "1")]
        public CouponUsingRep SetLottoAwardInfoList(List<LottoAwardInfo> value) { lottoAwardInfoList = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            // Clearing before the loop keeps a reused reply from appending new entries to old
            // ones.
            lottoAwardInfoList.Clear();
            // The count is read as an unsigned 4-byte value matching the signed Count that Write
            // puts out. For example, a count of 2 reads two entries in a row.
            for (uint _n = from_.ReadUInt32(), _i = 0; _i < _n; _i++)
            {
                LottoAwardInfo _v;
                // Each entry gets a new LottoAwardInfo, so previously returned entries are never
                // overwritten.
                _v = new LottoAwardInfo();
                _v.Read(from_);
                lottoAwardInfoList.Add(_v);
            }
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            // The count has to go before the entries so Read knows how many to parse.
            dest.Write(lottoAwardInfoList.Count);
            foreach (LottoAwardInfo _v in lottoAwardInfoList)
            {
                _v.Write(dest);
            }
            return this;
        }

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
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            // Only the number of entries is printed, not their content.
            b.Append(", lottoAwardInfoList:[").Append(lottoAwardInfoList.Count).Append("]");
            return b.Append(" }").ToString();
        }

        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            // An empty list adds no element, so a reply with code 0 and no entries renders as <rep
            // code="0"/>. Otherwise each entry appears as a "v" element inside lottoAwardInfoList.
            if (lottoAwardInfoList.Count > 0)
            {
                cont.Append("<lottoAwardInfoList>");
                foreach (LottoAwardInfo _v in lottoAwardInfoList) { cont.Append(_v.ToStringXml("v")); }
                cont.Append("</lottoAwardInfoList>");
            }
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
