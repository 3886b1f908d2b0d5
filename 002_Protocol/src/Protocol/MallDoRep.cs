/*
 * Holds three int32 values, a code and two amounts, and reads or writes them as twelve bytes in
 * the order code, lucci, silver. The BinaryWriter and SelriRex stream overloads produce the same
 * bytes. There is nothing nested or optional, so Read always consumes exactly twelve bytes, and no
 * overload logs. ToStringXml renders the three values as attributes of a single element.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// A mall purchase: the money and diamonds after it.
    /// </summary>
    public sealed class MallDoRep : RushPacket
    {
        /// <summary>
        /// All three start at -1, which Reuse restores.
        /// </summary>
        private int code = -1;
        private int lucci = -1;
        private int silver = -1;

        public MallDoRep() {}

        public MallDoRep Reuse()
        {
            code = -1;
            lucci = -1;
            silver = -1;
            return this;
        }

        public MallDoRep Copy(MallDoRep from)
        {
            // Copying from itself or from null leaves this instance as it is.
            if (this == from || from == null) { return this; }
            code = from.code;
            lucci = from.lucci;
            silver = from.silver;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public MallDoRep SetCode(int value) { code = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetLucci() { return lucci; }
        [Invar.InvarRule("int32", "1")]
        public MallDoRep SetLucci(int value) { lucci = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetSilver() { return silver; }
        [Invar.InvarRule("int32", "2")]
        public MallDoRep SetSilver(int value) { silver = value; return this; }

        /// <summary>
        /// Reads must follow the order Write uses. Because all three fields are int32, swapping two
        /// reads would silently exchange the values without any error.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            silver = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            dest.Write(lucci);
            dest.Write(silver);
            return this;
        }

        /// <summary>
        /// Same twelve-byte layout as the BinaryReader overload.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            silver = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(lucci);
            dest.Write(silver);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            b.Append(", lucci:").Append(lucci);
            b.Append(", silver:").Append(silver);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// With code 0, lucci 10 and silver 5, ToStringXml("r") returns &lt;r code="0" lucci="10"
        /// silver="5"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            att.Append(" lucci=\"").Append(lucci).Append("\"");
            att.Append(" silver=\"").Append(silver).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
