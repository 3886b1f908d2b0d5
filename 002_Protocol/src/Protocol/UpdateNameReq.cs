/*
 * Carries a user index, a session key, a name, a gender flag and an optional nested UpdateNameRep.
 * It serializes them over either BinaryWriter/BinaryReader or the SelriRex stream pair. Strings
 * travel as a 4-byte UTF-8 byte count plus bytes, and the nested reply follows a one-byte presence
 * flag: sbyte on the BinaryWriter path, byte on the SelriRex path. Each path writes and reads the
 * nested reply with the overload of its own stream kind. Reuse and Copy refill an existing nested
 * instance where possible.
 */
using System.IO;
using System.Text;

namespace Protocol
{
    public sealed class UpdateNameReq : RushPacket
    {
        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx() { return userIdx; }
        [Invar.InvarRule("string", "1")]
        public string GetSessionKey() { return sessionKey; }
        [Invar.InvarRule("string", "2")]
        public string GetName() { return name; }
        [Invar.InvarRule("bool", "3")]
        public bool GetGender() { return gender; }
        [Invar.InvarRule("Protocol.UpdateNameRep", "4")]
        public UpdateNameRep GetRep() { return rep; }

        private int userIdx = -1;
        private string sessionKey = "";
        private string name = "";
        private bool gender;
        /// <summary>
        /// Stays null until it is set, copied or read with flag 1. Every writer and renderer checks
        /// it first.
        /// </summary>
        private UpdateNameRep rep;
    
        public UpdateNameReq()
        {
        }

        public UpdateNameReq Reuse()
        {
            userIdx = -1;
            sessionKey = "";
            name = "";
            gender = false;
            // Keeps the nested object and clears its fields, so GetRep stays non-null after Reuse
            // if it was before.
            if(rep != null) rep.Reuse();
            return this;
        }
    
        [Invar.InvarRule("int32", "0")]
        public UpdateNameReq SetUserIdx(int value)
        {
            userIdx = value;
            return this;
        }
    
        [Invar.InvarRule("string", "1")]
        public UpdateNameReq SetSessionKey(string value)
        {
            sessionKey = value;
            return this;
        }
    
        [Invar.InvarRule("string", "2")]
        public UpdateNameReq SetName(string value)
        {
            name = value;
            return this;
        }
    
        [Invar.InvarRule("bool", "3")]
        public UpdateNameReq SetGender(bool value)
        {
            gender = value;
            return this;
        }
    
        [Invar.InvarRule("Protocol.UpdateNameRep", "4")]
        public UpdateNameReq SetRep(UpdateNameRep value)
        {
            rep = value;
            return this;
        }
    
        /// <summary>
        /// Scalars and strings are assigned directly. A source reply is copied into this instance's
        /// own UpdateNameRep, created on demand, and a source with no reply leaves this one with
        /// none. A null or self source changes nothing.
        /// </summary>
        public UpdateNameReq Copy(UpdateNameReq from)
        {
            if(this != from && from != null)
            {
                userIdx = from.userIdx;
                sessionKey = from.sessionKey;
                name = from.name;
                gender = from.gender;
                if (from.rep != null)
                {
                    if (rep == null) rep = new UpdateNameRep();
                    rep.Copy(from.rep);
                }
                else rep = null;
            }

            return this;
        }
    
        /// <summary>
        /// Example: userIdx 5, key "k", name "ab", gender true and no reply give 4 + (4+1) + (4+2)
        /// + 1 + 1 = 17 bytes.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(userIdx);
            byte[] bvarsesKey = Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(bvarsesKey.Length);
            dest.Write(bvarsesKey);
            byte[] bvarname = Encoding.UTF8.GetBytes(name);
            dest.Write(bvarname.Length);
            dest.Write(bvarname);
            dest.Write(gender);
            if (rep != null) { dest.Write((sbyte)1); rep.Write(dest); } else dest.Write((sbyte)0);
            return this;
        }
    
        public override RushPacket Read(BinaryReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            gender = from_.ReadBoolean();
            // Only flag value 1 triggers reading a nested reply; any other value leaves rep
            // untouched.
            sbyte brep = from_.ReadSByte();
            if (brep == 1) 
            {
                if (rep == null) rep = new UpdateNameRep();
                rep.Read(from_);
            }
            return this;
        }
    
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("{ ").Append(GetType().ToString());
            buf.Append(", userIdx:").Append(userIdx.ToString());
            // Here the session key is printed as "***", while ToStringXml writes its stored value.
            buf.Append(", sessionKey:").Append("\"***\"");
            buf.Append(", name:").Append("\"" + name + "\"");
            buf.Append(", gender:").Append(gender.ToString());
            buf.Append(", rep:");
            if (rep != null) buf.Append(rep.ToStringXml("rep")); else buf.Append("null");
            buf.Append(" }");
            return buf.ToString();
        }
        /// <summary>
        /// As in UpdateNameRep, the parameter hides the name field, so this.name fills the
        /// attribute and name is the tag. A present reply becomes a child rep element, and the
        /// outer element then gets a closing tag instead of self-closing.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder sbeg = new StringBuilder();
            StringBuilder sattr = new StringBuilder();
            StringBuilder sbcd = new StringBuilder();
            sattr.Append(" userIdx=\"").Append(userIdx.ToString()).Append("\"");
            sattr.Append(" sessionKey=\"").Append(sessionKey).Append("\"");
            sattr.Append(" name=\"").Append(this.name).Append("\"");
            sattr.Append(" gender=\"").Append(gender.ToString()).Append("\"");
            if (rep != null) sbcd.Append(rep.ToStringXml("rep"));
            sbeg.Append("<").Append(name).Append(sattr);
            if (sbcd.Length == 0) sbeg.Append("/>");
            else sbeg.Append(">").Append(sbcd).Append("</").Append(name).Append(">");
            return sbeg.ToString();
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(userIdx);
            byte[] bvarsesKey = Encoding.UTF8.GetBytes(sessionKey);
            dest.Write(bvarsesKey.Length);
            dest.Write(bvarsesKey);
            byte[] bvarname = Encoding.UTF8.GetBytes(name);
            dest.Write(bvarname.Length);
            dest.Write(bvarname);
            dest.Write(gender);
            // On this path the presence flag is a plain byte, which the SelriRex Read takes back
            // with ReadByte.
            if (rep != null) { dest.Write((byte)1); rep.Write(dest); } else dest.Write((byte)0);
            Log.Logger.Error("{0}", "write____UpdateNameReq___" + ToString());
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            userIdx = from_.ReadInt32();
            sessionKey = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            name = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            gender = from_.ReadBoolean();
            // Pairs with the byte flag written by the SelriRex Write, not the sbyte of the
            // BinaryWriter path.
            byte brep = from_.ReadByte();
            if (brep == 1) 
            {
                if (rep == null) rep = new UpdateNameRep();
                rep.Read(from_);
            }
            // Logged after the nested reply is read, so the line shows it in XML form.
            Log.Logger.Error("{0}", "Read____UpdateNameReq___" + ToString());
            return this;
        }
    }
}
