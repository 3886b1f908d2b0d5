/*
 * Holds a request made of a user index, a session key, a friend index and an optional nested
 * SendPowerRep, and moves it to and from a stream in one fixed order. The order is int32 userIdx,
 * then a length-prefixed UTF-8 sessionKey, then int32 friendIdx, then a one-byte presence flag
 * followed by the nested rep when the flag is 1. Both Read overloads and both Write overloads
 * repeat that layout, so a change to one has to be made in the other three. Only the SelriRex
 * stream overloads also pass the packet to WriteLogToFile, after every field has been handled.
 * Copy, Reuse and the setters refill one instance in place, and ToString and ToStringXml give text
 * views of it.
 */
using System;
using System.IO;
using System.Text;
using Invar;

namespace Protocol {
    /// <summary>
    /// The second InvarRule argument on each accessor, 0 to 3, matches that field's position in the
    /// Read and Write order.
    /// </summary>
    public sealed class SendPowerReq : RushPacket {
        /// <summary>
        /// userIdx and friendIdx start at -1, the same value Reuse puts back, so a new instance and
        /// a reused one look alike.
        /// </summary>
        private int userIdx = -1;
        private string sessionKey = String.Empty;
        private int friendIdx = -1;
        /// <summary>
        /// A null rep means none is present; Write then sends only the flag byte 0 after friendIdx.
        /// </summary>
        private SendPowerRep rep;

        public SendPowerReq() {
        }

        /// <summary>
        /// Copies field by field and returns at once on a self-copy or a null source. The nested
        /// rep is copied into an existing or new SendPowerRep rather than sharing the source's
        /// reference, and it becomes null when the source has none.
        /// </summary>
        public SendPowerReq Copy(SendPowerReq from) {
            if (this == from || from == null) {
                return this;
            }

            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            friendIdx = from.friendIdx;
            if (from.rep != null) {
                if (rep == null) {
                    rep = new SendPowerRep();
                }

                rep.Copy(from.rep);
            } else {
                rep = null;
            }

            return this;
        }

        [InvarRule("int32", "2")]
        public int GetFriendIdx() {
            return friendIdx;
        }

        [InvarRule("Protocol.SendPowerRep", "3")]
        public SendPowerRep GetRep() {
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
            // Reads the 4-byte byte count written by Write, then that many bytes decoded as UTF-8.
            // For example, count 3 followed by the bytes of "abc" gives "abc", and count 0 gives
            // an empty string.
            var __tmp0 = from_.ReadInt32();
            byte[] __tmp1 = from_.ReadBytes(__tmp0);
            sessionKey = Encoding.UTF8.GetString(__tmp1);
            friendIdx = from_.ReadInt32();
            // Flag 1 means a rep follows. For any other value the current rep is left as it was,
            // so an instance read into again keeps the rep it already held.
            if (1 == from_.ReadSByte()) {
                if (rep == null) {
                    rep = new SendPowerRep();
                }

                rep.Read(from_);
            }

            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            userIdx = from_.ReadInt32();
            var __tmp0 = from_.ReadInt32();
            byte[] __tmp1 = from_.ReadBytes(__tmp0);
            sessionKey = Encoding.UTF8.GetString(__tmp1);
            friendIdx = from_.ReadInt32();
            if (1 == from_.ReadSByte()) {
                if (rep == null) {
                    rep = new SendPowerRep();
                }

                rep.Read(from_);
            }
            // The log call comes after all fields are filled, so it sees the decoded values.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Resets the scalar fields to their starting values. rep is reset through its own Reuse
        /// rather than set to null, so a later Write still sends flag 1 followed by the reset rep.
        /// </summary>
        public SendPowerReq Reuse() {
            userIdx = -1;
            sessionKey = String.Empty;
            friendIdx = -1;
            if (rep != null) {
                rep.Reuse();
            }

            return this;
        }

        [InvarRule("int32", "2")]
        public SendPowerReq SetFriendIdx(int value) {
            friendIdx = value;
            return this;
        }

        [InvarRule("Protocol.SendPowerRep", "3")]
        public SendPowerReq SetRep(SendPowerRep value) {
            rep = value;
            return this;
        }

        [InvarRule("string", "1")]
        public SendPowerReq SetSessionKey(string value) {
            sessionKey = value;
            return this;
        }

        [InvarRule("int32", "0")]
        public SendPowerReq SetUserIdx(int value) {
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
            __tmp0.Append(", friendIdx:");
            __tmp0.Append(friendIdx.ToString());
            // The nested rep is shown in its XML form even inside this brace-style text.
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
        /// Builds an element called name with the scalars as attributes, while __tmp2 collects
        /// child content. When there is no rep, __tmp2 stays empty and the element closes as
        /// "&lt;name .../&gt;" with no separate end tag.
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
            __tmp1.Append(" friendIdx=\"");
            __tmp1.Append(friendIdx.ToString());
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
            // The length prefix is the UTF-8 byte count, not the character count; for example, "é"
            // gives 2. Read relies on this count to take the right number of bytes.
            byte[] __tmp0 = Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(__tmp0.Length);
            dest.Write(__tmp0);
            dest.Write(friendIdx);
            if (rep != null) {
                // The flag is written as one signed byte so that ReadSByte on the reading side can
                // compare it with 1.
                dest.Write((sbyte)1);
                rep.Write(dest);
            } else {
                dest.Write((sbyte)0);
            }

            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest) {
            dest.Write(userIdx);
            byte[] __tmp0 = Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(__tmp0.Length);
            dest.Write(__tmp0);
            dest.Write(friendIdx);
            if (rep != null) {
                dest.Write((sbyte)1);
                rep.Write(dest);
            } else {
                dest.Write((sbyte)0);
            }
            // The packet is logged only after it has been fully written.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
    }
}
