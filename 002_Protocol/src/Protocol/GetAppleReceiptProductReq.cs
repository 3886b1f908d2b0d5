/*
 * Holds a receipt request: user index, session key, a receipt string and an optional nested
 * GetAppleReceiptProductRep. It converts these to and from the BinaryReader/BinaryWriter pair as
 * int32, two length-prefixed UTF-8 strings, then a presence sbyte followed by the reply's 30-byte
 * encoding when the flag is 1. Both directions call WriteLogToFile. Because the nested reply logs
 * on its own as well, a request carrying a reply produces two entries per read or write.
 */
namespace Protocol
{
    using System.IO;
    using System.Text;
    using Invar;
    using SelriRex;
    
    
    public sealed class GetAppleReceiptProductReq: RushPacket
    {
        /// <summary>
        /// -1 is the unset default, restored by Reuse.
        /// </summary>
        private int userIdx=-1;
        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx()
        {
            return userIdx;
        }
        [Invar.InvarRule("int32", "0")]
        public GetAppleReceiptProductReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }
        /// <summary>
        /// Must be non-null when written; Encoding.UTF8.GetBytes throws on null.
        /// </summary>
        private string sessionKey = string.Empty;
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey()
        {
            return sessionKey;
        }
        [Invar.InvarRule("string", "1")]
        public GetAppleReceiptProductReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }
        /// <summary>
        /// Encoded the same way as the session key (int32 byte count, then bytes), so its byte
        /// length, not its character count, sets the prefix.
        /// </summary>
        private string receipt = string.Empty;
        [Invar.InvarRule("string", "2")]
        public string GetReceipt()
        {
            return receipt;
        }
        [Invar.InvarRule("string", "2")]
        public GetAppleReceiptProductReq SetReceipt(string value)
        {
            receipt = value;
            return this;
        }
        /// <summary>
        /// When null, only the 0 flag is written after the receipt.
        /// </summary>
        private Protocol.GetAppleReceiptProductRep rep;
        [Invar.InvarRule("Protocol.GetAppleReceiptProductRep", "3")]
        public Protocol.GetAppleReceiptProductRep GetRep()
        {
            return rep;
        }
        [Invar.InvarRule("Protocol.GetAppleReceiptProductRep", "3")]
        public GetAppleReceiptProductReq SetRep(Protocol.GetAppleReceiptProductRep value)
        {
            rep = value;
            return this;
        }
        public GetAppleReceiptProductReq()
        {
        }
        public GetAppleReceiptProductReq Copy(GetAppleReceiptProductReq from)
        {
            // A null source or copying onto itself changes nothing.
            if(this != from && from != null)
            {
                this.userIdx = from.userIdx;
                this.sessionKey = from.sessionKey;
                this.receipt = from.receipt;
                // An existing reply object is refilled through its Copy and only allocated when
                // absent; a source without a reply clears ours.
                if(from.rep != null)
                {
                    if(this.rep == null)
                    {
                        this.rep = new GetAppleReceiptProductRep();
                    }
                    this.rep.Copy(from.rep);
                } else 
                {
                    this.rep = null;
                }
            }
            return this;
        }
        /// <summary>
        /// The strings go back to empty; a present reply is reset in place and kept.
        /// </summary>
        public GetAppleReceiptProductReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            receipt = string.Empty;
            if(rep != null)
            {
                rep.Reuse();
            }
            return this;
        }
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            // The two strings are read in the same order Write emits them: session key first, then
            // receipt.
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            receipt = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            // Only flag 1 triggers reading the nested 30-byte reply, which logs its own receive
            // entry.
            if(from_.ReadSByte()==1)
            {
                if(rep == null)
                {
                    rep = new GetAppleReceiptProductRep();
                }
                rep.Read(from_);
            }
            // Runs after the nested read, so the reply's entry is logged first and this request's
            // second.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write((int)userIdx);
            byte[] sessionKeyUTF8 = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write((int)sessionKeyUTF8.Length);
            dest.Write((byte[])sessionKeyUTF8);
            // E.g. a receipt of 1000 ASCII characters writes prefix 1000 followed by 1000 bytes.
            byte[] receiptUTF8 = System.Text.Encoding.UTF8.GetBytes(receipt);
            dest.Write((int)receiptUTF8.Length);
            dest.Write((byte[])receiptUTF8);
            // The flag lets Read tell whether the 30 reply bytes follow.
            if(rep != null)
            {
                dest.Write((sbyte)1);
                rep.Write(dest);
            } else 
            {
                dest.Write((sbyte)0);
            }
            // Logged after the nested reply's own send entry, mirroring the order in Read.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
        
        /// <summary>
        /// The receipt is printed in full inside quotes, so a long receipt makes a long line.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            resultBuf.Append("{ ");
            resultBuf.Append(this.GetType().ToString());
            resultBuf.Append(", ");
            resultBuf.Append("userIdx:");
            resultBuf.Append(this.userIdx.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("sessionKey:");
            resultBuf.Append("\"" + this.sessionKey + "\"");
            resultBuf.Append(", ");
            resultBuf.Append("receipt:");
            resultBuf.Append("\"" + this.receipt + "\"");
            resultBuf.Append(", ");
            resultBuf.Append("rep:");
            if(this.rep != null)
            {
                resultBuf.Append(this.rep.ToStringXml("rep"));
            } else 
            {
                resultBuf.Append("null");
            }
            resultBuf.Append(" }");
            return resultBuf.ToString();
        }
        /// <summary>
        /// The reply, when present, becomes a child element named rep; otherwise the element
        /// self-closes.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder attrBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder subBuf = new System.Text.StringBuilder();
            attrBuf.Append(" userIdx=\"");
            attrBuf.Append(this.userIdx.ToString());
            attrBuf.Append("\"");
            attrBuf.Append(" sessionKey=\"");
            attrBuf.Append(this.sessionKey);
            attrBuf.Append("\"");
            attrBuf.Append(" receipt=\"");
            attrBuf.Append(this.receipt);
            attrBuf.Append("\"");
            if(rep != null)
            {
                subBuf.Append(rep.ToStringXml("rep"));
            }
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
