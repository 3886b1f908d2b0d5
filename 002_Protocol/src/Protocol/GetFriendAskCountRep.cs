// The file is automatically generated, please do not modify it.

using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Reply made of two int32 values, code then count, with no length prefix or flag. Each stream
    /// type has its own Read/Write pair, and only the SelriRex pair passes the packet to
    /// WriteLogToFile.
    /// </summary>
    public sealed class GetFriendAskCountRep : RushPacket
    {
        /// <summary>
        /// -1 is what a new or reused reply holds until Read or a setter fills the field.
        /// </summary>
        private int code = -1;
        private int count = -1;

        public GetFriendAskCountRep()
        {

        }

        /// <summary>
        /// Copies both values unless the source is this object or null, and returns this for
        /// chaining.
        /// </summary>
        public GetFriendAskCountRep Copy(GetFriendAskCountRep from)
        {
            if (this != from && from != null)
            {
                code = from.code;
                count = from.count;


            }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode()
        {
            return code;
        }

        [Invar.InvarRule("int32", "1")]
        public int GetCount()
        {
            return count;
        }

        /// <summary>
        /// BinaryReader path: consumes two little-endian int32 values (8 bytes), code first,
        /// matching the BinaryWriter overload of Write. Nothing is logged here.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            count = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Both fields are filled before the packet is passed to ReceiveMessage, so the log sees
        /// the values that were read.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            count = from_.ReadInt32();
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Restores both fields to -1, the same state as a new instance.
        /// </summary>
        public GetFriendAskCountRep Reuse()
        {
            code = -1;
            count = -1;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public GetFriendAskCountRep SetCode(int value)
        {
            code = value;
            return this;
        }

        [Invar.InvarRule("int32", "1")]
        public GetFriendAskCountRep SetCount(int value)
        {
            count = value;
            return this;
        }

        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.Append("{ ");
            tmp.Append(GetType().ToString());
            tmp.Append(", code:");
            tmp.Append(code.ToString());
            tmp.Append(", count:");
            tmp.Append(count.ToString());
            tmp.Append(" }");
            return tmp.ToString();
        }

        /// <summary>
        /// There are no child elements, so tmpElem stays empty and the result is always a
        /// self-closing tag: code 0, count 3 and name "rep" give &lt;rep code="0" count="3"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder tmpRet = new StringBuilder();
            StringBuilder tmpAttr = new StringBuilder();
            StringBuilder tmpElem = new StringBuilder();
            tmpAttr.Append(" code=\"");
            tmpAttr.Append(code.ToString());
            tmpAttr.Append("\"");
            tmpAttr.Append(" count=\"");
            tmpAttr.Append(count.ToString());
            tmpAttr.Append("\"");
            tmpRet.Append("<");
            tmpRet.Append(name);
            tmpRet.Append(tmpAttr);
            if (tmpElem.Length == 0)
            {
                tmpRet.Append("/>");
            }
            else
            {
                tmpRet.Append(">");
                tmpRet.Append(tmpElem);
                tmpRet.Append("</" + name + ">");
            }
            return tmpRet.ToString();
        }

        /// <summary>
        /// Writes code then count as little-endian int32 values, the 8 bytes the BinaryReader
        /// overload of Read expects.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            dest.Write(count);
            return this;
        }

        /// <summary>
        /// SendMessage is called only after both values have been written to dest.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            dest.Write(count);
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
    }
}
