/*
 * Holds the reply to a receipt request: a result code, two silver amounts, a 64-bit order index, a
 * VIP level, seconds left on a month card, and two flags. The encoding is fixed-width: int32 code,
 * silver, userSilver, int64 orderIdx, int32 vipLevel, monthCardLeftSeconds, then two one-byte
 * booleans, 5×4+8+2 = 30 bytes in all. Only the BinaryReader/BinaryWriter pair is overridden here,
 * and each direction reports the packet to WriteLogToFile. GetAppleReceiptProductReq nests this
 * type as its optional reply.
 */
namespace Protocol
{
    using System.IO;
    using System.Text;
    using Invar;
    using SelriRex;
    
    
    public sealed class GetAppleReceiptProductRep: RushPacket
    {
        /// <summary>
        /// Numeric fields default to -1 as their unset value; Reuse sets them back to it.
        /// </summary>
        private int code=-1;
        [Invar.InvarRule("int32", "0")]
        public int GetCode()
        {
            return code;
        }
        [Invar.InvarRule("int32", "0")]
        public GetAppleReceiptProductRep SetCode(int value)
        {
            code = value;
            return this;
        }
        /// <summary>
        /// silver and userSilver are separate int32 fields written one after the other; swapping
        /// their order in Read or Write would silently exchange their values.
        /// </summary>
        private int silver=-1;
        [Invar.InvarRule("int32", "1")]
        public int GetSilver()
        {
            return silver;
        }
        [Invar.InvarRule("int32", "1")]
        public GetAppleReceiptProductRep SetSilver(int value)
        {
            silver = value;
            return this;
        }
        private int userSilver=-1;
        [Invar.InvarRule("int32", "2")]
        public int GetUserSilver()
        {
            return userSilver;
        }
        [Invar.InvarRule("int32", "2")]
        public GetAppleReceiptProductRep SetUserSilver(int value)
        {
            userSilver = value;
            return this;
        }
        /// <summary>
        /// The only 64-bit field: Write casts to long and Read uses ReadInt64 at the same position,
        /// so the 8 bytes stay aligned with the int32s around them.
        /// </summary>
        private long orderIdx=-1;
        [Invar.InvarRule("int64", "3")]
        public long GetOrderIdx()
        {
            return orderIdx;
        }
        [Invar.InvarRule("int64", "3")]
        public GetAppleReceiptProductRep SetOrderIdx(long value)
        {
            orderIdx = value;
            return this;
        }
        private int vipLevel=-1;
        [Invar.InvarRule("int32", "4")]
        public int GetVipLevel()
        {
            return vipLevel;
        }
        [Invar.InvarRule("int32", "4")]
        public GetAppleReceiptProductRep SetVipLevel(int value)
        {
            vipLevel = value;
            return this;
        }
        /// <summary>
        /// Stored as an int32 count of seconds, with -1 as the unset default like the other
        /// numbers.
        /// </summary>
        private int monthCardLeftSeconds=-1;
        [Invar.InvarRule("int32", "5")]
        public int GetMonthCardLeftSeconds()
        {
            return monthCardLeftSeconds;
        }
        [Invar.InvarRule("int32", "5")]
        public GetAppleReceiptProductRep SetMonthCardLeftSeconds(int value)
        {
            monthCardLeftSeconds = value;
            return this;
        }
        /// <summary>
        /// The booleans default to false, and Reuse sets them back to false rather than -1.
        /// </summary>
        private bool isForeverCardUser;
        [Invar.InvarRule("bool", "6")]
        public bool GetIsForeverCardUser()
        {
            return isForeverCardUser;
        }
        [Invar.InvarRule("bool", "6")]
        public GetAppleReceiptProductRep SetIsForeverCardUser(bool value)
        {
            isForeverCardUser = value;
            return this;
        }
        private bool vipMarkFlag;
        [Invar.InvarRule("bool", "7")]
        public bool GetVipMarkFlag()
        {
            return vipMarkFlag;
        }
        [Invar.InvarRule("bool", "7")]
        public GetAppleReceiptProductRep SetVipMarkFlag(bool value)
        {
            vipMarkFlag = value;
            return this;
        }
        public GetAppleReceiptProductRep()
        {
        }
        public GetAppleReceiptProductRep Copy(GetAppleReceiptProductRep from)
        {
            // All eight fields are value types, so the copy shares nothing with the source.
            // Self-copy and null sources are skipped.
            if(this != from && from != null)
            {
                this.code = from.code;
                this.silver = from.silver;
                this.userSilver = from.userSilver;
                this.orderIdx = from.orderIdx;
                this.vipLevel = from.vipLevel;
                this.monthCardLeftSeconds = from.monthCardLeftSeconds;
                this.isForeverCardUser = from.isForeverCardUser;
                this.vipMarkFlag = from.vipMarkFlag;
            }
            return this;
        }
        /// <summary>
        /// Returns every field to its initializer value so the instance can be filled again by
        /// Read.
        /// </summary>
        public GetAppleReceiptProductRep Reuse()
        {
            code = -1;
            silver = -1;
            userSilver = -1;
            orderIdx = -1;
            vipLevel = -1;
            monthCardLeftSeconds = -1;
            isForeverCardUser = false;
            vipMarkFlag = false;
            return this;
        }
        public override RushPacket Read(BinaryReader from_)
        {
            // Field order must match Write exactly, because nothing on the wire marks where one
            // value ends.
            code = from_.ReadInt32();
            silver = from_.ReadInt32();
            userSilver = from_.ReadInt32();
            orderIdx = from_.ReadInt64();
            vipLevel = from_.ReadInt32();
            monthCardLeftSeconds = from_.ReadInt32();
            // BinaryReader.ReadBoolean consumes one byte and treats any nonzero byte as true.
            isForeverCardUser = from_.ReadBoolean();
            vipMarkFlag = from_.ReadBoolean();
            // Logged after all eight fields are set; when this reply is nested, this entry comes
            // before the enclosing request's own log entry.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write((int)code);
            dest.Write((int)silver);
            dest.Write((int)userSilver);
            dest.Write((long)orderIdx);
            dest.Write((int)vipLevel);
            dest.Write((int)monthCardLeftSeconds);
            // BinaryWriter stores a bool as a single byte, 1 or 0, giving the last two bytes of
            // the 30.
            dest.Write((bool)isForeverCardUser);
            dest.Write((bool)vipMarkFlag);
            // Logs the packet after its 30 bytes have been written; a nested write logs before its
            // parent does.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
        
        /// <summary>
        /// The booleans appear as True or False (bool.ToString), e.g. "isForeverCardUser:False".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            resultBuf.Append("{ ");
            resultBuf.Append(this.GetType().ToString());
            resultBuf.Append(", ");
            resultBuf.Append("code:");
            resultBuf.Append(this.code.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("silver:");
            resultBuf.Append(this.silver.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("userSilver:");
            resultBuf.Append(this.userSilver.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("orderIdx:");
            resultBuf.Append(this.orderIdx.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("vipLevel:");
            resultBuf.Append(this.vipLevel.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("monthCardLeftSeconds:");
            resultBuf.Append(this.monthCardLeftSeconds.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("isForeverCardUser:");
            resultBuf.Append(this.isForeverCardUser.ToString());
            resultBuf.Append(", ");
            resultBuf.Append("vipMarkFlag:");
            resultBuf.Append(this.vipMarkFlag.ToString());
            resultBuf.Append(" }");
            return resultBuf.ToString();
        }
        /// <summary>
        /// The element always self-closes because there are no child elements, e.g. &lt;rep
        /// code="0" silver="10" ... vipMarkFlag="False"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder resultBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder attrBuf = new System.Text.StringBuilder();
            System.Text.StringBuilder subBuf = new System.Text.StringBuilder();
            attrBuf.Append(" code=\"");
            attrBuf.Append(this.code.ToString());
            attrBuf.Append("\"");
            attrBuf.Append(" silver=\"");
            attrBuf.Append(this.silver.ToString());
            attrBuf.Append("\"");
            attrBuf.Append(" userSilver=\"");
            attrBuf.Append(this.userSilver.ToString());
            attrBuf.Append("\"");
            attrBuf.Append(" orderIdx=\"");
            attrBuf.Append(this.orderIdx.ToString());
            attrBuf.Append("\"");
            attrBuf.Append(" vipLevel=\"");
            attrBuf.Append(this.vipLevel.ToString());
            attrBuf.Append("\"");
            attrBuf.Append(" monthCardLeftSeconds=\"");
            attrBuf.Append(this.monthCardLeftSeconds.ToString());
            attrBuf.Append("\"");
            attrBuf.Append(" isForeverCardUser=\"");
            attrBuf.Append(this.isForeverCardUser.ToString());
            attrBuf.Append("\"");
            attrBuf.Append(" vipMarkFlag=\"");
            attrBuf.Append(this.vipMarkFlag.ToString());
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
