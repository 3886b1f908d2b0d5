/*
 * Carries a request to buy itemNum units of the item itemIdx, with the user index, the session key
 * and an optional nested BuyItemCountRep reply. Reuse resets every field to -1 or empty and
 * resets, but keeps, the reply object. Copy takes the fields from another request and deep-copies
 * the reply into its own instance. On the wire the order is user index, length-prefixed UTF-8
 * session key, item index, item count, a one-byte presence flag, then the reply when the flag is
 * 1. The DataStreamReader/DataStreamWriter overloads use the same layout and then log the packet
 * through WriteLogToFile.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Buys itemNum of a counted item.
    /// </summary>
    public sealed class BuyItemCountReq : RushPacket
    {
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private int itemIdx = -1;
        private int itemNum = -1;
        private BuyItemCountRep rep;

        public BuyItemCountReq() {}

        public BuyItemCountReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            itemIdx = -1;
            itemNum = -1;
            // The reply is reset in place, so a reused request keeps the same reply instance.
            if (rep != null) { rep.Reuse(); }
            return this;
        }

        public BuyItemCountReq Copy(BuyItemCountReq from)
        {
            // Copying from itself or from null leaves the request unchanged.
            if (this == from || from == null) { return this; }
            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            itemIdx = from.itemIdx;
            itemNum = from.itemNum;
            // A null source reply clears ours. Otherwise the reply is copied into our own
            // instance, created if needed, so the two requests never share a reply object.
            if (from.rep == null) { rep = null; }
            else { if (rep == null) { rep = new BuyItemCountRep(); } rep.Copy(from.rep); }
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx() { return userIdx; }
        [Invar.InvarRule("int32", "0")]
        public BuyItemCountReq SetUserIdx(int value) { userIdx = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey() { return sessionKey; }
        [Invar.InvarRule("string", "1")]
        public BuyItemCountReq SetSessionKey(string value) { sessionKey = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetItemIdx() { return itemIdx; }
        [Invar.InvarRule("int32", "2")]
        public BuyItemCountReq SetItemIdx(int value) { itemIdx = value; return this; }
        [Invar.InvarRule("int32", "3")]
        public int GetItemNum() { return itemNum; }
        [Invar.InvarRule("int32", "3")]
        public BuyItemCountReq SetItemNum(int value) { itemNum = value; return this; }
        [Invar.InvarRule("Protocol.BuyItemCountRep", "4")]
        public BuyItemCountRep GetRep() { return rep; }
        [Invar.InvarRule("Protocol.BuyItemCountRep", "4")]
        public BuyItemCountReq SetRep(BuyItemCountRep value) { rep = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            // The 4-byte length is read first and gives the number of UTF-8 bytes that follow. An
            // empty key is the length 0 followed by no bytes.
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            itemIdx = from_.ReadInt32();
            itemNum = from_.ReadInt32();
            // Only a flag of exactly 1 means a reply follows. With any other value, no bytes are
            // consumed and rep keeps its previous content.
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new BuyItemCountRep(); } rep.Read(from_); }
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(itemIdx);
            dest.Write(itemNum);
            // The flag is written as 1 or 0, and the reply's 12 bytes follow only for 1.
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            itemIdx = from_.ReadInt32();
            itemNum = from_.ReadInt32();
            if (from_.ReadSByte() == 1) { if (rep == null) { rep = new BuyItemCountRep(); } rep.Read(from_); }
            // The log call runs after all fields, including the reply, have been read.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            { byte[] _s = Encoding.UTF8.GetBytes(sessionKey); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(itemIdx);
            dest.Write(itemNum);
            dest.Write(rep != null ? (sbyte)1 : (sbyte)0);
            if (rep != null) { rep.Write(dest); }
            // The send log comes after the whole packet has been written.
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
            b.Append(", itemIdx:").Append(itemIdx);
            b.Append(", itemNum:").Append(itemNum);
            // The reply is printed in its XML form, or as null when absent.
            b.Append(", rep:").Append(rep != null ? rep.ToStringXml("rep") : "null");
            return b.Append(" }").ToString();
        }

    }
}
