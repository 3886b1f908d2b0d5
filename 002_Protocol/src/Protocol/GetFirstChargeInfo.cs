/*
 * Wraps one boolean that is encoded as a single byte on both stream pairs. Unlike most packets
 * here, neither DataStream method calls WriteLogToFile. GetFirstChargeRep uses it as the value
 * type of its map.
 */
namespace Protocol
{
    using System.IO;
    using System.Text;
    using Invar;
    using SelriRex;
    
    
    public sealed class GetFirstChargeInfo: RushPacket
    {
        /// <summary>
        /// Defaults to false, and Reuse restores false.
        /// </summary>
        private bool hasCharge;
        [Invar.InvarRule("bool", "0")]
        public bool GetHasCharge()
        {
            return hasCharge;
        }
        [Invar.InvarRule("bool", "0")]
        public GetFirstChargeInfo SetHasCharge(bool value)
        {
            hasCharge = value;
            return this;
        }
        public GetFirstChargeInfo()
        {
        }
        public GetFirstChargeInfo Copy(GetFirstChargeInfo from)
        {
            // Self-copy and null sources are ignored.
            if(this != from && from != null)
            {
                this.hasCharge = from.hasCharge;
            }
            return this;
        }
        public GetFirstChargeInfo Reuse()
        {
            hasCharge = false;
            return this;
        }
        public override RushPacket Read(BinaryReader from_)
        {
            // Consumes exactly one byte; this fixed size is what lets GetFirstChargeRep read map
            // entries back to back.
            hasCharge = from_.ReadBoolean();
            return this;
        }
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write((bool)hasCharge);
            return this;
        }
        
        /// <summary>
        /// Same one-byte layout as the BinaryReader version, with no log call.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            hasCharge = from_.ReadBoolean();
            return this;
        }
        public override RushPacket Write(DataStreamWriter dest)
        {
            dest.Write((bool)hasCharge);
            return this;
        }
        
        /// <summary>
        /// Gives e.g. "{ Protocol.GetFirstChargeInfo, hasCharge:True }".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            resultBuf.Append("{ ");
            resultBuf.Append(this.GetType().ToString());
            resultBuf.Append(", ");
            resultBuf.Append("hasCharge:");
            resultBuf.Append(this.hasCharge.ToString());
            resultBuf.Append(" }");
            return resultBuf.ToString();
        }
        /// <summary>
        /// Always self-closes, e.g. &lt;v1 hasCharge="True"/&gt;, the form GetFirstChargeRep emits
        /// for each map value.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder attrBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder subBuf = new System.Text.StringBuilder();
            attrBuf.Append(" hasCharge=\"");
            attrBuf.Append(this.hasCharge.ToString());
            attrBuf.Append("\"");
            resultBuf.Append("<");
            resultBuf.Append(name);
            resultBuf.Append(attrBuf);
            if(subBuf.Length == 0)
            {
                resultBuf.Append("/>");
            } else 
            {
                resultBuf.Append(">");
                resultBuf.Append(subBuf);
                resultBuf.Append("</");
                resultBuf.Append(name);
                resultBuf.Append(">");
            }
            return resultBuf.ToString();
        }
    }
}
