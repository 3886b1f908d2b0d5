/*
 * Holds a reply made of a result code and a map from int32 keys to GetFirstChargeInfo values, and
 * converts it on both stream pairs with identical layouts. The layout is int32 code, a four-byte
 * entry count, then for each entry an int32 key followed by the value's single byte; two entries
 * take 4+4+2×(4+1) = 18 bytes. Read clears the map before refilling it, so decoding into a reused
 * instance leaves none of the old entries. No method here logs.
 */
using System;
namespace Protocol
{
    using System.IO;
    using System.Collections.Generic;
    using System.Text;
    using Invar;
    using SelriRex;
    
    
    public sealed class GetFirstChargeRep: RushPacket
    {
        /// <summary>
        /// -1 is the unset default, restored by Reuse.
        /// </summary>
        private int code=-1;
        [Invar.InvarRule("int32", "0")]
        public int GetCode()
        {
            return code;
        }
        [Invar.InvarRule("int32", "0")]
        public GetFirstChargeRep SetCode(int value)
        {
            code = value;
            return this;
        }
        /// <summary>
        /// The field has the same name as its value type, so inside this class the plain name means
        /// the field and the type is always written as Protocol.GetFirstChargeInfo. Copy, Reuse,
        /// Read and Write all call methods on it, so it has to stay non-null.
        /// </summary>
        private Dictionary<int, Protocol.GetFirstChargeInfo> GetFirstChargeInfo = new Dictionary<int, Protocol.GetFirstChargeInfo>();
        [Invar.InvarRule("map<int32,Protocol.GetFirstChargeInfo>", "1")]
        public Dictionary<int, Protocol.GetFirstChargeInfo> GetGetFirstChargeInfo()
        {
            return GetFirstChargeInfo;
        }
        [Invar.InvarRule("map<int32,Protocol.GetFirstChargeInfo>", "1")]
        public GetFirstChargeRep SetGetFirstChargeInfo(Dictionary<int, Protocol.GetFirstChargeInfo> value)
        {
            // Stores the caller's dictionary itself, so later changes the caller makes to it show
            // up in this packet.
            GetFirstChargeInfo = value;
            return this;
        }
        public GetFirstChargeRep()
        {
        }
        public GetFirstChargeRep Copy(GetFirstChargeRep from)
        {
            if(this != from && from != null)
            {
                this.code = from.code;
                // Clears and then re-adds, so keys missing from the source do not survive. The
                // values are the source's own GetFirstChargeInfo objects, so a change to one entry
                // is visible through both packets.
                this.GetFirstChargeInfo.Clear();
                foreach(KeyValuePair<int,Protocol.GetFirstChargeInfo> item in from.GetFirstChargeInfo)
                {
                    this.GetFirstChargeInfo.Add(item.Key,item.Value);
                }
            }
            return this;
        }
        public GetFirstChargeRep Reuse()
        {
            code = -1;
            // Empties the existing dictionary instead of replacing it, so any outside reference to
            // it sees the entries vanish.
            this.GetFirstChargeInfo.Clear();
            return this;
        }
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            // Clearing first makes the decoded map contain exactly the entries in this message.
            this.GetFirstChargeInfo.Clear();
            // Read as unsigned while Write sends the signed Count; the four bytes are the same,
            // and any real Count is non-negative, so both sides agree on the number.
            uint GetFirstChargeInfoSize = from_.ReadUInt32();
            for(uint GetFirstChargeInfoIndex = 0; GetFirstChargeInfoIndex < GetFirstChargeInfoSize; GetFirstChargeInfoIndex++)
            {
                int keyGetFirstChargeInfo=from_.ReadInt32();
                // Each entry gets a fresh value object, so decoded entries never share state.
                Protocol.GetFirstChargeInfo valueGetFirstChargeInfo=(new Protocol.GetFirstChargeInfo());
                valueGetFirstChargeInfo.Read(from_);
                // A repeated key overwrites instead of throwing: entries (3,true) then (3,false)
                // leave key 3 mapped to false.
                if(!GetFirstChargeInfo.ContainsKey(keyGetFirstChargeInfo))
                {
                    GetFirstChargeInfo.Add(keyGetFirstChargeInfo,valueGetFirstChargeInfo);
                } else 
                {
                    GetFirstChargeInfo[keyGetFirstChargeInfo] = valueGetFirstChargeInfo;
                }
            }
            return this;
        }
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write((int)code);
            // The count goes first so Read knows how many pairs follow. Pairs come in dictionary
            // enumeration order, which Read does not depend on.
            dest.Write((int)GetFirstChargeInfo.Count);
            foreach(KeyValuePair<int,Protocol.GetFirstChargeInfo> item in GetFirstChargeInfo)
            {
                int keyGetFirstChargeInfo=item.Key;
                dest.Write((int)keyGetFirstChargeInfo);
                // The value writes its one byte straight after its key.
                item.Value.Write(dest);
            }
            return this;
        }

        /// <summary>
        /// Byte-for-byte the same as the BinaryReader version, including clearing the map and
        /// letting the last duplicate key win.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            code = from_.ReadInt32();
            this.GetFirstChargeInfo.Clear();
            uint GetFirstChargeInfoSize = from_.ReadUInt32();
            for(uint GetFirstChargeInfoIndex = 0; GetFirstChargeInfoIndex < GetFirstChargeInfoSize; GetFirstChargeInfoIndex++)
            {
                int keyGetFirstChargeInfo=from_.ReadInt32();
                Protocol.GetFirstChargeInfo valueGetFirstChargeInfo=(new Protocol.GetFirstChargeInfo());
                valueGetFirstChargeInfo.Read(from_);
                if(!GetFirstChargeInfo.ContainsKey(keyGetFirstChargeInfo))
                {
                    GetFirstChargeInfo.Add(keyGetFirstChargeInfo,valueGetFirstChargeInfo);
                } else 
                {
                    GetFirstChargeInfo[keyGetFirstChargeInfo] = valueGetFirstChargeInfo;
                }
            }
            return this;
        }
        /// <summary>
        /// Same layout as the BinaryWriter version: code, count, then key and value byte per entry.
        /// </summary>
        public override RushPacket Write(DataStreamWriter dest)
        {
            dest.Write((int)code);
            dest.Write((int)GetFirstChargeInfo.Count);
            foreach(KeyValuePair<int,Protocol.GetFirstChargeInfo> item in GetFirstChargeInfo)
            {
                int keyGetFirstChargeInfo=item.Key;
                dest.Write((int)keyGetFirstChargeInfo);
                item.Value.Write(dest);
            }
            return this;
        }

        public override string ToString()
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            resultBuf.Append("{ ");
            resultBuf.Append(this.GetType().ToString());
            resultBuf.Append(", ");
            resultBuf.Append("code:");
            resultBuf.Append(this.code.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("GetFirstChargeInfo:");
            // Only the entry count is printed, e.g. "GetFirstChargeInfo:[2]", not the contents.
            resultBuf.Append("[" + this.GetFirstChargeInfo.Count + "]");
            resultBuf.Append(" }");
            return resultBuf.ToString();
        }
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder attrBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder subBuf = new System.Text.StringBuilder();
            attrBuf.Append(" code=\"");
            attrBuf.Append(this.code.ToString());
            attrBuf.Append("\"");
            // An empty map adds nothing, so the element self-closes. Otherwise each entry adds a
            // k1 element whose value attribute holds the key, followed by the value rendered as
            // v1.
            if(this.GetFirstChargeInfo.Count > 0)
            {
                subBuf.Append("<GetFirstChargeInfo>");
                foreach(KeyValuePair<int,Protocol.GetFirstChargeInfo> item in this.GetFirstChargeInfo)
                {
                    int keyGetFirstChargeInfo=item.Key;
                    subBuf.Append("<k1");
                    subBuf.Append(" value=\"" + keyGetFirstChargeInfo.ToString() + "\"");
                    subBuf.Append(">");
                    Protocol.GetFirstChargeInfo valueGetFirstChargeInfo=item.Value;
                    subBuf.Append(valueGetFirstChargeInfo.ToStringXml("v1"));
                } // foreach GetFirstChargeInfo;
                subBuf.Append("</GetFirstChargeInfo>");
            } // end if(GetFirstChargeInfo.Count > 0);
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
