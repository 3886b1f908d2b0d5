/*
 * Carries a user index, a session key, a device token and an optional nested GetInfoRep, and moves
 * them to and from two kinds of binary stream. Every Read and Write pair uses the same field
 * order: int32 userIdx, then sessionKey and deviceToken as length-prefixed UTF-8, then a one-byte
 * flag saying whether a GetInfoRep follows. Copy, Reuse and the fluent setters all work on the
 * same four private fields, so one instance can be filled, sent, reset and filled again. ToString
 * and ToStringXml give text forms for logging.
 */
using System;

namespace Protocol {

    public sealed class GetInfoReq : RushPacket {

        public GetInfoReq() {
        }

        /// <summary>
        /// Copies the scalar fields and copies rep into a GetInfoRep this request owns, creating
        /// one only when needed. A null source rep sets ours to null. Copying from itself or from
        /// null changes nothing and still returns this.
        /// </summary>
        public GetInfoReq Copy(GetInfoReq from) {
            if( this != from && from != null) {
                this.userIdx = from.userIdx;
                this.sessionKey = from.sessionKey;
                this.deviceToken = from.deviceToken;
                if( from.rep != null) {
                    if( this.rep == null ) { this.rep = new GetInfoRep(); }
                    this.rep.Copy(from.rep);
                } 
                else { this.rep = null; }
            }
            
            return this;
        }

        /// <summary>
        /// The second InvarRule argument matches the field's position on the wire: userIdx 0,
        /// sessionKey 1, deviceToken 2, rep 3.
        /// </summary>
        [Invar.InvarRule("string", "2")]
        public String GetDeviceToken() {
            return deviceToken;
        }

        [Invar.InvarRule("Protocol.GetInfoRep", "3")]
        public GetInfoRep GetRep() {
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
        
        /// <summary>
        /// Must consume exactly what Write(BinaryWriter) produced, in the same order, or every
        /// later field is read from the wrong bytes.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_) {

            this.userIdx = from_.ReadInt32();

            {
                // Each string is an int32 byte count followed by that many UTF-8 bytes. For
                // example, "abc" is the int 3 and then three bytes.
                int len = from_.ReadInt32();
                this.sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(len));
            }

            {
                int len = from_.ReadInt32();
                this.deviceToken = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(len));
            }

            {
                // A flag of 1 means a GetInfoRep follows. Any other value leaves rep as it was, so
                // a reused instance keeps its previous rep object.
                sbyte _sbyte = from_.ReadSByte();
                if (_sbyte == 1) {
                    if( this.rep == null ) { this.rep = new GetInfoRep(); }
                    this.rep.Read(from_);
                }
            }
            Log.Logger.Error("{0}","协议GetInfoReq_________"+ToString());
            return this;
        }
        
        /// <summary>
        /// Restores the initial field values. rep is reset in place rather than dropped, so it
        /// stays non-null and a later Write emits flag 1 and its contents.
        /// </summary>
        public GetInfoReq Reuse() {
            this.userIdx = -1;
            this.sessionKey = string.Empty;
            this.deviceToken = string.Empty;
            if( this.rep != null) { this.rep.Reuse(); }
            
            return this;
        }
        
        [Invar.InvarRule("string", "2")]
        public GetInfoReq SetDeviceToken(String value) {
            this.deviceToken = value;
            return this;
        }
        
        [Invar.InvarRule("Protocol.GetInfoRep", "3")]
        public GetInfoReq SetRep(GetInfoRep value) {
            this.rep = value;
            return this;
        }
        
        [Invar.InvarRule("string", "1")]
        public GetInfoReq SetSessionKey(String value) {
            this.sessionKey = value;
            return this;
        }
        
        [Invar.InvarRule("int32", "0")]
        public GetInfoReq SetUserIdx(int value) {
            this.userIdx = value;
            return this;
        }
        
        /// <summary>
        /// Shows only whether sessionKey is empty, printing *** for any value, while deviceToken is
        /// printed in full. rep is nested in its XML form under the name req.
        /// </summary>
        public override String ToString() {
            System.Text.StringBuilder _builder = new System.Text.StringBuilder();
            _builder.Append("{ ");
            _builder.Append(this.GetType().ToString());
  
            _builder.Append(", userIdx:");
            _builder.Append(userIdx.ToString());
  
            _builder.Append(", sessionKey:");
            _builder.Append(string.IsNullOrEmpty(sessionKey) ? "\"\"" : "\"***\"");
  
            _builder.Append(", deviceToken:");
            _builder.Append("\"" + deviceToken + "\"");
  
            _builder.Append(", rep:");
            if( rep != null ) { _builder.Append(rep.ToStringXml("req")); }
            else { _builder.Append("null"); } 
            _builder.Append(" }");
            return _builder.ToString();
        }
        
        /// <summary>
        /// Builds one element with the caller's name and the three scalars as attributes. It
        /// self-closes when rep is null; otherwise rep's element is placed inside.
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
            
            _attributes.Append(" deviceToken=\"");
            _attributes.Append(deviceToken);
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
        /// With BinaryWriter an int is four bytes, so a packet with empty strings and no rep is
        /// 4+4+4+1 = 13 bytes. UTF8.GetBytes throws on a null string, so both strings must be
        /// non-null here.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest) {

            dest.Write(this.userIdx);

            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(this.sessionKey);
                dest.Write(bytes.Length);
                dest.Write(bytes);
            }

            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(this.deviceToken);
                dest.Write(bytes.Length);
                dest.Write(bytes);
            }

            // The flag byte is written even when rep is null, so the reader always knows whether
            // to read a nested packet.
            if(rep != null) {
                dest.Write((sbyte)1);
                this.rep.Write(dest);
            } else {
                dest.Write((sbyte)0);
            }
            return this;
        }
        
        
        /// <summary>
        /// Mirrors the BinaryReader overload, but reads the flag as an unsigned byte to match the
        /// byte that the DataStreamWriter overload writes. Both sides must agree on this width.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            Log.Logger.Info("{0}","GetInfoReq_______**************________Read_______开始"+ToString());
            this.userIdx = from_.ReadInt32();

            {
                int len = from_.ReadInt32();
                this.sessionKey = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(len));
            }

            {
                int len = from_.ReadInt32();
                this.deviceToken = System.Text.Encoding.UTF8.GetString(from_.ReadBytes(len));
            }

            {
			    int _byte = from_.ReadByte();
                if (_byte == 1) {
                    if( this.rep == null ) { this.rep = new GetInfoRep(); }
                    this.rep.Read(from_);
                }
			}
            Log.Logger.Info("{0}","GetInfoReq_______**************________Read_______结束"+ToString());
            return this;
        }
        
        /// <summary>
        /// Same layout as the BinaryWriter overload; the finished packet is logged after writing.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest) { 
            dest.Write(this.userIdx);

            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(this.sessionKey);
                dest.Write(bytes.Length);
                dest.Write(bytes);
            }

            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(this.deviceToken);
                dest.Write(bytes.Length);
                dest.Write(bytes);
            }

            if(rep != null) {
                dest.Write((byte)1);
                this.rep.Write(dest);
            } else {
                dest.Write((byte)0);
            }
            Log.Logger.Info("{0}","GetInfoReq_______#################________Write_______"+ToString());
            return this;
        }

        /// <summary>
        /// Starts null, so a fresh request writes flag 0 and no nested packet.
        /// </summary>
        private GetInfoRep rep;
        /// <summary>
        /// -1 is the same value Reuse restores.
        /// </summary>
        private int userIdx = -1;
        private string sessionKey = string.Empty;
        private string deviceToken = string.Empty;
    }
}
