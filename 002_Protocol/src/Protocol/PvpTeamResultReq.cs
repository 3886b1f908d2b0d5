/*
 * Holds one request and converts it to and from bytes. The layout is an int32 user index, a
 * length-prefixed UTF-8 session key, two int32 values, then an optional PvpTeamResultRep preceded
 * by a one-byte flag that is 1 when the reply is present. Reuse, Copy, Read and Write all change
 * and return this instance. Both transport pairs share the field order, but only the SelriRex
 * stream overloads report the packet to WriteLogToFile, and only after the last field is handled.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Reports a team race: the game and the money picked up in it.
    /// </summary>
    public sealed class PvpTeamResultReq : RushPacket
    {
        /// <summary>
        /// Ints start at -1 and the string starts empty; Reuse restores these starting values.
        /// </summary>
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private int gameIdx = -1;
        private int getGameLucci = -1;
        /// <summary>
        /// Null means no nested reply, and Write then sends flag 0 with no body.
        /// </summary>
        private PvpTeamResultRep rep;

        public PvpTeamResultReq() {}

        /// <summary>
        /// Scalar fields are reset, but an attached rep is kept and only reset in place, so Write
        /// still sends flag 1 for it afterwards.
        /// </summary>
        public PvpTeamResultReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            gameIdx = -1;
            getGameLucci = -1;
            if (rep != null) { rep.Reuse(); }
            return this;
        }

        public PvpTeamResultReq Copy(PvpTeamResultReq from)
        {
            // Copying from itself or from null leaves the instance unchanged.
            if (this == from || from == null) { return this; }
            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            gameIdx = from.gameIdx;
            getGameLucci = from.getGameLucci;
            // Copies the source's presence: a null source rep clears ours, otherwise ours is
            // allocated if missing and filled through PvpTeamResultRep.Copy.
            if (from.rep == null) { rep = null; }
            else { if (rep == null) { rep = new PvpTeamResultRep(); } rep.Copy(from.rep); }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx() { return userIdx; }
        [Invar.InvarRule("int32", "0")]
        public PvpTeamResultReq SetUserIdx(int value) { userIdx = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey() { return sessionKey; }
        [Invar.InvarRule("string", "1")]
        public PvpTeamResultReq SetSessionKey(string value) { sessionKey = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetGameIdx() { return gameIdx; }
        [Invar.InvarRule("int32", "2")]
        public PvpTeamResultReq SetGameIdx(int value) { gameIdx = value; return this; }
        [Invar.InvarRule("int32", "3")]
        public int GetGetGameLucci() { return getGameLucci; }
        [Invar.InvarRule("int32", "3")]
        public PvpTeamResultReq SetGetGameLucci(int value) { getGameLucci = value; return this; }
        [Invar.InvarRule("Protocol.PvpTeamResultRep", "4")]
        public PvpTeamResultRep GetRep() { return rep; }
        [Invar.InvarRule("Protocol.PvpTeamResultRep", "4")]
        public PvpTeamResultReq SetRep(PvpTeamResultRep value) { rep = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            // The int32 prefix is the UTF-8 byte count, so a three-character key using two-byte
            // characters is prefixed with 6.
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            gameIdx = from_.ReadInt32();
            getGameLucci = from_.ReadInt32();
            // Only a flag of exactly 1 reads the nested reply. Any other value keeps whatever rep
            // this object already had.
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new PvpTeamResultRep(); } rep.Read(from_); }
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(gameIdx);
            dest.Write(getGameLucci);
            // Writing the flag first lets Read decide whether to expect a PvpTeamResultRep.
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            gameIdx = from_.ReadInt32();
            getGameLucci = from_.ReadInt32();
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new PvpTeamResultRep(); } rep.Read(from_); }
            // Logged after all fields, including any nested reply, have been read.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(gameIdx);
            dest.Write(getGameLucci);
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            // Logged only after the full packet has been written.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", userIdx:").Append(userIdx);
            // Any non-empty session key is shown as ***, and an empty key is shown as empty
            // quotes.
            b.Append(", sessionKey:\"").Append(string.IsNullOrEmpty(sessionKey) ? sessionKey : "***").Append("\"");
            b.Append(", gameIdx:").Append(gameIdx);
            b.Append(", getGameLucci:").Append(getGameLucci);
            b.Append(", rep:").Append(rep != null ? rep.ToStringXml("rep") : "null");
            return b.Append(" }").ToString();
        }

    }
}
