/*
 * Holds a result code, a name and two integer indexes, and moves them through two kinds of stream:
 * BinaryWriter/BinaryReader and the SelriRex DataStreamWriter/DataStreamReader. Both paths use the
 * same field order, with the name sent as a 4-byte UTF-8 byte count followed by its bytes. The
 * SelriRex overloads also log the packet text through Log.Logger after each write or read.
 * UpdateNameReq nests this type and calls whichever overload matches its own stream.
 */
using System.IO;
using System.Text;

namespace Protocol
{
    public sealed class UpdateNameRep : RushPacket
    {
        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("string", "1")]
        public string GetName() { return name; }
        [Invar.InvarRule("int32", "2")]
        public int GetItemIdx() { return itemIdx; }
        [Invar.InvarRule("int32", "3")]
        public int GetFaceIdx() { return faceIdx; }

        /// <summary>
        /// -1 and an empty string mark unset values, and Reuse restores exactly these.
        /// </summary>
        private int code = -1;
        private string name = "";
        private int itemIdx = -1;
        private int faceIdx = -1;
    
        public UpdateNameRep()
        {
        }

        public UpdateNameRep Reuse()
        {
            code = -1;
            name = "";
            itemIdx = -1;
            faceIdx = -1;
            return this;
        }
    
        [Invar.InvarRule("int32", "0")]
        public UpdateNameRep SetCode(int value)
        {
            code = value;
            return this;
        }
    
        [Invar.InvarRule("string", "1")]
        public UpdateNameRep SetName(string value)
        {
            name = value;
            return this;
        }
    
        [Invar.InvarRule("int32", "2")]
        public UpdateNameRep SetItemIdx(int value)
        {
            itemIdx = value;
            return this;
        }
    
        [Invar.InvarRule("int32", "3")]
        public UpdateNameRep SetFaceIdx(int value)
        {
            faceIdx = value;
            return this;
        }
    
        /// <summary>
        /// Copies all four fields unless the source is null or this same instance. Strings are
        /// immutable, so sharing the name reference is enough.
        /// </summary>
        public UpdateNameRep Copy(UpdateNameRep from)
        {
            if(this != from && from != null)
            {
                code = from.code;
                name = from.name;
                itemIdx = from.itemIdx;
                faceIdx = from.faceIdx;
            }

            return this;
        }
    
        /// <summary>
        /// Layout is code, name length, name bytes, itemIdx, faceIdx. An empty name writes length 0
        /// and no bytes, so the smallest packet is 4 + 4 + 0 + 4 + 4 = 16 bytes.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            byte[] bvarname = Encoding.UTF8.GetBytes(name);
            dest.Write(bvarname.Length);
            dest.Write(bvarname);
            dest.Write(itemIdx);
            dest.Write(faceIdx);
            return this;
        }
    
        /// <summary>
        /// Mirrors Write exactly. The name length read here decides how many bytes are taken before
        /// itemIdx, so any mismatch shifts every later field.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            itemIdx = from_.ReadInt32();
            faceIdx = from_.ReadInt32();
            return this;
        }
    
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("{ ").Append(GetType().ToString());
            buf.Append(", code:").Append(code.ToString());
            buf.Append(", name:").Append("\"" + name + "\"");
            buf.Append(", itemIdx:").Append(itemIdx.ToString());
            buf.Append(", faceIdx:").Append(faceIdx.ToString());
            buf.Append(" }");
            return buf.ToString();
        }
        /// <summary>
        /// The parameter name hides the field. That is why the attribute value uses this.name while
        /// the element tag uses the parameter.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder sbeg = new StringBuilder();
            StringBuilder sattr = new StringBuilder();
            StringBuilder sbcd = new StringBuilder();
            sattr.Append(" code=\"").Append(code.ToString()).Append("\"");
            sattr.Append(" name=\"").Append(this.name).Append("\"");
            sattr.Append(" itemIdx=\"").Append(itemIdx.ToString()).Append("\"");
            sattr.Append(" faceIdx=\"").Append(faceIdx.ToString()).Append("\"");
            sbeg.Append("<").Append(name).Append(sattr);
            if (sbcd.Length == 0) sbeg.Append("/>");
            else sbeg.Append(">").Append(sbcd).Append("</").Append(name).Append(">");
            return sbeg.ToString();
        }

        /// <summary>
        /// Uses the same field order as the BinaryWriter overload. The log line is built after
        /// writing, so it shows the values just sent.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            byte[] bvarname = Encoding.UTF8.GetBytes(name);
            dest.Write(bvarname.Length);
            dest.Write(bvarname);
            dest.Write(itemIdx);
            dest.Write(faceIdx);
            Log.Logger.Error("{0}", "write____UpdateNameRep___" + ToString());
            return this;
        }

        /// <summary>
        /// Logs only after all four fields are read, so the text reflects the decoded values.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            itemIdx = from_.ReadInt32();
            faceIdx = from_.ReadInt32();
            Log.Logger.Error("{0}", "Read____UpdateNameRep___" + ToString());
            return this;
        }
    }
}
