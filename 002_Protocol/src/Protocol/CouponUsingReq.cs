/*
 * Carries a request to redeem a coupon code, together with the user index, the session key and an
 * optional nested CouponUsingRep reply. Reuse resets the fields to -1 and empty strings and resets
 * any reply in place. Copy copies the fields and deep-copies the reply into its own instance. The
 * wire order is user index, session key, coupon code, a one-byte reply flag, then the reply when
 * the flag is 1, with each string written as a 4-byte length followed by UTF-8 bytes. The
 * DataStreamReader/DataStreamWriter overloads repeat this layout and log the packet through
 * WriteLogToFile.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Uses a coupon code.
    /// </summary>
    public sealed class CouponUsingReq : RushPacket
    {
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private string couponCode = string.Empty;
        private CouponUsingRep rep;

        public CouponUsingReq() {}

        public CouponUsingReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            couponCode = string.Empty;
            // The reply keeps its instance but has its code and reward list cleared.
            if (rep != null) { rep.Reuse(); }
            return this;
        }

        public CouponUsingReq Copy(CouponUsingReq from)
        {
            // Copying from itself or from null leaves the request unchanged.
            if (this == from || from == null) { return this; }
            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            couponCode = from.couponCode;
            // A null source reply clears ours. Otherwise CouponUsingRep.Copy fills our own
            // instance, created if missing.
            if (from.rep == null) { rep = null; }
            else { if (rep == null) { rep = new CouponUsingRep(); } rep.Copy(from.rep); }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx() { return userIdx; }
        [Invar.InvarRule("int32", "0")]
        public CouponUsingReq SetUserIdx(int value) { userIdx = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey() { return sessionKey; }
        [Invar.InvarRule("string", "1")]
        public CouponUsingReq SetSessionKey(string value) { sessionKey = value; return this; }
        [Invar.InvarRule("string", "2")]
        public string GetCouponCode() { return couponCode; }
        [Invar.InvarRule("string", "2")]
        public CouponUsingReq SetCouponCode(string value) { couponCode = value; return this; }
        [Invar.InvarRule("Protocol.CouponUsingRep", "3")]
        public CouponUsingRep GetRep() { return rep; }
        [Invar.InvarRule("Protocol.CouponUsingRep", "3")]
        public CouponUsingReq SetRep(CouponUsingRep value) { rep = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            // The coupon code uses the same length-then-bytes form as the session key and must
            // come right after it. For example, "X1" is the length 2 followed by two bytes.
            couponCode = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            // Only a flag of exactly 1 parses a reply. Other values consume nothing more and leave
            // rep unchanged.
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new CouponUsingRep(); } rep.Read(from_); }
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(couponCode); dest.Write(_s.Length); dest.Write(_s); }
            // The flag is written before the reply so Read can decide whether to parse one.
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            couponCode = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new CouponUsingRep(); } rep.Read(from_); }
            // The log call comes after the whole packet, including any reply, has been read.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            { byte[] _s = Encoding.UTF8.GetBytes(couponCode); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            // The packet is logged only after all of its bytes have been written.
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", userIdx:").Append(userIdx);
            // A non-empty session key is masked as ***, and an empty one prints as empty quotes.
            b.Append(", sessionKey:\"").Append(string.IsNullOrEmpty(sessionKey) ? sessionKey : "***").Append("\"");
            // The coupon code is printed as is, without masking.
            b.Append(", couponCode:\"").Append(couponCode).Append("\"");
            // The reply appears in its XML form, listing its reward entries, or as null.
            b.Append(", rep:").Append(rep != null ? rep.ToStringXml("rep") : "null");
            return b.Append(" }").ToString();
        }

    }
}
