// The file is automatically generated, please do not modify it.

using System.Text;
using SelriRex;

namespace Protocol
{
    /// <summary>
    /// Request carrying a user index, a session key and an optional nested GetFirstChargeRep. On
    /// the wire the rep sits behind a one-byte presence flag, so a request object can also hold the
    /// reply that travels with it.
    /// </summary>
    public sealed class GetFirstChargeReq : RushPacket
    {
        private GetFirstChargeRep rep;
        /// <summary>
        /// -1 and the empty string are what a new or reused request holds until a setter or Read
        /// fills these fields.
        /// </summary>
        private int userIdx = -1;
        private string sessionKey = string.Empty;

        public GetFirstChargeReq()
        {

        }

        /// <summary>
        /// Copies each field into this object and returns it for chaining. Copying from itself or
        /// from null changes nothing. An existing rep object is refilled through its own Copy
        /// rather than replaced, and rep becomes null when the source has none.
        /// </summary>
        public GetFirstChargeReq Copy(GetFirstChargeReq from)
        {
            if (this != from && from != null)
            {
                userIdx = from.userIdx;
                sessionKey = from.sessionKey;
                if (from.rep != null)
                {
                    if (rep == null)
                    {
                        rep = new GetFirstChargeRep();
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
        /// The second InvarRule argument is the field's position in the wire order used by Read and
        /// Write: userIdx 0, sessionKey 1, rep 2.
        /// </summary>
        [Invar.InvarRule("Protocol.GetFirstChargeRep", "2")]
        public GetFirstChargeRep GetRep()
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
        /// Resets userIdx and sessionKey but keeps any rep object and only resets its contents. A
        /// request that once held a rep therefore still writes presence flag 1 after Reuse.
        /// </summary>
        public GetFirstChargeReq Reuse()
        {
            userIdx = -1;
            sessionKey = string.Empty;
            if (rep != null)
            {
                rep.Reuse();
            }
            return this;
        }

        [Invar.InvarRule("Protocol.GetFirstChargeRep", "2")]
        public GetFirstChargeReq SetRep(GetFirstChargeRep value)
        {
            rep = value;
            return this;
        }

        [Invar.InvarRule("string", "1")]
        public GetFirstChargeReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public GetFirstChargeReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }

        public override string ToString()
        {
            StringBuilder tmp = new StringBuilder();
            tmp.Append("{ ");
            tmp.Append(GetType().ToString());
            tmp.Append(", userIdx:");
            tmp.Append(userIdx.ToString());
            tmp.Append(", sessionKey:");
            tmp.Append("\"" + sessionKey + "\"");
            tmp.Append(", rep:");
            // The nested reply appears in its XML form, not its ToString form.
            if (rep != null)
            {
                tmp.Append(rep.ToStringXml("rep"));
            }
            else
            {
                tmp.Append("null");
            }
            tmp.Append(" }");
            return tmp.ToString();
        }

        /// <summary>
        /// Builds an element named by the argument with userIdx and sessionKey as attributes,
        /// appended as they are. With rep null there is no child, so the tag self-closes: userIdx
        /// 5, sessionKey "k" and name "req" give &lt;req userIdx="5" sessionKey="k"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder tmpRet = new StringBuilder();
            StringBuilder tmpAttr = new StringBuilder();
            StringBuilder tmpElem = new StringBuilder();
            tmpAttr.Append(" userIdx=\"");
            tmpAttr.Append(userIdx.ToString());
            tmpAttr.Append("\"");
            tmpAttr.Append(" sessionKey=\"");
            tmpAttr.Append(sessionKey);
            tmpAttr.Append("\"");
            if (rep != null)
            {
                tmpElem.Append(rep.ToStringXml("rep"));
            }
            tmpRet.Append("<");
            tmpRet.Append(name);
            tmpRet.Append(tmpAttr);
            if (tmpElem.Length == 0)
            {
                tmpRet.Append("/>");
            }
            else
            {
                tmpRet.Append(">");
                tmpRet.Append(tmpElem);
                tmpRet.Append("</" + name + ">");
            }
            return tmpRet.ToString();
        }

        /// <summary>
        /// Reads the fields in exactly the order Write emits them: int32 userIdx, int32 byte count,
        /// that many UTF-8 bytes, a flag byte, then the rep. A rep is read only on flag 1; any
        /// other flag leaves the rep field as it was.
        /// </summary>
        public override RushPacket Read(DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            if (from_.ReadByte() == 1)
            {
                if (rep == null)
                {
                    rep = new GetFirstChargeRep();
                }
                (rep as GetFirstChargeRep).Read(from_);
            }
            return this;
        }

        public override RushPacket Write(DataStreamWriter dest)
        {
            dest.Write(userIdx);
            // The length prefix counts UTF-8 bytes, not characters; a key of "é" is written with
            // length 2.
            byte[] arrByteSessionKey = System.Text.Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(arrByteSessionKey.Length);
            dest.Write((byte[])arrByteSessionKey);
            // The flag has to come before the rep so that Read can tell whether a rep follows.
            if (rep != null)
            {
                dest.Write((byte)1);
                (rep as GetFirstChargeRep).Write(dest);
            }
            else
            {
                dest.Write((byte)0);
            }
            return this;
        }
    }
}
