/*
 * Consists only of an optional RegisterRep behind a one-byte presence flag. Write emits 1 and the
 * reply's code, or 0 alone, and Read mirrors this. The DataStream overloads log through
 * WriteLogToFile after the transfer, and the BinaryReader/Writer overloads do not.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Registers an account. Like LoginReq it is sent before login, so it carries no userIdx or
    /// sessionKey.
    /// </summary>
    public sealed class RegisterReq : RushPacket
    {
        private RegisterRep rep;

        public RegisterReq() {}

        public RegisterReq Reuse()
        {
            // Reuse only resets the nested reply because this class has no scalars of its own. rep
            // is not set to null, so the flag stays 1.
            if (rep != null) { rep.Reuse(); }
            return this;
        }

        public RegisterReq Copy(RegisterReq from)
        {
            if (this == from || from == null) { return this; }
            // A null source rep clears ours. Otherwise the source's code is copied into an
            // instance we own.
            if (from.rep == null) { rep = null; }
            else { if (rep == null) { rep = new RegisterRep(); } rep.Copy(from.rep); }
            return this;
        }

        [Invar.InvarRule("Protocol.RegisterRep", "0")]
        public RegisterRep GetRep() { return rep; }
        [Invar.InvarRule("Protocol.RegisterRep", "0")]
        public RegisterReq SetRep(RegisterRep value) { rep = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            // Any flag value other than 1 skips the body and keeps the current rep.
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new RegisterRep(); } rep.Read(from_); }
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            // With BinaryWriter the packet is 1 byte without rep and 5 bytes with it: the flag
            // plus the int32 code.
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new RegisterRep(); } rep.Read(from_); }
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", rep:").Append(rep != null ? rep.ToStringXml("rep") : "null");
            return b.Append(" }").ToString();
        }
    }
}
