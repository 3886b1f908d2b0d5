/*
 * Holds a request made of a user index, a session key and an optional nested SportRep, and moves
 * it to and from both BinaryReader/BinaryWriter and the SelriRex stream types. The order is int32
 * userIdx, a length-prefixed UTF-8 sessionKey, then a one-byte presence flag followed by the rep's
 * own encoding when the flag is 1. The two Read overloads and the two Write overloads repeat the
 * same layout and must change together. Copy, Reuse and the setters refill one instance in place,
 * and ToString and ToStringXml give text views of it.
 */
using System;
using System.IO;
using System.Text;
using Invar;

namespace Protocol {
    public sealed class SportReq : RushPacket {
        /// <summary>
        /// userIdx starts at -1, the value Reuse restores.
        /// </summary>
        private int userIdx = -1;
        private string sessionKey = String.Empty;
        /// <summary>
        /// A null rep means none is present; Write then sends only the flag byte 0 after
        /// sessionKey.
        /// </summary>
        private SportRep rep;

        public SportReq() {
        }

        /// <summary>
        /// The rep is copied through SportRep.Copy into an existing or new instance, and that copy
        /// shares its SportInfo objects with the source. A source without a rep sets rep to null
        /// here.
        /// </summary>
        public SportReq Copy(SportReq from) {
            if (this == from || from == null) {
                return this;
            }

            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            if (from.rep != null) {
                if (rep == null) {
                    rep = new SportRep();
                }

                rep.Copy(from.rep);
            } else {
                rep = null;
            }

            return this;
        }

        [InvarRule("Protocol.SportRep", "2")]
        public SportRep GetRep() {
            return rep;
        }

        [InvarRule("string", "1")]
        public string GetSessionKey() {
            return sessionKey;
        }

        [InvarRule("int32", "0")]
        public int GetUserIdx() {
            return userIdx;
        }

        public override RushPacket Read(BinaryReader from_) {
            userIdx = from_.ReadInt32();
            // Reads the byte count that Write put before the UTF-8 bytes; a count of 0 gives an
            // empty sessionKey.
            var __tmp0 = from_.ReadInt32();
            byte[] __tmp1 = from_.ReadBytes(__tmp0);
            sessionKey = Encoding.UTF8.GetString(__tmp1);
            // Only flag 1 reads a rep. A rep left from earlier use stays in place when the flag
            // has any other value.
            if (1 == from_.ReadSByte()) {
                if (rep == null) {
                    rep = new SportRep();
                }

                rep.Read(from_);
            }

            return this;
        }

        /// <summary>
        /// rep is emptied through SportRep.Reuse, which resets its code and clears its map, but rep
        /// itself stays non-null.
        /// </summary>
        public SportReq Reuse() {
            userIdx = -1;
            sessionKey = String.Empty;
            if (rep != null) {
                rep.Reuse();
            }

            return this;
        }

        [InvarRule("Protocol.SportRep", "2")]
        public SportReq SetRep(SportRep value) {
            rep = value;
            return this;
        }

        [InvarRule("string", "1")]
        public SportReq SetSessionKey(string value) {
            sessionKey = value;
            return this;
        }

        [InvarRule("int32", "0")]
        public SportReq SetUserIdx(int value) {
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
        /// The rep becomes the single child element when present; without it the element closes
        /// itself.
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
            // The prefix is the UTF-8 byte count; for example, "ab" writes 2 and then two bytes.
            byte[] __tmp0 = Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(__tmp0.Length);
            dest.Write(__tmp0);
            if (rep != null) {
                dest.Write((sbyte)1);
                rep.Write(dest);
            } else {
                dest.Write((sbyte)0);
            }

            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            userIdx = from_.ReadInt32();
            var __tmp0 = from_.ReadInt32();
            byte[] __tmp1 = from_.ReadBytes(__tmp0);
            sessionKey = Encoding.UTF8.GetString(__tmp1);
            // Same presence-flag rule as the BinaryReader overload above.
            if (1 == from_.ReadSByte()) {
                if (rep == null) {
                    rep = new SportRep();
                }

                rep.Read(from_);
            }

            return this;
        }

        /// <summary>
        /// Mirrors the BinaryWriter overload byte for byte, so either stream type decodes with
        /// either Read.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest) {
            dest.Write(userIdx);
            byte[] __tmp0 = Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(__tmp0.Length);
            dest.Write(__tmp0);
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
