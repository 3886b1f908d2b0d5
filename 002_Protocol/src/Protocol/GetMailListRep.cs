/*
 * Holds a result code and a map from int keys to MailInfo entries. They are serialized as an int32
 * code, an entry count, and then key and MailInfo pairs. Both Read overloads clear the map before
 * filling it, so a reused instance never keeps stale entries. The DataStream overloads also hand
 * the packet to WriteLogToFile. Copy, Reuse and SetMailDic all work on the same dictionary field.
 */
using System;
using System.Collections.Generic;

namespace Protocol {

    public sealed class GetMailListRep : RushPacket {

        public GetMailListRep() {
        }

        /// <summary>
        /// Clears this map and adds the source's entries. The MailInfo values are added as they
        /// are, not through a per-value Copy.
        /// </summary>
        public GetMailListRep Copy(GetMailListRep from) {
            if( this != from && from != null) {
                this.code = from.code;
                mailDic.Clear();
                foreach(var ii in from.mailDic) {
                    mailDic.Add(ii.Key, ii.Value);
                }
            }
            
            return this;
        }
        
        [Invar.InvarRule("int32", "0")]
        public int GetCode() {
            return code;
        }
        
        [Invar.InvarRule("map<int32,Protocol.MailInfo>", "1")]
        public System.Collections.Generic.Dictionary<int, MailInfo> GetMailDic() {
            return mailDic;
        }
        
        public override RushPacket Read(System.IO.BinaryReader from_) {

            this.code = from_.ReadInt32();
            mailDic.Clear();
            {
                // The count is read as unsigned. Write stores Count as an int32, which has the
                // same four bytes for any non-negative count. A count of zero gives an empty map.
                uint _uint = from_.ReadUInt32();
                for (uint _i = 0; _i < _uint; _i++) {

                    int _k1;
                    _k1 = from_.ReadInt32();

                    Protocol.MailInfo _v1;
                    _v1 = new Protocol.MailInfo();
                    _v1.Read(from_);

                    // A duplicate key replaces the earlier entry instead of letting Add throw. For
                    // example, keys 7 and 7 leave one entry holding the second MailInfo.
                    if( !mailDic.ContainsKey(_k1) ) {
                        mailDic.Add(_k1, _v1);
                    } else {
                        mailDic[_k1] = _v1;
                    }
                    
                    }
            }
            return this;
        }
        
        /// <summary>
        /// Same layout as the BinaryReader overload; afterwards the packet goes to
        /// WriteLogToFile.ReceiveMessage.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {

            this.code = from_.ReadInt32();
            mailDic.Clear();
            {
			    uint _uint = from_.ReadUInt32();
			    for (uint _i = 0; _i < _uint; _i++) {

                    int _k1;
                    _k1 = from_.ReadInt32();

                    Protocol.MailInfo _v1;
                    _v1 = new Protocol.MailInfo();
                    _v1.Read(from_);

                    if( !mailDic.ContainsKey(_k1) ) {
                        mailDic.Add(_k1, _v1);
                    } else {
                        mailDic[_k1] = _v1;
                    }
                    
				}
			}
			WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        
        /// <summary>
        /// Empties the existing dictionary instead of replacing it, so callers holding GetMailDic's
        /// result see it cleared.
        /// </summary>
        public GetMailListRep Reuse() {
            this.code = -1;
            this.mailDic.Clear();
            
            return this;
        }
        
        [Invar.InvarRule("int32", "0")]
        public GetMailListRep SetCode(int value) {
            this.code = value;
            return this;
        }
        
        /// <summary>
        /// Stores the caller's dictionary by reference. Later Read, Copy and Reuse calls clear and
        /// refill that same object, and a null value makes them throw.
        /// </summary>
        [Invar.InvarRule("map<int32,Protocol.MailInfo>", "1")]
        public GetMailListRep SetMailDic(System.Collections.Generic.Dictionary<int, MailInfo> value) {
            this.mailDic = value;
            return this;
        }
        
        public override String ToString() {
            System.Text.StringBuilder _builder = new System.Text.StringBuilder();
            _builder.Append("{ ");
            _builder.Append(this.GetType().ToString());
  
            _builder.Append(", code:");
            _builder.Append(code.ToString());
  
            _builder.Append(", mailDic:");
            // Prints only the number of entries, for example [3], not their contents.
            _builder.Append("[" + mailDic.Count + "]");
  
            _builder.Append(" }");
            return _builder.ToString();
        }
        
        public string ToStringXml(string name) {
            System.Text.StringBuilder _outer = new System.Text.StringBuilder();
            System.Text.StringBuilder _attributes = new System.Text.StringBuilder();
            System.Text.StringBuilder _members = new System.Text.StringBuilder();
            _attributes.Append(" code=\"");
            _attributes.Append(code.ToString());
            _attributes.Append("\"");
            
            // The mailDic wrapper is emitted only when there are entries. An empty map leaves
            // _members empty, so the element self-closes.
            if(mailDic.Count > 0) {
             _members.Append("<mailDic>");
            
                foreach(var ii in mailDic) {
                    int _k1 = ii.Key;
                       _members.Append("<k1 value=\"");
                       _members.Append(_k1.ToString());
                       _members.Append("\">");
                    Protocol.MailInfo _v1 = ii.Value;
                        _members.Append(_v1.ToStringXml("v1"));
                }
                _members.Append("</mailDic>");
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
        
        public override RushPacket Write(System.IO.BinaryWriter dest) {

            dest.Write(this.code);

            {
                // The dictionary's enumeration order decides the order of pairs on the wire. Read
                // rebuilds the map by key, so it does not depend on that order.
                dest.Write(this.mailDic.Count);
                foreach(var ii in this.mailDic) {
                    System.Int32 _k1 = ii.Key;
                    dest.Write(_k1);
                    ii.Value.Write(dest);
                }
            }
            return this;
        }
        
        /// <summary>
        /// Matches the BinaryWriter layout, then passes the packet to WriteLogToFile.SendMessage.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest) { 
            dest.Write(this.code);

            {
                dest.Write(this.mailDic.Count);
                foreach(var ii in this.mailDic) {
                    System.Int32 _k1 = ii.Key;
                    dest.Write(_k1);
                    ii.Value.Write(dest);
                }
            }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        /// <summary>
        /// -1 until a code is read or set, and again after Reuse.
        /// </summary>
        private int code = -1;
        private System.Collections.Generic.Dictionary<int, MailInfo> mailDic = new System.Collections.Generic.Dictionary<int, MailInfo>();
    }
}
