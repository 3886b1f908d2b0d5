/*
 * Carries a single int32 code, which is the reply body nested inside ReadMailReq. Both
 * reader/writer pairs move it as one int32, with no prefix or flag. Reuse sets it back to -1 and
 * Copy takes the source's value.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Reply to marking a mail read.
    /// </summary>
    public sealed class ReadMailRep : RushPacket
    {
        /// <summary>
        /// Stays -1 until it is read or set, and returns to -1 after Reuse.
        /// </summary>
        private int code = -1;

        public ReadMailRep() {}

        public ReadMailRep Reuse()
        {
            code = -1;
            return this;
        }

        public ReadMailRep Copy(ReadMailRep from)
        {
            // Copying from itself or from null does nothing.
            if (this == from || from == null) { return this; }
            code = from.code;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public ReadMailRep SetCode(int value) { code = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            // The whole body is this one value, so a ReadMailRep nested after ReadMailReq's flag
            // byte is exactly one int32.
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
        /// Always self-closing because cont stays empty. For example, code 0 under the name "rep"
        /// gives &lt;rep code="0"/&gt;, which is the form ReadMailReq.ToString embeds.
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
