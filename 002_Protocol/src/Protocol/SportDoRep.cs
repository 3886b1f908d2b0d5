/*
 * Holds a reply made of a code, a sport index, a boolean result and a list of LottoAwardInfo
 * items, and reads or writes it through BinaryReader and BinaryWriter. The order is int32 code,
 * int32 sportIdx, a one-byte bool, a 4-byte item count, then each item in list order. Read and
 * Write must keep that order in step. SportDoReq nests an instance of this class behind its
 * presence flag. Copy, Reuse and the setters refill one instance in place.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Invar;

namespace Protocol {
    public sealed class SportDoRep : RushPacket {
        /// <summary>
        /// code and sportIdx start at -1, the values Reuse restores.
        /// </summary>
        private int code = -1;
        private int sportIdx = -1;
        private bool res;
        /// <summary>
        /// The list is created up front so that Read, Copy, Reuse and the XML builder can call
        /// Clear, Count and AddRange without a null check. SetSportAwardInfo replaces this list
        /// object with the caller's own.
        /// </summary>
        private List<LottoAwardInfo> sportAwardInfo = new List<LottoAwardInfo>();

        public SportDoRep() {
        }

        public SportDoRep Copy(SportDoRep from) {
            if (this == from || from == null) {
                return this;
            }

            code = from.code;
            sportIdx = from.sportIdx;
            res = from.res;
            // Clear followed by AddRange copies the list but not the items, so both packets then
            // hold the same LottoAwardInfo objects and a change to one item shows through both.
            sportAwardInfo.Clear();
            sportAwardInfo.AddRange(from.sportAwardInfo);
            return this;
        }

        [InvarRule("int32", "0")]
        public int GetCode() {
            return code;
        }

        [InvarRule("bool", "2")]
        public bool GetRes() {
            return res;
        }

        [InvarRule("vec<Protocol.LottoAwardInfo>", "3")]
        public List<LottoAwardInfo> GetSportAwardInfo() {
            return sportAwardInfo;
        }

        [InvarRule("int32", "1")]
        public int GetSportIdx() {
            return sportIdx;
        }

        public override RushPacket Read(BinaryReader from_) {
            code = from_.ReadInt32();
            sportIdx = from_.ReadInt32();
            // ReadBoolean takes the single byte that Write(bool) produced.
            res = from_.ReadBoolean();
            sportAwardInfo.Clear();
            // The count is read as unsigned while Write sends Count as a signed int; both take 4
            // bytes. A count of 2 reads two items, and a count of 0 leaves the list empty after
            // the Clear above.
            uint __tmp0 = from_.ReadUInt32();
            for (uint i_ = 0; i_ < __tmp0; ++i_) {
                // Each item read gets a new LottoAwardInfo, so objects from earlier reads are
                // never filled again.
                LottoAwardInfo __tmp1 = new LottoAwardInfo();
                __tmp1.Read(from_);
                sportAwardInfo.Add(__tmp1);
            }

            return this;
        }

        public SportDoRep Reuse() {
            code = -1;
            sportIdx = -1;
            res = false;
            sportAwardInfo.Clear();
            return this;
        }

        [InvarRule("int32", "0")]
        public SportDoRep SetCode(int value) {
            code = value;
            return this;
        }

        [InvarRule("bool", "2")]
        public SportDoRep SetRes(bool value) {
            res = value;
            return this;
        }

        [InvarRule("vec<Protocol.LottoAwardInfo>", "3")]
        public SportDoRep SetSportAwardInfo(List<LottoAwardInfo> value) {
            sportAwardInfo = value;
            return this;
        }

        [InvarRule("int32", "1")]
        public SportDoRep SetSportIdx(int value) {
            sportIdx = value;
            return this;
        }

        public override string ToString() {
            StringBuilder __tmp0 = new StringBuilder();
            __tmp0.Append("{ ");
            __tmp0.Append(GetType().ToString());
            __tmp0.Append(", code:");
            __tmp0.Append(code.ToString());
            __tmp0.Append(", sportIdx:");
            __tmp0.Append(sportIdx.ToString());
            __tmp0.Append(", res:");
            __tmp0.Append(res.ToString());
            __tmp0.Append(", sportAwardInfo:");
            __tmp0.Append("(" + sportAwardInfo.Count + ")");
            __tmp0.Append(" }");
            return __tmp0.ToString();
        }

        public string ToStringXml(string name) {
            StringBuilder __tmp0 = new StringBuilder();
            StringBuilder __tmp1 = new StringBuilder();
            StringBuilder __tmp2 = new StringBuilder();
            __tmp1.Append(" code=\"");
            __tmp1.Append(code.ToString());
            __tmp1.Append("\"");
            __tmp1.Append(" sportIdx=\"");
            __tmp1.Append(sportIdx.ToString());
            __tmp1.Append("\"");
            __tmp1.Append(" res=\"");
            __tmp1.Append(res.ToString());
            __tmp1.Append("\"");
            // An empty list adds no child, so __tmp2 stays empty and the element below closes
            // itself. Otherwise each item is rendered as an element named n1 inside a
            // sportAwardInfo wrapper.
            if (sportAwardInfo.Count > 0) {
                __tmp2.Append("<sportAwardInfo>");
                foreach (LottoAwardInfo __tmp3 in sportAwardInfo) {
                    __tmp2.Append(__tmp3.ToStringXml("n1"));
                }

                __tmp2.Append("</sportAwardInfo>");
            }

            __tmp0.Append("<");
            __tmp0.Append(name);
            __tmp0.Append(__tmp1);
            if (0 == __tmp2.Length) {
                __tmp0.Append("/>");
            } else {
                __tmp0.Append(">");
                __tmp0.Append(__tmp2);
                __tmp0.Append("</");
                __tmp0.Append(name);
                __tmp0.Append(">");
            }

            return __tmp0.ToString();
        }

        public override RushPacket Write(BinaryWriter dest) {
            dest.Write(code);
            dest.Write(sportIdx);
            dest.Write(res);
            // The count is written before the items so that Read knows how many to take.
            dest.Write(sportAwardInfo.Count);
            foreach (LottoAwardInfo i_ in sportAwardInfo) {
                i_.Write(dest);
            }

            return this;
        }
    }
}
