/*
 * Holds a result code and a map from int keys to SportInfo entries, and reads or writes it through
 * both BinaryReader/BinaryWriter and the SelriRex stream types. The order is int32 code, a 4-byte
 * entry count, then for each entry an int32 key followed at once by that SportInfo's own fields.
 * Read clears the map first and fills it with new SportInfo objects. Write walks the map in the
 * dictionary's enumeration order. SportReq nests one of these behind a presence flag.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Invar;

namespace Protocol {
    public sealed class SportRep : RushPacket {
        private int code = -1;
        /// <summary>
        /// The dictionary is created up front so that Clear, Count and enumeration work without a
        /// null check. SetSportDic swaps in the caller's dictionary object itself.
        /// </summary>
        private Dictionary<int, SportInfo> sportDic = new Dictionary<int, SportInfo>();

        public SportRep() {
        }

        public SportRep Copy(SportRep from) {
            if (this == from || from == null) {
                return this;
            }

            code = from.code;
            // Keys and SportInfo references are copied, not the entries themselves, so after Copy
            // both maps point at the same SportInfo objects.
            sportDic.Clear();
            foreach (KeyValuePair<int, SportInfo> __tmp0 in from.sportDic) {
                sportDic.Add(__tmp0.Key, __tmp0.Value);
            }

            return this;
        }

        [InvarRule("int32", "0")]
        public int GetCode() {
            return code;
        }

        [InvarRule("map<int32,Protocol.SportInfo>", "1")]
        public Dictionary<int, SportInfo> GetSportDic() {
            return sportDic;
        }

        public override RushPacket Read(BinaryReader from_) {
            code = from_.ReadInt32();
            sportDic.Clear();
            // The count is read as unsigned though Write sends Count as an int; both take 4 bytes.
            // For example, count 2 with keys 5 and 7 yields two entries.
            uint __tmp0 = from_.ReadUInt32();
            for (uint i_ = 0; i_ < __tmp0; ++i_) {
                int __tmp1 = from_.ReadInt32();
                SportInfo __tmp2 = new SportInfo();
                __tmp2.Read(from_);
                // A repeated key in the stream does not throw; the later entry replaces the
                // earlier one. The map can therefore end up smaller than the count: keys 5, 5
                // leave one entry holding the second SportInfo.
                if (!sportDic.ContainsKey(__tmp1)) {
                    sportDic.Add(__tmp1, __tmp2);
                } else {
                    sportDic[__tmp1] = __tmp2;
                }
            }

            return this;
        }

        public SportRep Reuse() {
            code = -1;
            sportDic.Clear();
            return this;
        }

        [InvarRule("int32", "0")]
        public SportRep SetCode(int value) {
            code = value;
            return this;
        }

        [InvarRule("map<int32,Protocol.SportInfo>", "1")]
        public SportRep SetSportDic(Dictionary<int, SportInfo> value) {
            sportDic = value;
            return this;
        }

        public override string ToString() {
            StringBuilder __tmp0 = new StringBuilder();
            __tmp0.Append("{ ");
            __tmp0.Append(GetType().ToString());
            __tmp0.Append(", code:");
            __tmp0.Append(code.ToString());
            __tmp0.Append(", sportDic:");
            __tmp0.Append("[" + sportDic.Count + "]");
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
            // An empty map adds no child content, so the element closes itself. Otherwise each
            // entry renders its key as the value attribute of k1, followed by the SportInfo
            // rendered as v1.
            if (sportDic.Count > 0) {
                __tmp2.Append("<sportDic>");
                foreach (KeyValuePair<int, SportInfo> __tmp3 in sportDic) {
                    int __tmp4 = __tmp3.Key;
                    __tmp2.Append("<k1 value=\"");
                    __tmp2.Append(__tmp4.ToString());
                    __tmp2.Append("\">");
                    SportInfo __tmp5 = __tmp3.Value;
                    __tmp2.Append(__tmp5.ToStringXml("v1"));
                }

                __tmp2.Append("</sportDic>");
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
            dest.Write(sportDic.Count);
            // Each key is written just before its SportInfo so that Read can pair them in a single
            // pass.
            foreach (KeyValuePair<int, SportInfo> i_ in sportDic) {
                int __tmp0 = i_.Key;
                dest.Write(__tmp0);
                i_.Value.Write(dest);
            }

            return this;
        }

        /// <summary>
        /// Same layout and duplicate-key handling as the BinaryReader overload; the two must stay
        /// in step.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            code = from_.ReadInt32();
            sportDic.Clear();
            uint __tmp0 = from_.ReadUInt32();
            for (uint i_ = 0; i_ < __tmp0; ++i_) {
                int __tmp1 = from_.ReadInt32();
                SportInfo __tmp2 = new SportInfo();
                __tmp2.Read(from_);
                if (!sportDic.ContainsKey(__tmp1)) {
                    sportDic.Add(__tmp1, __tmp2);
                } else {
                    sportDic[__tmp1] = __tmp2;
                }
            }

            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest) {
            dest.Write(code);
            dest.Write(sportDic.Count);
            foreach (KeyValuePair<int, SportInfo> i_ in sportDic) {
                int __tmp0 = i_.Key;
                dest.Write(__tmp0);
                i_.Value.Write(dest);
            }

            return this;
        }
    }
}
