/*
 * Carries a user index, a session key string and an optional nested LottoRep. They are serialized
 * as an int32, a length-prefixed UTF-8 string, a presence byte and, when that byte is 1, the
 * LottoRep's six int32 values. Read and Write each have BinaryReader/BinaryWriter and
 * DataStreamReader/DataStreamWriter overloads, and both Write overloads log the writer's ToString
 * at info level after writing. Copy, Reuse and the chained setters manage one instance's state,
 * with rep held as a separate object.
 */
namespace Protocol
{
    using System.IO;
    using System.Text;

    public sealed class LottoReq : RushPacket
    {
        /// <summary>
        /// Optional. Null means no nested reply and is written as a 0 presence byte.
        /// </summary>
        private LottoRep rep;
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        public LottoReq()
        {
        }

        /// <summary>
        /// Copies userIdx and sessionKey, and deep-copies rep into this instance's own LottoRep,
        /// creating one if missing, so Copy itself does not make two requests share a rep. A null
        /// source rep sets ours to null.
        /// </summary>
        public LottoReq Copy(LottoReq from)
        {
            if ((this != from) && (from != null))
            {
                this.userIdx = from.userIdx;
                this.sessionKey = from.sessionKey;
                if (from.rep != null)
                {
                    if (this.rep == null)
                    {
                        this.rep = new LottoRep();
                    }
                    this.rep.Copy(from.rep);
                }
                else
                {
                    this.rep = null;
                }
            }
            return this;
        }

        /// <summary>
        /// Attribute positions 0, 1 and 2 follow the wire order: userIdx, sessionKey, then rep.
        /// </summary>
        [Invar.InvarRule("Protocol.LottoRep", "2")]
        public LottoRep GetRep()
        {
            return this.rep;
        }

        [Invar.InvarRule("string", "1")]
        public string GetSessionKey()
        {
            return this.sessionKey;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx()
        {
            return this.userIdx;
        }

        /// <summary>
        /// Layout: int32 userIdx, int32 byte count n, n UTF-8 bytes, one presence byte, then
        /// LottoRep data if that byte is 1. For userIdx 7, key "ab" and no rep, the bytes are 07 00
        /// 00 00, 02 00 00 00, 61 62, 00.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            this.userIdx = from_.ReadInt32();
            this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            // Any byte other than 1 skips the nested read and leaves rep as it was. An existing
            // rep is refilled in place rather than replaced.
            if (from_.ReadByte() == 1)
            {
                if (this.rep == null)
                {
                    this.rep = new LottoRep();
                }
                this.rep.Read(from_);
            }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            this.userIdx = from_.ReadInt32();
            this.sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadByte() == 1)
            {
                if (this.rep == null)
                {
                    this.rep = new LottoRep();
                }
                this.rep.Read(from_);
            }
            return this;
        }

        /// <summary>
        /// Resets userIdx and sessionKey and resets rep's fields without dropping the object, so a
        /// rep that was set stays non-null after Reuse.
        /// </summary>
        public LottoReq Reuse()
        {
            this.userIdx = -1;
            this.sessionKey = string.Empty;
            if (this.rep != null)
            {
                this.rep.Reuse();
            }
            return this;
        }

        /// <summary>
        /// Stores the reference as given; a later Write serializes it, or writes presence byte 0
        /// when it is null.
        /// </summary>
        [Invar.InvarRule("Protocol.LottoRep", "2")]
        public LottoReq SetRep(LottoRep value)
        {
            this.rep = value;
            return this;
        }

        [Invar.InvarRule("string", "1")]
        public LottoReq SetSessionKey(string value)
        {
            this.sessionKey = value;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public LottoReq SetUserIdx(int value)
        {
            this.userIdx = value;
            return this;
        }

        /// <summary>
        /// Nests rep in its XML form, for example { Protocol.LottoReq, userIdx:7, sessionKey:"ab",
        /// rep:&lt;rep code="0" .../&gt; }, or shows rep:null.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{ ");
            builder.Append(base.GetType().ToString());
            builder.Append(", userIdx:");
            builder.Append(this.userIdx.ToString());
            builder.Append(", sessionKey:");
            builder.Append("\"" + this.sessionKey + "\"");
            builder.Append(", rep:");
            if (this.rep != null)
            {
                builder.Append(this.rep.ToStringXml("rep"));
            }
            else
            {
                builder.Append("null");
            }
            builder.Append(" }");
            return builder.ToString();
        }

        /// <summary>
        /// Without rep the element is self-closing, &lt;name userIdx="7" sessionKey="ab"/&gt;; with
        /// rep it becomes &lt;name ...&gt;&lt;rep .../&gt;&lt;/name&gt;. sessionKey is inserted as
        /// it stands.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder builder = new StringBuilder();
            StringBuilder attributes = new StringBuilder();
            StringBuilder elements = new StringBuilder();
            attributes.Append(" userIdx=\"");
            attributes.Append(this.userIdx.ToString());
            attributes.Append("\"");
            attributes.Append(" sessionKey=\"");
            attributes.Append(this.sessionKey);
            attributes.Append("\"");
            if (this.rep != null)
            {
                elements.Append(this.rep.ToStringXml("rep"));
            }
            builder.Append("<");
            builder.Append(name);
            builder.Append(attributes);
            if (elements.Length == 0)
            {
                builder.Append("/>");
                return builder.ToString();
            }
            builder.Append(">");
            builder.Append(elements);
            builder.Append("</");
            builder.Append(name);
            builder.Append(">");
            return builder.ToString();
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(this.userIdx);
            // The prefix is buffer.Length, the UTF-8 byte count, not the character count: "é"
            // writes a length of 2. Read relies on this count to know how many bytes to take.
            byte[] buffer = Encoding.UTF8.GetBytes(this.sessionKey);
            dest.Write(buffer.Length);
            dest.Write(buffer);
            if (this.rep != null)
            {
                dest.Write((byte)1);
                this.rep.Write(dest);
            }
            else
            {
                dest.Write((byte)0);
            }
            // Runs on every call, after all fields and the optional rep have been written.
            Log.Logger.Info("{0}", ((object)dest).ToString());
            return this;
        }

        /// <summary>
        /// Mirrors the BinaryWriter overload step for step; Read(DataStreamReader) must keep the
        /// same order.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(this.userIdx);
            byte[] buffer = Encoding.UTF8.GetBytes(this.sessionKey);
            dest.Write(buffer.Length);
            dest.Write(buffer);
            if (this.rep != null)
            {
                dest.Write((byte)1);
                this.rep.Write(dest);
            }
            else
            {
                dest.Write((byte)0);
            }
            Log.Logger.Info("{0}", dest.ToString());
            return this;
        }
    }
}
