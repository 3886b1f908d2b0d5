/*
 * Carries a single int32 result code and converts it to and from four bytes on either stream pair;
 * the DataStream pair also reports each packet to WriteLogToFile. FriendRefuseReq nests it as its
 * optional reply.
 */
namespace Protocol
{
    using System.IO;
    using System.Text;
    using Invar;
    using SelriRex;
    
    
    public sealed class FriendRefuseRep: RushPacket
    {
        /// <summary>
        /// -1 is the unset default, and Reuse restores it.
        /// </summary>
        private int code=-1;
        [Invar.InvarRule("int32", "0")]
        public int GetCode()
        {
            return code;
        }
        [Invar.InvarRule("int32", "0")]
        public FriendRefuseRep SetCode(int value)
        {
            code = value;
            return this;
        }
        public FriendRefuseRep()
        {
        }
        public FriendRefuseRep Copy(FriendRefuseRep from)
        {
            // Copying onto itself or from a null source leaves the code unchanged.
            if(this != from && from != null)
            {
                this.code = from.code;
            }
            return this;
        }
        public FriendRefuseRep Reuse()
        {
            code = -1;
            return this;
        }
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            return this;
        }
        public override RushPacket Write(BinaryWriter dest)
        {
            // The packet is exactly four bytes, so one ReadInt32 in Read consumes all of it.
            dest.Write((int)code);
            return this;
        }
        
        public override RushPacket Read(DataStreamReader from_)
        {
            code = from_.ReadInt32();
            // Logged after decoding, so the entry shows the received code.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        public override RushPacket Write(DataStreamWriter dest)
        {
            dest.Write((int)code);
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
        
        /// <summary>
        /// Yields e.g. "{ Protocol.FriendRefuseRep, code:0 }".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            resultBuf.Append("{ ");
            resultBuf.Append(this.GetType().ToString());
            resultBuf.Append(", ");
            resultBuf.Append("code:");
            resultBuf.Append(this.code.ToString());
            resultBuf.Append(" }");
            return resultBuf.ToString();
        }
        /// <summary>
        /// Nothing is ever added to subBuf here, so the output always self-closes, e.g. &lt;rep
        /// code="0"/&gt;. This is the form FriendRefuseReq embeds in its own ToString and
        /// ToStringXml.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder attrBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder subBuf = new System.Text.StringBuilder();
            attrBuf.Append(" code=\"");
            attrBuf.Append(this.code.ToString());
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
