/*
 * Carries a user index, two strings and an optional nested TestChargeRep, and serializes them to a
 * BinaryWriter and back. It can also render them as text or XML. Strings go on the wire as a
 * 4-byte byte count followed by their UTF-8 bytes, and the nested reply follows a one-byte
 * presence flag. Reuse and Copy refill an existing nested instance rather than allocating a new
 * one where they can.
 */
using System.IO;
using System.Text;

namespace Protocol
{
    public sealed class TestChargeReq : RushPacket
    {
        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx() { return userIdx; }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey() { return sessionKey; }
        [Invar.InvarRule("string", "2")]
        public string GetOrderIdx() { return orderIdx; }
        [Invar.InvarRule("Protocol.TestChargeRep", "3")]
        public TestChargeRep GetRep() { return rep; }

        private int userIdx = -1;
        private string sessionKey = "";
        private string orderIdx = "";
        /// <summary>
        /// Stays null until it is set, copied or read with flag 1. Write, ToString and ToStringXml
        /// all check for null before using it.
        /// </summary>
        private TestChargeRep rep;
    
        public TestChargeReq()
        {
        }

        /// <summary>
        /// Clears the nested reply's fields but keeps the object itself. After Reuse, GetRep still
        /// returns the same non-null instance if one existed.
        /// </summary>
        public TestChargeReq Reuse()
        {
            userIdx = -1;
            sessionKey = "";
            orderIdx = "";
            if(rep != null) rep.Reuse();
            return this;
        }
    
        [Invar.InvarRule("int32", "0")]
        public TestChargeReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }
    
        [Invar.InvarRule("string", "1")]
        public TestChargeReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }
    
        [Invar.InvarRule("string", "2")]
        public TestChargeReq SetOrderIdx(string value)
        {
            orderIdx = value;
            return this;
        }
    
        [Invar.InvarRule("Protocol.TestChargeRep", "3")]
        public TestChargeReq SetRep(TestChargeRep value)
        {
            rep = value;
            return this;
        }
    
        /// <summary>
        /// A source reply is copied into this instance's own TestChargeRep, created if absent,
        /// rather than by taking the source's reference. A source with no reply sets rep to null. A
        /// null source or self-copy changes nothing.
        /// </summary>
        public TestChargeReq Copy(TestChargeReq from)
        {
            if(this != from && from != null)
            {
                userIdx = from.userIdx;
                sessionKey = from.sessionKey;
                orderIdx = from.orderIdx;
                if (from.rep != null)
                {
                    if (rep == null) rep = new TestChargeRep();
                    rep.Copy(from.rep);
                }
                else rep = null;
            }

            return this;
        }
    
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            // The prefix counts UTF-8 bytes, not characters. "abc" writes 3 followed by three
            // bytes, while a two-byte character such as é adds 2 to the count.
            byte[] bvarsesKey = Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(bvarsesKey.Length);
            dest.Write(bvarsesKey);
            byte[] bvarorder = Encoding.UTF8.GetBytes(orderIdx);
            dest.Write(bvarorder.Length);
            dest.Write(bvarorder);
            // Flag byte 1 means a full TestChargeRep follows inline; 0 means nothing follows.
            if (rep != null) { dest.Write((sbyte)1); rep.Write(dest); } else dest.Write((sbyte)0);
            return this;
        }
    
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            // The inner ReadInt32 runs first and supplies the byte count that ReadBytes then
            // consumes.
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            orderIdx = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            sbyte brep = from_.ReadSByte();
            // Any flag other than 1 reads nothing further and leaves rep as it was.
            if (brep == 1) 
            {
                if (rep == null) rep = new TestChargeRep();
                rep.Read(from_);
            }
            return this;
        }
    
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("{ ").Append(GetType().ToString());
            buf.Append(", userIdx:").Append(userIdx.ToString());
            buf.Append(", sessionKey:").Append("\"" + sessionKey + "\"");
            buf.Append(", orderIdx:").Append("\"" + orderIdx + "\"");
            buf.Append(", rep:");
            // The nested reply appears in its XML form inside this single text line.
            if (rep != null) buf.Append(rep.ToStringXml("rep")); else buf.Append("null");
            buf.Append(" }");
            return buf.ToString();
        }
        public string ToStringXml(string name)
        {
            StringBuilder sbeg = new StringBuilder();
            StringBuilder sattr = new StringBuilder();
            StringBuilder sbcd = new StringBuilder();
            sattr.Append(" userIdx=\"").Append(userIdx.ToString()).Append("\"");
            sattr.Append(" sessionKey=\"").Append(sessionKey).Append("\"");
            sattr.Append(" orderIdx=\"").Append(orderIdx).Append("\"");
            if (rep != null) sbcd.Append(rep.ToStringXml("rep"));
            sbeg.Append("<").Append(name).Append(sattr);
            if (sbcd.Length == 0) sbeg.Append("/>");
            else sbeg.Append(">").Append(sbcd).Append("</").Append(name).Append(">");
            return sbeg.ToString();
        }
    }
}
