/*
 * Holds a pair of 32-bit integers, code and lucci, and moves them through a stream in a fixed
 * order: code first, then lucci. The BinaryReader/BinaryWriter overloads and the SelriRex stream
 * overloads use the same order, so a matching Read restores what a Write produced. Reuse and Copy
 * refill an existing instance, and every setter returns the instance so calls can be chained.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// An item sold: the money after it.
    /// </summary>
    public sealed class SaleItemRep : RushPacket
    {
        /// <summary>
        /// Both fields start at -1, and Reuse sets them back to -1, so -1 is the value of a field
        /// that was never read or set.
        /// </summary>
        private int code = -1;
        private int lucci = -1;

        public SaleItemRep() {}

        /// <summary>
        /// Resets both fields to -1 and returns this same instance, so a pooled object looks like a
        /// fresh one.
        /// </summary>
        public SaleItemRep Reuse()
        {
            code = -1;
            lucci = -1;
            return this;
        }

        /// <summary>
        /// Copying from itself or from null changes nothing; otherwise both ints are taken over.
        /// </summary>
        public SaleItemRep Copy(SaleItemRep from)
        {
            if (this == from || from == null) { return this; }
            code = from.code;
            lucci = from.lucci;
            return this;
        }

        /// <summary>
        /// The second attribute argument is the field's place in the Read/Write order: code is 0
        /// and lucci is 1.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public SaleItemRep SetCode(int value) { code = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetLucci() { return lucci; }
        [Invar.InvarRule("int32", "1")]
        public SaleItemRep SetLucci(int value) { lucci = value; return this; }

        /// <summary>
        /// With BinaryReader this consumes two 4-byte little-endian ints, and a stream that ends
        /// early throws EndOfStreamException.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            dest.Write(lucci);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            lucci = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(lucci);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            b.Append(", lucci:").Append(lucci);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Nothing is ever added to cont here, so the result is always self-closing: name "item",
        /// code 3 and lucci 50 give &lt;item code="3" lucci="50"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            att.Append(" lucci=\"").Append(lucci).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
