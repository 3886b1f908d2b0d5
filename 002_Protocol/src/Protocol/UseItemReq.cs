/*
 * Holds one use-item request: userIdx, sessionKey, itemIdx, itemCount, a 64-bit userItemIdx and an
 * optional nested UseItemRep. It moves that request to and from a byte stream through either
 * System.IO binary readers and writers or SelriRex data streams. All four Read and Write overrides
 * use one field order, and the optional rep is preceded by a one-byte presence flag. The InvarRule
 * indices follow that same order, so moving or adding a field means changing all four methods and
 * the tags together. Instances can be refilled: Reuse restores the initial values, and Copy and
 * Read fill an existing rep instead of replacing it.
 */
namespace Protocol
{
    public sealed class UseItemReq : RushPacket
    {
        /// <summary>
        /// Optional nested reply. When it is null, Write sends presence flag 0 and no rep bytes.
        /// </summary>
        private UseItemRep rep;
        /// <summary>
        /// Every numeric field starts at -1 and Reuse restores -1. sessionKey starts as the empty
        /// string and Reuse restores that too.
        /// </summary>
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private int itemIdx = -1;
        private int itemCount = -1;
        private long userItemIdx = -1;

        public UseItemReq()
        {
        }

        /// <summary>
        /// Copies each field from another request into this one and returns this; copying from
        /// itself or from null changes nothing. A rep on the source is copied into this request's
        /// own rep, which is created first if it is null. A null rep on the source clears this one.
        /// </summary>
        public UseItemReq Copy(UseItemReq from)
        {
            if (this != from && from != null)
            {
                userIdx = from.userIdx;
                sessionKey = from.sessionKey;
                itemIdx = from.itemIdx;
                itemCount = from.itemCount;
                userItemIdx = from.userItemIdx;
                if (from.rep != null)
                {
                    if (rep == null)
                    {
                        rep = new UseItemRep();
                    }

                    rep.Copy(from.rep);
                }
                else
                {
                    rep = null;
                }
            }

            return this;
        }

        /// <summary>
        /// The second InvarRule argument, 0 to 5 across the accessors, is the field's position in
        /// the order Read and Write use. The first argument matches the field's type.
        /// </summary>
        [Invar.InvarRule("int32", "3")]
        public int GetItemCount()
        {
            return itemCount;
        }

        [Invar.InvarRule("int32", "2")]
        public int GetItemIdx()
        {
            return itemIdx;
        }

        [Invar.InvarRule("Protocol.UseItemRep", "5")]
        public UseItemRep GetRep()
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

        [Invar.InvarRule("int64", "4")]
        public long GetUserItemIdx()
        {
            return userItemIdx;
        }

        /// <summary>
        /// Reads in the order Write emits: a 4-byte userIdx, a 4-byte byte count followed by that
        /// many UTF-8 bytes, itemIdx, itemCount, an 8-byte userItemIdx, then a signed presence
        /// byte. With an empty session key and no rep, the whole request is 25 bytes
        /// (4+4+0+4+4+8+1).
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            // ReadBytes returns fewer bytes than asked if the stream ends first, and GetString
            // decodes whatever came back.
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            itemIdx = from_.ReadInt32();
            itemCount = from_.ReadInt32();
            userItemIdx = from_.ReadInt64();
            // Only a flag of exactly 1 reads a rep. Any other value leaves rep as it was,
            // including an object kept from an earlier Read or Copy.
            if (from_.ReadSByte() == 1)
            {
                // An existing rep is overwritten in place rather than replaced.
                if (rep == null)
                {
                    rep = new UseItemRep();
                }

                rep.Read(from_);
            }

            return this;
        }

        /// <summary>
        /// Resets every scalar field to its initial value and returns this for chaining. A present
        /// rep is reset through its own Reuse but kept, so Write still emits presence flag 1 and
        /// the reset rep afterwards.
        /// </summary>
        public UseItemReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            itemIdx = -1;
            itemCount = -1;
            userItemIdx = -1;
            if (rep != null)
            {
                rep.Reuse();
            }

            return this;
        }

        [Invar.InvarRule("int32", "3")]
        public UseItemReq SetItemCount(int value)
        {
            itemCount = value;
            return this;
        }

        [Invar.InvarRule("int32", "2")]
        public UseItemReq SetItemIdx(int value)
        {
            itemIdx = value;
            return this;
        }

        /// <summary>
        /// Stores the given reference itself, so later changes to that object show up in this
        /// request. Passing null makes Write send flag 0.
        /// </summary>
        [Invar.InvarRule("Protocol.UseItemRep", "5")]
        public UseItemReq SetRep(UseItemRep value)
        {
            rep = value;
            return this;
        }

        [Invar.InvarRule("string", "1")]
        public UseItemReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public UseItemReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }

        [Invar.InvarRule("int64", "4")]
        public UseItemReq SetUserItemIdx(long value)
        {
            userItemIdx = value;
            return this;
        }

        /// <summary>
        /// Builds a one-line debug form: the type name, then each field as name:value in wire
        /// order. The session key appears in double quotes, and rep is rendered through its
        /// ToStringXml with tag name rep, or as the word null.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder to_ = new System.Text.StringBuilder();
            to_.Append("{ ");
            to_.Append(GetType().ToString());
            to_.Append(", userIdx:");
            to_.Append(userIdx.ToString());
            to_.Append(", sessionKey:");
            to_.Append("\"" + sessionKey + "\"");
            to_.Append(", itemIdx:");
            to_.Append(itemIdx.ToString());
            to_.Append(", itemCount:");
            to_.Append(itemCount.ToString());
            to_.Append(", userItemIdx:");
            to_.Append(userItemIdx.ToString());
            to_.Append(", rep:");
            if (rep != null)
            {
                to_.Append(rep.ToStringXml("rep"));
            }
            else
            {
                to_.Append("null");
            }

            to_.Append(" }");
            return to_.ToString();
        }

        /// <summary>
        /// Renders the request as one XML element named by name, with the five scalar fields as
        /// attributes in wire order. For example, a fresh instance with name req gives &lt;req
        /// userIdx="-1" sessionKey="" itemIdx="-1" itemCount="-1" userItemIdx="-1"/&gt;. A present
        /// rep becomes a child element named rep, and the tag is then closed with &lt;/req&gt;
        /// instead of self-closing.
        /// </summary>
        public string ToStringXml(string name)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            System.Text.StringBuilder tagValue = new System.Text.StringBuilder();
            System.Text.StringBuilder tagBody = new System.Text.StringBuilder();
            tagValue.Append(" userIdx=\"");
            tagValue.Append(userIdx.ToString());
            tagValue.Append("\"");
            tagValue.Append(" sessionKey=\"");
            tagValue.Append(sessionKey);
            tagValue.Append("\"");
            tagValue.Append(" itemIdx=\"");
            tagValue.Append(itemIdx.ToString());
            tagValue.Append("\"");
            tagValue.Append(" itemCount=\"");
            tagValue.Append(itemCount.ToString());
            tagValue.Append("\"");
            tagValue.Append(" userItemIdx=\"");
            tagValue.Append(userItemIdx.ToString());
            tagValue.Append("\"");
            if (rep != null)
            {
                tagBody.Append(rep.ToStringXml("rep"));
            }

            builder.Append("<");
            builder.Append(name);
            builder.Append(tagValue);
            if (tagBody.Length == 0)
            {
                builder.Append("/>");
            }
            else
            {
                builder.Append(">");
                builder.Append(tagBody);
                builder.Append("</");
                builder.Append(name);
                builder.Append(">");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Writes fields in the order both Read overloads expect. The string goes out as its UTF-8
        /// byte count followed by those bytes; for example, a key of ab is written as the length 2
        /// and then 2 bytes.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest)
        {
            dest.Write(userIdx);
            byte[] sessionKeyValue = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            // The prefix counts encoded bytes, not characters, so a key whose characters take
            // several UTF-8 bytes has a prefix larger than its Length.
            dest.Write(sessionKeyValue.Length);
            dest.Write(sessionKeyValue);
            dest.Write(itemIdx);
            dest.Write(itemCount);
            dest.Write(userItemIdx);
            // The presence byte must come before the rep's own bytes, because Read decides from it
            // whether to read a rep at all.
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
        /// Same field order as the BinaryReader overload, but the presence flag is read as an
        /// unsigned byte. This matches the unsigned byte that the data-stream Write sends.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            itemIdx = from_.ReadInt32();
            itemCount = from_.ReadInt32();
            userItemIdx = from_.ReadInt64();
            if (from_.ReadByte() == 1)
            {
                if (rep == null)
                {
                    rep = new UseItemRep();
                }

                rep.Read(from_);
            }

            // Called only after the rep has been read, so the request handed to ReceiveMessage has
            // every field filled.
            WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }

        /// <summary>
        /// Mirrors the BinaryWriter overload but with an unsigned presence byte. It passes the
        /// request to WriteLogToFile.Instance.SendMessage after all bytes have been written.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            byte[] sessionKeyValue = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(sessionKeyValue.Length);
            dest.Write(sessionKeyValue);
            dest.Write(itemIdx);
            dest.Write(itemCount);
            dest.Write(userItemIdx);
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
