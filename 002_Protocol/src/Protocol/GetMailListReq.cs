/*
 * Sends a user index and session key, optionally followed by an embedded GetMailListRep, and reads
 * the same layout back. Fields go in the order int32 userIdx, an int32 byte length with the UTF-8
 * sessionKey, then a one-byte flag that is 1 when a GetMailListRep follows. Both DataStream
 * overloads hand the packet to WriteLogToFile after reading or writing; the BinaryReader and
 * BinaryWriter pair does not.
 */
using System;

namespace Protocol {

    public sealed class GetMailListReq : RushPacket {

        public GetMailListReq() {
        }

        /// <summary>
        /// Copies rep through GetMailListRep.Copy into an instance this request owns, so the two
        /// requests no longer share a GetMailListRep object. A null source rep sets ours to null.
        /// </summary>
        public GetMailListReq Copy(GetMailListReq from) {
            if( this != from && from != null) {
                this.userIdx = from.userIdx;
                this.sessionKey = from.sessionKey;
                if( from.rep != null) {
                    if( this.rep == null ) { this.rep = new GetMailListRep(); }
                    this.rep.Copy(from.rep);
                } 
                else { this.rep = null; }
            }
            
            return this;
        }

        /// <summary>
        /// The number is the field's slot in the serialized order, with rep last at 2.
        /// </summary>
        [Invar.InvarRule("Protocol.GetMailListRep", "2")]
        public GetMailListRep GetRep() {
            return rep;
        }
        
        [Invar.InvarRule("string", "1")]
        public String GetSessionKey() {
            return sessionKey;
        }
        
        [Invar.InvarRule("int32", "0")]
        public int GetUserIdx() {
            return userIdx;
        }
        
        public override RushPacket Read(System.IO.BinaryReader from_) {

            this.userIdx = from_.ReadInt32();

            {
                // len is the UTF-8 byte count, not the character count. A string of non-ASCII
                // characters takes more bytes than it has characters.
                int len = from_.ReadInt32();
                this.sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(len));
            }

            {
                // Only a flag of exactly 1 reads a nested GetMailListRep. An existing rep object
                // is reused and refilled by its own Read, which clears its map first.
                sbyte _sbyte = from_.ReadSByte();
                if (_sbyte == 1) {
                    if( this.rep == null ) { this.rep = new GetMailListRep(); }
                    this.rep.Read(from_);
                }
            }
            return this;
        }
        
        /// <summary>
        /// Reads the flag as a signed byte, matching the sbyte that the DataStreamWriter overload
        /// writes.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {

            this.userIdx = from_.ReadInt32();

            {
                int len = from_.ReadInt32();
                this.sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(len));
            }

            {
			    sbyte _sbyte = from_.ReadSByte();
                if (_sbyte == 1) {
                    if( this.rep == null ) { this.rep = new GetMailListRep(); }
                    this.rep.Read(from_);
                }
			}
			WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        
        /// <summary>
        /// Keeps the rep object but resets its code to -1 and empties its map. rep therefore stays
        /// non-null, and Write still sends flag 1.
        /// </summary>
        public GetMailListReq Reuse() {
            this.userIdx = -1;
            this.sessionKey = string.Empty;
            if( this.rep != null) { this.rep.Reuse(); }
            
            return this;
        }
        
        [Invar.InvarRule("Protocol.GetMailListRep", "2")]
        public GetMailListReq SetRep(GetMailListRep value) {
            this.rep = value;
            return this;
        }
        
        [Invar.InvarRule("string", "1")]
        public GetMailListReq SetSessionKey(String value) {
            this.sessionKey = value;
            return this;
        }
        
        [Invar.InvarRule("int32", "0")]
        public GetMailListReq SetUserIdx(int value) {
            this.userIdx = value;
            return this;
        }
        
        /// <summary>
        /// rep is nested through its ToStringXml, so its mail entries appear. A null rep prints
        /// null.
        /// </summary>
        public override String ToString() {
            System.Text.StringBuilder _builder = new System.Text.StringBuilder();
            _builder.Append("{ ");
            _builder.Append(this.GetType().ToString());
  
            _builder.Append(", userIdx:");
            _builder.Append(userIdx.ToString());
  
            _builder.Append(", sessionKey:");
            _builder.Append("\"" + sessionKey + "\"");
  
            _builder.Append(", rep:");
            if( rep != null ) { _builder.Append(rep.ToStringXml("rep")); }
            else { _builder.Append("null"); } 
            _builder.Append(" }");
            return _builder.ToString();
        }
        
        /// <summary>
        /// Produces a self-closing element with userIdx and sessionKey attributes when rep is null;
        /// otherwise it wraps rep's element inside. Attribute values are appended as they are,
        /// without escaping.
        /// </summary>
        public string ToStringXml(string name) {
            System.Text.StringBuilder _outer = new System.Text.StringBuilder();
            System.Text.StringBuilder _attributes = new System.Text.StringBuilder();
            System.Text.StringBuilder _members = new System.Text.StringBuilder();
            _attributes.Append(" userIdx=\"");
            _attributes.Append(userIdx.ToString());
            _attributes.Append("\"");
            
            _attributes.Append(" sessionKey=\"");
            _attributes.Append(sessionKey);
            _attributes.Append("\"");

            if( rep != null ) {
                 _members.Append(rep.ToStringXml("rep")); 
            }

            _outer.Append("<");
            _outer.Append(name);
            _outer.Append(_attributes);
            if (_members.Length == 0) {
                _outer.Append("/>");
            } else {
                _outer.Append(">");
                _outer.Append(_members);
                _outer.Append("</");
                _outer.Append(name);
                _outer.Append(">");
            }
            return _outer.ToString();
        }
        
        /// <summary>
        /// Byte layout for userIdx 5, sessionKey "ab" and no rep: four bytes for 5, four bytes for
        /// 2, the two bytes of "ab", then 0. That is 11 bytes in all.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest) {

            dest.Write(this.userIdx);

            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(this.sessionKey);
                dest.Write(bytes.Length);
                dest.Write(bytes);
            }

            // The flag is always written so Read can tell whether a GetMailListRep follows.
            if(rep != null) {
                dest.Write((sbyte)1);
                this.rep.Write(dest);
            } else {
                dest.Write((sbyte)0);
            }
            return this;
        }
        
        /// <summary>
        /// Same order as the BinaryWriter overload. rep is written through the same
        /// DataStreamWriter, so its bytes follow the flag directly.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest) { 
            dest.Write(this.userIdx);

            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(this.sessionKey);
                dest.Write(bytes.Length);
                dest.Write(bytes);
            }

            if(rep != null) {
                dest.Write((sbyte)1);
                this.rep.Write(dest);
            } else {
                dest.Write((sbyte)0);
            }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        /// <summary>
        /// Null by default, giving flag 0 on write.
        /// </summary>
        private GetMailListRep rep;
        private int userIdx = -1;
        private string sessionKey = string.Empty;
    }
}
