/*
 * Holds the reply to buying oil: a result code and the silver and oil amounts after the purchase,
 * each -1 until set or read. The Read and Write overloads for BinaryReader/BinaryWriter and
 * DataStreamReader/DataStreamWriter all move the three values as 4-byte integers in the order
 * code, silver, oil, for 12 bytes per reply, and none of them log. Reuse and Copy let one instance
 * be refilled instead of allocated again. ToString and ToStringXml give debug text, the XML form
 * putting every field in an attribute.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Oil bought: the diamonds and oil after it.
    /// </summary>
    public sealed class BuyOilMoneyRep : RushPacket
    {
        private int code = -1;
        private int silver = -1;
        private int oil = -1;

        public BuyOilMoneyRep() {}

        public BuyOilMoneyRep Reuse()
        {
            // Reuse restores the -1 starting values so leftover amounts from an earlier reply are
            // not mistaken for new ones.
            code = -1;
            silver = -1;
            oil = -1;
            return this;
        }

        public BuyOilMoneyRep Copy(BuyOilMoneyRep from)
        {
            // Copying from itself or from null returns the reply unchanged.
            if (this == from || from == null) { return this; }
            code = from.code;
            silver = from.silver;
            oil = from.oil;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public BuyOilMoneyRep SetCode(int value) { code = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetSilver() { return silver; }
        [Invar.InvarRule("int32", "1")]
        public BuyOilMoneyRep SetSilver(int value) { silver = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetOil() { return oil; }
        [Invar.InvarRule("int32", "2")]
        public BuyOilMoneyRep SetOil(int value) { oil = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            // The read order must mirror Write, because the three integers have no tags and a swap
            // would silently exchange silver and oil.
            code = from_.ReadInt32();
            silver = from_.ReadInt32();
            oil = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            dest.Write(silver);
            dest.Write(oil);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            silver = from_.ReadInt32();
            oil = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// This uses the same 12-byte layout as the BinaryWriter overload.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(silver);
            dest.Write(oil);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            b.Append(", silver:").Append(silver);
            b.Append(", oil:").Append(oil);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// cont is never filled here, so the output is always one self-closing element. For
        /// example, name "rep" with code 0, silver 20 and oil 5 gives &lt;rep code="0" silver="20"
        /// oil="5"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            att.Append(" silver=\"").Append(silver).Append("\"");
            att.Append(" oil=\"").Append(oil).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
