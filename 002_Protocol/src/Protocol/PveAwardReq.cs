/*
 * Holds a request made of four scalar fields and an optional nested PveAwardRep. It moves that
 * request between memory and bytes through two Read/Write pairs, one for BinaryReader/BinaryWriter
 * and one for DataStreamReader/DataStreamWriter. Both pairs use the same order: userIdx, then
 * sessionKey as an Int32 byte count plus UTF-8 bytes, then pveIdx, levelNum, and a one-byte flag
 * that is 1 only when rep follows. Each Read must consume exactly what the matching Write
 * produced, so a change to the order or the flag has to be made in all four methods. Setters
 * return this for chaining, and Reuse prepares an instance for another round.
 */
using System.IO;
using System.Text;
using SelriRex;
namespace Protocol
{
    public sealed class PveAwardReq : RushPacket
    {
        public PveAwardReq()
        {
        }
        /// <summary>
        /// Passing this instance or null returns it unchanged. A non-null source rep is copied
        /// through PveAwardRep.Copy into this instance's own rep, which is created first when it is
        /// null. A null source rep sets rep to null here.
        /// </summary>
        public PveAwardReq Copy(PveAwardReq from)
        {
            if (this == from || from == null)
            {
                return this;
            }
            userIdx = from.userIdx;
            sessionKey = from.sessionKey;
            pveIdx = from.pveIdx;
            levelNum = from.levelNum;
            if (from.rep != null)
            {
                if (rep == null)
                {
                    rep = new PveAwardRep();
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
        /// userIdx 0, sessionKey 1, pveIdx 2, levelNum 3, rep 4.
        /// </summary>
        [Invar.InvarRule("int32", "3")]
        public int GetLevelNum()
        {
            return levelNum;
        }
        [Invar.InvarRule("int32", "2")]
        public int GetPveIdx()
        {
            return pveIdx;
        }
        [Invar.InvarRule("Protocol.PveAwardRep", "4")]
        public PveAwardRep GetRep()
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
        /// The length prefix is read before the string bytes, so a prefix of 3 followed by the
        /// bytes of "abc" yields sessionKey "abc". When the flag is not 1, rep is left as it was,
        /// so a reused instance keeps any earlier reply object.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            pveIdx = from_.ReadInt32();
            levelNum = from_.ReadInt32();
            if (from_.ReadSByte() == 1)
            {
                if (rep == null)
                {
                    rep = new PveAwardRep();
                }
                rep.Read(from_);
            }
            return this;
        }
        /// <summary>
        /// Restores the field defaults of -1 and an empty string. An existing rep is reset through
        /// its own Reuse and kept, so the next Read can fill it without allocating.
        /// </summary>
        public PveAwardReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            pveIdx = -1;
            levelNum = -1;
            if (rep != null)
            {
                rep.Reuse();
            }
            return this;
        }
        [Invar.InvarRule("int32", "3")]
        public PveAwardReq SetLevelNum(int value)
        {
            levelNum = value;
            return this;
        }
        [Invar.InvarRule("int32", "2")]
        public PveAwardReq SetPveIdx(int value)
        {
            pveIdx = value;
            return this;
        }
        [Invar.InvarRule("Protocol.PveAwardRep", "4")]
        public PveAwardReq SetRep(PveAwardRep value)
        {
            rep = value;
            return this;
        }
        [Invar.InvarRule("string", "1")]
        public PveAwardReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }
        [Invar.InvarRule("int32", "0")]
        public PveAwardReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }
        /// <summary>
        /// Produces one line such as { Protocol.PveAwardReq, userIdx:5, sessionKey:"abc", ... }. A
        /// present rep is embedded in its XML form.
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
            inspect_.Append(", pveIdx:");
            inspect_.Append(pveIdx.ToString());
            inspect_.Append(", levelNum:");
            inspect_.Append(levelNum.ToString());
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
        /// Scalars become attributes of an element named by the caller. Only rep can supply child
        /// content, so with rep null the result is self-closing, e.g. &lt;req userIdx="5"
        /// sessionKey="abc" pveIdx="2" levelNum="1"/&gt;.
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
            attr_.Append(" pveIdx=\"");
            attr_.Append(pveIdx.ToString());
            attr_.Append("\"");
            attr_.Append(" levelNum=\"");
            attr_.Append(levelNum.ToString());
            attr_.Append("\"");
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
        /// With rep null and sessionKey "abc" this writes 4 + 4 + 3 + 4 + 4 + 1 = 20 bytes. The
        /// prefix counts UTF-8 bytes, not characters. The flag is a signed byte to match ReadSByte.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            byte[] bytes_ = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(bytes_.Length);
            dest.Write(bytes_);
            dest.Write(pveIdx);
            dest.Write(levelNum);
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
        /// Optional nested reply; when null, the flag byte on the wire is 0 and nothing follows it.
        /// </summary>
        private PveAwardRep rep;
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private int pveIdx = -1;
        private int levelNum = -1;
        /// <summary>
        /// Same layout as the BinaryReader overload, but the flag is read as an unsigned byte, and
        /// the finished packet goes to WriteLogToFile.Instance.ReceiveMessage.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            pveIdx = from_.ReadInt32();
            levelNum = from_.ReadInt32();
            if (from_.ReadByte() == 1)
            {
                if (rep == null)
                {
                    rep = new PveAwardRep();
                }
                rep.Read(from_);
            }
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        /// <summary>
        /// Writes the same layout with an unsigned flag byte, then calls
        /// WriteLogToFile.Instance.SendMessage after every field is written.
        /// </summary>
        public override RushPacket Write(DataStreamWriter dest)
        {
            dest.Write(userIdx);
            byte[] bytes_ = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(bytes_.Length);
            dest.Write(bytes_);
            dest.Write(pveIdx);
            dest.Write(levelNum);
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
