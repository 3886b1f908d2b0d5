/*
 * Holds a request made of a user index, a session key, a sport index carried as a string, and an
 * optional nested SportDoRep, and reads or writes it through BinaryReader and BinaryWriter. The
 * order is int32 userIdx, a length-prefixed UTF-8 sessionKey, a length-prefixed UTF-8 sportIdx,
 * then a one-byte presence flag followed by the rep's own encoding when the flag is 1. Read and
 * Write must follow the same order. Copy, Reuse and the setters refill one instance in place, and
 * ToString and ToStringXml render it as text.
 */
using System;
using System.IO;
using System.Text;
using Invar;

namespace Protocol {
    public sealed class SportDoReq : RushPacket {
        private int userIdx = -1;
        private string sessionKey = String.Empty;
        /// <summary>
        /// This sportIdx is a string, unlike the int32 sportIdx in SportDoRep, and it goes on the
        /// wire with its own length prefix.
        /// </summary>
        private string sportIdx = String.Empty;
        private SportDoRep rep;

        public SportDoReq() {
        }

        /// <summary>
        /// Sharing the string fields is enough because strings are immutable. The nested rep is
        /// copied through SportDoRep.Copy into an existing or new instance, and that copy shares
        /// its LottoAwardInfo items with the source.
        /// </summary>
        public SportDoReq Copy(SportDoReq from) {
            if (this == from || from == null) {
                return this;
            }

            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            sportIdx = from.sportIdx;
            if (from.rep != null) {
                if (rep == null) {
                    rep = new SportDoRep();
                }

                rep.Copy(from.rep);
            } else {
                rep = null;
            }

            return this;
        }

        [InvarRule("Protocol.SportDoRep", "3")]
        public SportDoRep GetRep() {
            return rep;
        }

        [InvarRule("string", "1")]
        public string GetSessionKey() {
            return sessionKey;
        }

        [InvarRule("string", "2")]
        public string GetSportIdx() {
            return sportIdx;
        }

        [InvarRule("int32", "0")]
        public int GetUserIdx() {
            return userIdx;
        }

        public override RushPacket Read(BinaryReader from_) {
            userIdx = from_.ReadInt32();
            // Each string is a 4-byte byte count followed by that many UTF-8 bytes. The two
            // strings are read back to back in the order Write sends them, sessionKey first.
            var __tmp0 = from_.ReadInt32();
            byte[] __tmp1 = from_.ReadBytes(__tmp0);
            sessionKey = Encoding.UTF8.GetString(__tmp1);
            var __tmp2 = from_.ReadInt32();
            byte[] __tmp3 = from_.ReadBytes(__tmp2);
            sportIdx = Encoding.UTF8.GetString(__tmp3);
            // Flag value 1 reads the nested rep into the existing instance or a new one. Any other
            // value leaves rep as it was.
            if (1 == from_.ReadSByte()) {
                if (rep == null) {
                    rep = new SportDoRep();
                }

                rep.Read(from_);
            }

            return this;
        }

        /// <summary>
        /// rep is reset through its own Reuse rather than set to null, so a later Write still sends
        /// flag 1 followed by the reset rep.
        /// </summary>
        public SportDoReq Reuse() {
            userIdx = -1;
            sessionKey = String.Empty;
            sportIdx = String.Empty;
            if (rep != null) {
                rep.Reuse();
            }

            return this;
        }

        [InvarRule("Protocol.SportDoRep", "3")]
        public SportDoReq SetRep(SportDoRep value) {
            rep = value;
            return this;
        }

        [InvarRule("string", "1")]
        public SportDoReq SetSessionKey(string value) {
            sessionKey = value;
            return this;
        }

        [InvarRule("string", "2")]
        public SportDoReq SetSportIdx(string value) {
            sportIdx = value;
            return this;
        }

        [InvarRule("int32", "0")]
        public SportDoReq SetUserIdx(int value) {
            userIdx = value;
            return this;
        }

        public override string ToString() {
            StringBuilder __tmp0 = new StringBuilder();
            __tmp0.Append("{ ");
            __tmp0.Append(GetType().ToString());
            __tmp0.Append(", userIdx:");
            __tmp0.Append(userIdx.ToString());
            __tmp0.Append(", sessionKey:");
            __tmp0.Append("\"" + sessionKey + "\"");
            __tmp0.Append(", sportIdx:");
            __tmp0.Append("\"" + sportIdx + "\"");
            __tmp0.Append(", rep:");
            if (rep != null) {
                __tmp0.Append(rep.ToStringXml("rep"));
            } else {
                __tmp0.Append("null");
            }

            __tmp0.Append(" }");
            return __tmp0.ToString();
        }

        /// <summary>
        /// The scalars go into attributes. The rep, when present, becomes the only child element;
        /// otherwise the element closes itself.
        /// </summary>
        public string ToStringXml(string name) {
            StringBuilder __tmp0 = new StringBuilder();
            StringBuilder __tmp1 = new StringBuilder();
            StringBuilder __tmp2 = new StringBuilder();
            __tmp1.Append(" userIdx=\"");
            __tmp1.Append(userIdx.ToString());
            __tmp1.Append("\"");
            __tmp1.Append(" sessionKey=\"");
            __tmp1.Append(sessionKey);
            __tmp1.Append("\"");
            __tmp1.Append(" sportIdx=\"");
            __tmp1.Append(sportIdx);
            __tmp1.Append("\"");
            if (rep != null) {
                __tmp2.Append(rep.ToStringXml("rep"));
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
            dest.Write(userIdx);
            byte[] __tmp0 = Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(__tmp0.Length);
            dest.Write(__tmp0);
            // The prefix counts UTF-8 bytes; for example, "12" writes 2 and then two bytes, and an
            // empty sportIdx writes 0 and no bytes.
            byte[] __tmp1 = Encoding.UTF8.GetBytes(sportIdx);
            dest.Write(__tmp1.Length);
            dest.Write(__tmp1);
            // A lone flag byte of 0 marks an absent rep, and Read then leaves its own rep
            // untouched.
            if (rep != null) {
                dest.Write((sbyte)1);
                rep.Write(dest);
            } else {
                dest.Write((sbyte)0);
            }

            return this;
        }
    }
}
