/*
 * Holds a request made of userIdx, a UTF-8 sessionKey, pvePointIdx, a list of Int32 partner
 * indexes and an optional nested PveBeginRep. It serializes these in that order through
 * BinaryReader/BinaryWriter and DataStreamReader/DataStreamWriter overloads. The list is written
 * as a four-byte count plus its values, and rep is preceded by a one-byte flag that is 1 only when
 * rep is present. The DataStream pair also reports each finished packet to WriteLogToFile. Copy,
 * Read and Reuse refill the existing partnerIdx list and, when one exists, the existing rep object
 * instead of allocating new ones.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using SelriRex;
namespace Protocol
{
    public sealed class PveBeginReq : RushPacket
    {
        public PveBeginReq()
        {
        }
        /// <summary>
        /// Self or null leaves this instance unchanged. partnerIdx is refilled in place. A source
        /// rep is copied through PveBeginRep.Copy into this instance's own reply object, which is
        /// created if absent. rep becomes null when the source has none.
        /// </summary>
        public PveBeginReq Copy(PveBeginReq from)
        {
            if (this == from || from == null)
            {
                return this;
            }
            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            pvePointIdx = from.pvePointIdx;
            partnerIdx.Clear();
            partnerIdx.AddRange(from.partnerIdx);
            if (from.rep != null)
            {
                if (rep == null)
                {
                    rep = new PveBeginRep();
                }
                rep.Copy(from.rep);
            }
            else
            {
                rep = null;
            }
            return this;
        }
        /// <summary>
        /// The second InvarRule argument matches the field's position in the Read/Write order:
        /// userIdx 0, sessionKey 1, pvePointIdx 2, partnerIdx 3, rep 4.
        /// </summary>
        [Invar.InvarRule("vec<int32>", "3")]
        public List<int> GetPartnerIdx()
        {
            return partnerIdx;
        }
        [Invar.InvarRule("int32", "2")]
        public int GetPvePointIdx()
        {
            return pvePointIdx;
        }
        [Invar.InvarRule("Protocol.PveBeginRep", "4")]
        public PveBeginRep GetRep()
        {
            return rep;
        }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey()
        {
            return sessionKey;
        }
        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx()
        {
            return userIdx;
        }
        /// <summary>
        /// Reads in Write order. For sessionKey "ab", partnerIdx [3, 7] and no rep, the stream
        /// holds userIdx, length 2, two key bytes, pvePointIdx, count 2, then 3 and 7, then flag 0.
        /// When the flag is not 1, rep is left untouched, so an earlier reply object survives the
        /// read.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            pvePointIdx = from_.ReadInt32();
            partnerIdx.Clear();
            for (uint size_ = from_.ReadUInt32(), i_ = 0; i_ < size_; ++i_)
            {
                int e_ = from_.ReadInt32();
                partnerIdx.Add(e_);
            }
            if (from_.ReadSByte() == 1)
            {
                if (rep == null)
                {
                    rep = new PveBeginRep();
                }
                rep.Read(from_);
            }
            return this;
        }
        /// <summary>
        /// Resets the scalars and empties partnerIdx in place. rep is reset through
        /// PveBeginRep.Reuse and kept, so a later Read can fill it without allocating.
        /// </summary>
        public PveBeginReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            pvePointIdx = -1;
            partnerIdx.Clear();
            if (rep != null)
            {
                rep.Reuse();
            }
            return this;
        }
        /// <summary>
        /// Keeps the caller's list object, not a copy. It must not be null, since Write, ToString
        /// and ToStringXml read its Count directly. Reuse, Read and Copy will clear it.
        /// </summary>
        [Invar.InvarRule("vec<int32>", "3")]
        public PveBeginReq SetPartnerIdx(List<int> value)
        {
            partnerIdx = value;
            return this;
        }
        [Invar.InvarRule("int32", "2")]
        public PveBeginReq SetPvePointIdx(int value)
        {
            pvePointIdx = value;
            return this;
        }
        [Invar.InvarRule("Protocol.PveBeginRep", "4")]
        public PveBeginReq SetRep(PveBeginRep value)
        {
            rep = value;
            return this;
        }
        [Invar.InvarRule("string", "1")]
        public PveBeginReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }
        [Invar.InvarRule("int32", "0")]
        public PveBeginReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }
        /// <summary>
        /// partnerIdx appears only as its count, and a present rep appears in its XML form.
        /// </summary>
        public override string ToString()
        {
            StringBuilder inspect_ = new StringBuilder();
            inspect_.Append("{ ");
            inspect_.Append(GetType().ToString());
            inspect_.Append(", userIdx:");
            inspect_.Append(userIdx.ToString());
            inspect_.Append(", sessionKey:");
            inspect_.Append("\"" + sessionKey + "\"");
            inspect_.Append(", pvePointIdx:");
            inspect_.Append(pvePointIdx.ToString());
            inspect_.Append(", partnerIdx:");
            inspect_.Append("(" + partnerIdx.Count + ")");
            inspect_.Append(", rep:");
            if (rep != null)
            {
                inspect_.Append(rep.ToStringXml("rep"));
            }
            else
            {
                inspect_.Append("null");
            }
            inspect_.Append(" }");
            return inspect_.ToString();
        }
        /// <summary>
        /// partnerIdx items become n1 elements, followed by rep's XML. The element is self-closing
        /// only when the list is empty and rep is null.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder tag_ = new StringBuilder();
            StringBuilder attr_ = new StringBuilder();
            StringBuilder elem_ = new StringBuilder();
            attr_.Append(" userIdx=\"");
            attr_.Append(userIdx.ToString());
            attr_.Append("\"");
            attr_.Append(" sessionKey=\"");
            attr_.Append(sessionKey);
            attr_.Append("\"");
            attr_.Append(" pvePointIdx=\"");
            attr_.Append(pvePointIdx.ToString());
            attr_.Append("\"");
            if (partnerIdx.Count > 0)
            {
                elem_.Append("<partnerIdx>");
                foreach (int item_ in partnerIdx)
                {
                    elem_.Append("<n1 value=\"");
                    elem_.Append(item_.ToString());
                    elem_.Append("\">");
                }
                elem_.Append("</partnerIdx>");
            }
            if (rep != null)
            {
                elem_.Append(rep.ToStringXml("rep"));
            }
            tag_.Append("<");
            tag_.Append(name);
            tag_.Append(attr_);
            if (elem_.Length == 0)
            {
                tag_.Append("/>");
            }
            else
            {
                tag_.Append(">");
                tag_.Append(elem_);
                tag_.Append("</");
                tag_.Append(name);
                tag_.Append(">");
            }
            return tag_.ToString();
        }
        /// <summary>
        /// For sessionKey "ab", partnerIdx [3, 7] and rep null, this writes 4 + 4 + 2 + 4 + 4 + 8 +
        /// 1 = 27 bytes. A present rep adds its full PveBeginRep layout after a flag of 1.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            byte[] bytes_ = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(bytes_.Length);
            dest.Write(bytes_);
            dest.Write(pvePointIdx);
            dest.Write(partnerIdx.Count);
            foreach (int item_ in partnerIdx)
            {
                dest.Write(item_);
            }
            if (rep != null)
            {
                dest.Write((sbyte)1);
                rep.Write(dest);
            }
            else
            {
                dest.Write((sbyte)0);
            }
            return this;
        }
        /// <summary>
        /// Optional nested reply; it appears on the wire only after a flag byte of 1.
        /// </summary>
        private PveBeginRep rep;
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private int pvePointIdx = -1;
        private List<int> partnerIdx = new List<int>();
        /// <summary>
        /// Reads the flag as an unsigned byte to match the DataStreamWriter overload, then hands
        /// the packet to WriteLogToFile.Instance.ReceiveMessage. The nested PveBeginRep DataStream
        /// read does not log, so only this outer request is reported.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            pvePointIdx = from_.ReadInt32();
            partnerIdx.Clear();
            for (uint size_ = from_.ReadUInt32(), i_ = 0; i_ < size_; ++i_)
            {
                int e_ = from_.ReadInt32();
                partnerIdx.Add(e_);
            }
            if (from_.ReadByte() == 1)
            {
                if (rep == null)
                {
                    rep = new PveBeginRep();
                }
                rep.Read(from_);
            }
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        /// <summary>
        /// Writes the same layout with an unsigned flag byte. WriteLogToFile.Instance.SendMessage
        /// is called only after the nested rep, if any, has been written.
        /// </summary>
        public override RushPacket Write(DataStreamWriter dest)
        {
            dest.Write(userIdx);
            byte[] bytes_ = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(bytes_.Length);
            dest.Write(bytes_);
            dest.Write(pvePointIdx);
            dest.Write(partnerIdx.Count);
            foreach (int item_ in partnerIdx)
            {
                dest.Write(item_);
            }
            if (rep != null)
            {
                dest.Write((byte)1);
                rep.Write(dest);
            }
            else
            {
                dest.Write((byte)0);
            }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }
    }
}
