/*
 * Holds a login reply: a result code, session key, player index, server time, time zone and
 * platform uid. Read and Write move the six fields in one fixed order, with ints as four bytes and
 * strings as a four-byte UTF-8 byte count followed by the bytes; both stream types use that same
 * order. Reuse restores the -1 and empty defaults in place, and Copy takes another reply's values.
 * LoginReq embeds this type as its optional rep and reads and writes it through these methods.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Game login reply: code (LoginResponse.LoginResponse_ErrorCode), the session key and the
    /// player's index, the server's time and time zone, the platform id.
    /// </summary>
    public sealed class LoginRep : RushPacket
    {
        /// <summary>
        /// All int fields start at -1 and both strings at empty, the values Reuse puts back.
        /// </summary>
        private int code = -1;
        private string sessionKey = string.Empty;
        private int userIdx = -1;
        private int serverTime = -1;
        private int timeZone = -1;
        private string platformUid = string.Empty;

        public LoginRep() {}

        public LoginRep Reuse()
        {
            code = -1;
            sessionKey = string.Empty;
            userIdx = -1;
            serverTime = -1;
            timeZone = -1;
            platformUid = string.Empty;
            return this;
        }

        public LoginRep Copy(LoginRep from)
        {
            // Copying from itself or from null leaves this reply unchanged. Strings are assigned
            // by reference, which is enough because .NET strings cannot be modified.
            if (this == from || from == null) { return this; }
            code = from.code;
            sessionKey = from.sessionKey;
            userIdx = from.userIdx;
            serverTime = from.serverTime;
            timeZone = from.timeZone;
            platformUid = from.platformUid;
            return this;
        }

        /// <summary>
        /// InvarRule indices 0 to 5 follow the same order as Read and Write.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public LoginRep SetCode(int value) { code = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey() { return sessionKey; }
        [Invar.InvarRule("string", "1")]
        public LoginRep SetSessionKey(string value) { sessionKey = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetUserIdx() { return userIdx; }
        [Invar.InvarRule("int32", "2")]
        public LoginRep SetUserIdx(int value) { userIdx = value; return this; }
        [Invar.InvarRule("int32", "3")]
        public int GetServerTime() { return serverTime; }
        [Invar.InvarRule("int32", "3")]
        public LoginRep SetServerTime(int value) { serverTime = value; return this; }
        [Invar.InvarRule("int32", "4")]
        public int GetTimeZone() { return timeZone; }
        [Invar.InvarRule("int32", "4")]
        public LoginRep SetTimeZone(int value) { timeZone = value; return this; }
        [Invar.InvarRule("string", "5")]
        public string GetPlatformUid() { return platformUid; }
        [Invar.InvarRule("string", "5")]
        public LoginRep SetPlatformUid(string value) { platformUid = value; return this; }

        /// <summary>
        /// Reads code, sessionKey, userIdx, serverTime, timeZone and platformUid in that order.
        /// With both strings empty the record is 24 bytes: six four-byte values, two of them zero
        /// lengths.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            // The length is read first and passed to ReadBytes, so the string's bytes are consumed
            // before userIdx is read.
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            userIdx = from_.ReadInt32();
            serverTime = from_.ReadInt32();
            timeZone = from_.ReadInt32();
            platformUid = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            return this;
        }

        /// <summary>
        /// Must write the fields in exactly the order Read expects. Moving a line shifts every
        /// later field for the reading side.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(userIdx);
            dest.Write(serverTime);
            dest.Write(timeZone);
            { byte[] _s = Encoding.UTF8.GetBytes(platformUid); dest.Write(_s.Length); dest.Write(_s); }
            return this;
        }

        /// <summary>
        /// Mirrors the BinaryReader overload field for field and calls no logger.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            userIdx = from_.ReadInt32();
            serverTime = from_.ReadInt32();
            timeZone = from_.ReadInt32();
            platformUid = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(userIdx);
            dest.Write(serverTime);
            dest.Write(timeZone);
            { byte[] _s = Encoding.UTF8.GetBytes(platformUid); dest.Write(_s.Length); dest.Write(_s); }
            return this;
        }

        /// <summary>
        /// Shows every field except the session key, which appears as *** whenever it is non-empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            b.Append(", sessionKey:\"").Append(string.IsNullOrEmpty(sessionKey) ? sessionKey : "***").Append("\"");
            b.Append(", userIdx:").Append(userIdx);
            b.Append(", serverTime:").Append(serverTime);
            b.Append(", timeZone:").Append(timeZone);
            b.Append(", platformUid:\"").Append(platformUid).Append("\"");
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Writes all six fields as attributes with their stored values. cont stays empty, so the
        /// element always self-closes; LoginReq.ToString embeds this output under the name rep.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            att.Append(" sessionKey=\"").Append(sessionKey).Append("\"");
            att.Append(" userIdx=\"").Append(userIdx).Append("\"");
            att.Append(" serverTime=\"").Append(serverTime).Append("\"");
            att.Append(" timeZone=\"").Append(timeZone).Append("\"");
            att.Append(" platformUid=\"").Append(platformUid).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
