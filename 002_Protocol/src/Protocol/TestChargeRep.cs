/*
 * Holds eight fixed-size result fields and moves them through a BinaryWriter or BinaryReader in
 * one fixed order. It can also render them as a text line or as a single XML element. Every number
 * starts at -1 and both flags at false, and Reuse puts them back there so one instance can be
 * refilled instead of reallocated. Setters return the instance so calls can chain. TestChargeReq
 * embeds this type: it writes it inline after its own fields and renders it through ToStringXml.
 */
using System.IO;
using System.Text;

namespace Protocol
{
    public sealed class TestChargeRep : RushPacket
    {
        /// <summary>
        /// Each getter and setter pair carries the same type label and index. The indexes 0 to 7
        /// follow the order in which Write and Read handle the fields.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "1")]
        public int GetSilver() { return silver; }
        [Invar.InvarRule("int32", "2")]
        public int GetUserSilver() { return userSilver; }
        [Invar.InvarRule("int64", "3")]
        public long GetOrderIdx() { return orderIdx; }
        [Invar.InvarRule("int32", "4")]
        public int GetVipLevel() { return vipLevel; }
        [Invar.InvarRule("int32", "5")]
        public int GetMonthCardLeftSeconds() { return monthCardLeftSeconds; }
        [Invar.InvarRule("bool", "6")]
        public bool GetIsForeverCardUser() { return isForeverCardUser; }
        [Invar.InvarRule("bool", "7")]
        public bool GetVipMarkFlag() { return vipMarkFlag; }

        /// <summary>
        /// -1 marks every numeric field as unset. Reuse restores exactly these defaults, so a new
        /// field needs its default set in both places.
        /// </summary>
        private int code = -1;
        private int silver = -1;
        private int userSilver = -1;
        private long orderIdx = -1L;
        private int vipLevel = -1;
        private int monthCardLeftSeconds = -1;
        private bool isForeverCardUser;
        private bool vipMarkFlag;
    
        public TestChargeRep()
        {
        }

        /// <summary>
        /// Resets in place and returns this, so a caller can chain packet.Reuse().SetCode(0) on an
        /// existing instance. The eight fields are the only state to clear.
        /// </summary>
        public TestChargeRep Reuse()
        {
            code = -1;
            silver = -1;
            userSilver = -1;
            orderIdx = -1L;
            vipLevel = -1;
            monthCardLeftSeconds = -1;
            isForeverCardUser = false;
            vipMarkFlag = false;
            return this;
        }
    
        [Invar.InvarRule("int32", "0")]
        public TestChargeRep SetCode(int value)
        {
            code = value;
            return this;
        }
    
        [Invar.InvarRule("int32", "1")]
        public TestChargeRep SetSilver(int value)
        {
            silver = value;
            return this;
        }
    
        [Invar.InvarRule("int32", "2")]
        public TestChargeRep SetUserSilver(int value)
        {
            userSilver = value;
            return this;
        }
    
        [Invar.InvarRule("int64", "3")]
        public TestChargeRep SetOrderIdx(long value)
        {
            orderIdx = value;
            return this;
        }
    
        [Invar.InvarRule("int32", "4")]
        public TestChargeRep SetVipLevel(int value)
        {
            vipLevel = value;
            return this;
        }
    
        [Invar.InvarRule("int32", "5")]
        public TestChargeRep SetMonthCardLeftSeconds(int value)
        {
            monthCardLeftSeconds = value;
            return this;
        }
    
        [Invar.InvarRule("bool", "6")]
        public TestChargeRep SetIsForeverCardUser(bool value)
        {
            isForeverCardUser = value;
            return this;
        }
    
        [Invar.InvarRule("bool", "7")]
        public TestChargeRep SetVipMarkFlag(bool value)
        {
            vipMarkFlag = value;
            return this;
        }
    
        /// <summary>
        /// Copies field by field into this instance. A null source, or copying onto itself, leaves
        /// every field unchanged. The result is this, not from.
        /// </summary>
        public TestChargeRep Copy(TestChargeRep from)
        {
            if(this != from && from != null)
            {
                code = from.code;
                silver = from.silver;
                userSilver = from.userSilver;
                orderIdx = from.orderIdx;
                vipLevel = from.vipLevel;
                monthCardLeftSeconds = from.monthCardLeftSeconds;
                isForeverCardUser = from.isForeverCardUser;
                vipMarkFlag = from.vipMarkFlag;
            }

            return this;
        }
    
        /// <summary>
        /// Fixed-size layout with no length or version prefix: three 4-byte ints, an 8-byte
        /// orderIdx, two 4-byte ints and two 1-byte bools, 30 bytes in all. Read consumes the same
        /// order, so reordering or adding a field here needs the same change there.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(code);
            dest.Write(silver);
            dest.Write(userSilver);
            dest.Write(orderIdx);
            dest.Write(vipLevel);
            dest.Write(monthCardLeftSeconds);
            dest.Write(isForeverCardUser);
            dest.Write(vipMarkFlag);
            return this;
        }
    
        /// <summary>
        /// Consumes exactly the 30 bytes Write produces, in the same order. A shorter stream makes
        /// BinaryReader throw EndOfStreamException partway, after the earlier fields have already
        /// been overwritten.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            silver = from_.ReadInt32();
            userSilver = from_.ReadInt32();
            orderIdx = from_.ReadInt64();
            vipLevel = from_.ReadInt32();
            monthCardLeftSeconds = from_.ReadInt32();
            // ReadBoolean yields true for any nonzero byte, while Write always emits 1 or 0.
            isForeverCardUser = from_.ReadBoolean();
            vipMarkFlag = from_.ReadBoolean();
            return this;
        }
    
        /// <summary>
        /// Single-line dump for logs. With all defaults it reads "{ Protocol.TestChargeRep,
        /// code:-1, silver:-1, ... vipMarkFlag:False }".
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("{ ").Append(GetType().ToString());
            buf.Append(", code:").Append(code.ToString());
            buf.Append(", silver:").Append(silver.ToString());
            buf.Append(", userSilver:").Append(userSilver.ToString());
            buf.Append(", orderIdx:").Append(orderIdx.ToString());
            buf.Append(", vipLevel:").Append(vipLevel.ToString());
            buf.Append(", monthCardLeftSeconds:").Append(monthCardLeftSeconds.ToString());
            buf.Append(", isForeverCardUser:").Append(isForeverCardUser.ToString());
            buf.Append(", vipMarkFlag:").Append(vipMarkFlag.ToString());
            buf.Append(" }");
            return buf.ToString();
        }
        /// <summary>
        /// Renders every field as an attribute of one element named by name. Nothing is ever added
        /// to sbcd here, so the element always self-closes, for example &lt;rep code="-1" ...
        /// vipMarkFlag="False"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder sbeg = new StringBuilder();
            StringBuilder sattr = new StringBuilder();
            StringBuilder sbcd = new StringBuilder();
            sattr.Append(" code=\"").Append(code.ToString()).Append("\"");
            sattr.Append(" silver=\"").Append(silver.ToString()).Append("\"");
            sattr.Append(" userSilver=\"").Append(userSilver.ToString()).Append("\"");
            sattr.Append(" orderIdx=\"").Append(orderIdx.ToString()).Append("\"");
            sattr.Append(" vipLevel=\"").Append(vipLevel.ToString()).Append("\"");
            sattr.Append(" monthCardLeftSeconds=\"").Append(monthCardLeftSeconds.ToString()).Append("\"");
            sattr.Append(" isForeverCardUser=\"").Append(isForeverCardUser.ToString()).Append("\"");
            sattr.Append(" vipMarkFlag=\"").Append(vipMarkFlag.ToString()).Append("\"");
            sbeg.Append("<").Append(name).Append(sattr);
            if (sbcd.Length == 0) sbeg.Append("/>");
            else sbeg.Append(">").Append(sbcd).Append("</").Append(name).Append(">");
            return sbeg.ToString();
        }
    }
}
