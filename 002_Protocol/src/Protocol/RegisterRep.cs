/*
 * Holds one int32 code, which is the entire body of the reply nested in RegisterReq. Every
 * overload reads or writes just that value, and neither the reader nor the writer logs.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Reply to registering an account.
    /// </summary>
    public sealed class RegisterRep : RushPacket
    {
        /// <summary>
        /// Starts at -1, and Reuse restores that value.
        /// </summary>
        private int code = -1;

        public RegisterRep() {}

        public RegisterRep Reuse()
        {
            code = -1;
            return this;
        }

        public RegisterRep Copy(RegisterRep from)
        {
            // A self or null source leaves code as it is.
            if (this == from || from == null) { return this; }
            code = from.code;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public RegisterRep SetCode(int value) { code = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            // Nothing follows code, so the enclosing RegisterReq reads its flag and this value
            // back to back.
            code = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// cont is never filled, so a fresh instance named "rep" renders as &lt;rep code="-1"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
