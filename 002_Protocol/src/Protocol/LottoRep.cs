/*
 * Holds six int32 counters for a lotto reply and moves them between objects, binary streams and
 * text. Every field starts at -1, and Reuse puts it back there, so -1 marks a value not yet read
 * or set. Read and Write, for both BinaryReader/BinaryWriter and
 * DataStreamReader/DataStreamWriter, use one fixed field order. The setters return this, so calls
 * can be chained before a Write.
 */
namespace Protocol
{
    using System.IO;
    using System.Text;

    public sealed class LottoRep : RushPacket
    {
        /// <summary>
        /// Each field defaults to -1, the same value Reuse restores.
        /// </summary>
        private int code = -1;
        private int colorLottoCountLeft = -1;
        private int goldLottoCountLeft = -1;
        private int colorLottoTimeLeft = -1;
        private int goldLottoTimeLeft = -1;
        private int purpleLottoCount = -1;
        public LottoRep()
        {
        }

        /// <summary>
        /// Copies all six fields from another instance; a null source or the instance itself
        /// changes nothing. It returns this, so new LottoRep().Copy(x) yields an independent copy
        /// of x's values.
        /// </summary>
        public LottoRep Copy(LottoRep from)
        {
            if ((this != from) && (from != null))
            {
                this.code = from.code;
                this.colorLottoCountLeft = from.colorLottoCountLeft;
                this.goldLottoCountLeft = from.goldLottoCountLeft;
                this.colorLottoTimeLeft = from.colorLottoTimeLeft;
                this.goldLottoTimeLeft = from.goldLottoTimeLeft;
                this.purpleLottoCount = from.purpleLottoCount;
            }
            return this;
        }

        /// <summary>
        /// The second attribute argument equals the field's position in the Read/Write order: code
        /// 0, the color and gold counts 1 and 2, the color and gold times 3 and 4, purpleLottoCount
        /// 5. Getters and setters are listed alphabetically, not in that order.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetCode()
        {
            return this.code;
        }

        [Invar.InvarRule("int32", "1")]
        public int GetColorLottoCountLeft()
        {
            return this.colorLottoCountLeft;
        }

        [Invar.InvarRule("int32", "3")]
        public int GetColorLottoTimeLeft()
        {
            return this.colorLottoTimeLeft;
        }

        [Invar.InvarRule("int32", "2")]
        public int GetGoldLottoCountLeft()
        {
            return this.goldLottoCountLeft;
        }

        [Invar.InvarRule("int32", "4")]
        public int GetGoldLottoTimeLeft()
        {
            return this.goldLottoTimeLeft;
        }

        [Invar.InvarRule("int32", "5")]
        public int GetPurpleLottoCount()
        {
            return this.purpleLottoCount;
        }

        /// <summary>
        /// Reads six consecutive int32 values, 24 bytes, in exactly the order Write(BinaryWriter)
        /// emits them; any mismatch shifts every later field. BinaryReader reads little-endian, so
        /// bytes 01 00 00 00 give code 1. A short stream throws EndOfStreamException, and fields
        /// read before that point keep their new values.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            this.code = from_.ReadInt32();
            this.colorLottoCountLeft = from_.ReadInt32();
            this.goldLottoCountLeft = from_.ReadInt32();
            this.colorLottoTimeLeft = from_.ReadInt32();
            this.goldLottoTimeLeft = from_.ReadInt32();
            this.purpleLottoCount = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Same field order as the BinaryReader overload. When a field is added, both Read
        /// overloads and both Write overloads must change together.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            this.code = from_.ReadInt32();
            this.colorLottoCountLeft = from_.ReadInt32();
            this.goldLottoCountLeft = from_.ReadInt32();
            this.colorLottoTimeLeft = from_.ReadInt32();
            this.goldLottoTimeLeft = from_.ReadInt32();
            this.purpleLottoCount = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Restores every field to -1 so the instance can be filled again, and returns this for
        /// chaining.
        /// </summary>
        public LottoRep Reuse()
        {
            this.code = -1;
            this.colorLottoCountLeft = -1;
            this.goldLottoCountLeft = -1;
            this.colorLottoTimeLeft = -1;
            this.goldLottoTimeLeft = -1;
            this.purpleLottoCount = -1;
            return this;
        }

        /// <summary>
        /// Setters only store the value and return this; for example, new
        /// LottoRep().SetCode(0).SetPurpleLottoCount(3) leaves the other four fields at -1.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public LottoRep SetCode(int value)
        {
            this.code = value;
            return this;
        }

        [Invar.InvarRule("int32", "1")]
        public LottoRep SetColorLottoCountLeft(int value)
        {
            this.colorLottoCountLeft = value;
            return this;
        }

        [Invar.InvarRule("int32", "3")]
        public LottoRep SetColorLottoTimeLeft(int value)
        {
            this.colorLottoTimeLeft = value;
            return this;
        }

        [Invar.InvarRule("int32", "2")]
        public LottoRep SetGoldLottoCountLeft(int value)
        {
            this.goldLottoCountLeft = value;
            return this;
        }

        [Invar.InvarRule("int32", "4")]
        public LottoRep SetGoldLottoTimeLeft(int value)
        {
            this.goldLottoTimeLeft = value;
            return this;
        }

        [Invar.InvarRule("int32", "5")]
        public LottoRep SetPurpleLottoCount(int value)
        {
            this.purpleLottoCount = value;
            return this;
        }

        /// <summary>
        /// Produces a one-line dump such as { Protocol.LottoRep, code:0, colorLottoCountLeft:2, ...
        /// purpleLottoCount:-1 }. GetType gives the runtime type name including its namespace.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{ ");
            builder.Append(base.GetType().ToString());
            builder.Append(", code:");
            builder.Append(this.code.ToString());
            builder.Append(", colorLottoCountLeft:");
            builder.Append(this.colorLottoCountLeft.ToString());
            builder.Append(", goldLottoCountLeft:");
            builder.Append(this.goldLottoCountLeft.ToString());
            builder.Append(", colorLottoTimeLeft:");
            builder.Append(this.colorLottoTimeLeft.ToString());
            builder.Append(", goldLottoTimeLeft:");
            builder.Append(this.goldLottoTimeLeft.ToString());
            builder.Append(", purpleLottoCount:");
            builder.Append(this.purpleLottoCount.ToString());
            builder.Append(" }");
            return builder.ToString();
        }

        /// <summary>
        /// Writes each field as an attribute of an element named by the caller. Nothing is ever
        /// appended to elements here, so the result is always self-closing, such as &lt;rep
        /// code="0" ... purpleLottoCount="-1"/&gt;. LottoReq embeds this form for its nested rep.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder builder = new StringBuilder();
            StringBuilder attributes = new StringBuilder();
            StringBuilder elements = new StringBuilder();
            attributes.Append(" code=\"");
            attributes.Append(this.code.ToString());
            attributes.Append("\"");
            attributes.Append(" colorLottoCountLeft=\"");
            attributes.Append(this.colorLottoCountLeft.ToString());
            attributes.Append("\"");
            attributes.Append(" goldLottoCountLeft=\"");
            attributes.Append(this.goldLottoCountLeft.ToString());
            attributes.Append("\"");
            attributes.Append(" colorLottoTimeLeft=\"");
            attributes.Append(this.colorLottoTimeLeft.ToString());
            attributes.Append("\"");
            attributes.Append(" goldLottoTimeLeft=\"");
            attributes.Append(this.goldLottoTimeLeft.ToString());
            attributes.Append("\"");
            attributes.Append(" purpleLottoCount=\"");
            attributes.Append(this.purpleLottoCount.ToString());
            attributes.Append("\"");
            builder.Append("<");
            builder.Append(name);
            builder.Append(attributes);
            if (elements.Length == 0)
            {
                builder.Append("/>");
                return builder.ToString();
            }
            builder.Append(">");
            builder.Append(elements);
            builder.Append("</");
            builder.Append(name);
            builder.Append(">");
            return builder.ToString();
        }

        /// <summary>
        /// Emits the six fields in the order Read expects. BinaryWriter.Write(int) writes 4
        /// little-endian bytes each, 24 bytes in total.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(this.code);
            dest.Write(this.colorLottoCountLeft);
            dest.Write(this.goldLottoCountLeft);
            dest.Write(this.colorLottoTimeLeft);
            dest.Write(this.goldLottoTimeLeft);
            dest.Write(this.purpleLottoCount);
            return this;
        }

        /// <summary>
        /// DataStreamWriter counterpart of the BinaryWriter overload; its field order must match
        /// Read(DataStreamReader).
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(this.code);
            dest.Write(this.colorLottoCountLeft);
            dest.Write(this.goldLottoCountLeft);
            dest.Write(this.colorLottoTimeLeft);
            dest.Write(this.goldLottoTimeLeft);
            dest.Write(this.purpleLottoCount);
            return this;
        }
    }
}
