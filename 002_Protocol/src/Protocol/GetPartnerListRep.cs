/*
 * Holds a result code and two lists of FriendInfo, recommendUser and partnerList. They are
 * serialized as an int32 code followed by each list as a count and its FriendInfo entries.
 * recommendUser always comes before partnerList on the wire. Both Read overloads clear the lists
 * before filling them, so a reused instance never mixes old and new entries. Copy, Reuse and the
 * setters share the two list fields, and the DataStream overloads also report the packet to
 * WriteLogToFile.
 */
using System;
using System.Collections.Generic;

namespace Protocol {

    public sealed class GetPartnerListRep : RushPacket {

        public GetPartnerListRep() {
        }

        /// <summary>
        /// Clears both lists and copies the source entries with AddRange. The FriendInfo items are
        /// added as they are, not through a per-item Copy.
        /// </summary>
        public GetPartnerListRep Copy(GetPartnerListRep from) {
            if( this != from && from != null) {
                this.code = from.code;
                recommendUser.Clear();
                recommendUser.AddRange(from.recommendUser);
                partnerList.Clear();
                partnerList.AddRange(from.partnerList);
            }
            
            return this;
        }
        
        [Invar.InvarRule("int32", "0")]
        public int GetCode() {
            return code;
        }
        
        /// <summary>
        /// InvarRule numbers give the field order (code 0, recommendUser 1, partnerList 2),
        /// matching Read and Write.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.FriendInfo>", "2")]
        public System.Collections.Generic.List<FriendInfo> GetPartnerList() {
            return partnerList;
        }
        
        [Invar.InvarRule("vec<Protocol.FriendInfo>", "1")]
        public System.Collections.Generic.List<FriendInfo> GetRecommendUser() {
            return recommendUser;
        }
        
        public override RushPacket Read(System.IO.BinaryReader from_) {

            this.code = from_.ReadInt32();
            // Clearing keeps the list object itself, so a list returned earlier by
            // GetRecommendUser sees the new contents.
            recommendUser.Clear();
            {
                // A count of 0 reads no FriendInfo and leaves the list empty. Otherwise
                // FriendInfo.Read runs once per entry, consuming its bytes from the same reader.
                uint _uint = from_.ReadUInt32();
                for (uint _i = 0; _i < _uint; _i++) {
                    Protocol.FriendInfo _;
                    _ = new Protocol.FriendInfo();
                    _.Read(from_);
                    recommendUser.Add(_);
                }
            }
            // partnerList is read only after all recommendUser entries, so its count sits right
            // after the last recommended FriendInfo.
            partnerList.Clear();
            {
                uint _uint = from_.ReadUInt32();
                for (uint _i = 0; _i < _uint; _i++) {
                    Protocol.FriendInfo _;
                    _ = new Protocol.FriendInfo();
                    _.Read(from_);
                    partnerList.Add(_);
                }
            }

            return this;
        }
        
        /// <summary>
        /// Empties both lists in place and sets code back to -1.
        /// </summary>
        public GetPartnerListRep Reuse() {
            this.code = -1;
            recommendUser.Clear();
            partnerList.Clear();
            return this;
        }
        
        [Invar.InvarRule("int32", "0")]
        public GetPartnerListRep SetCode(int value) {
            this.code = value;
            return this;
        }
        
        /// <summary>
        /// Replaces the list with the caller's object, which later Read, Copy and Reuse calls clear
        /// and refill. Passing null makes those calls throw.
        /// </summary>
        [Invar.InvarRule("vec<Protocol.FriendInfo>", "2")]
        public GetPartnerListRep SetPartnerList(System.Collections.Generic.List<FriendInfo> value) {
            this.partnerList = value;
            return this;
        }
        
        [Invar.InvarRule("vec<Protocol.FriendInfo>", "1")]
        public GetPartnerListRep SetRecommendUser(System.Collections.Generic.List<FriendInfo> value) {
            this.recommendUser = value;
            return this;
        }
        
        /// <summary>
        /// Prints only the sizes of the two lists, for example recommendUser:(2).
        /// </summary>
        public override String ToString() {
            System.Text.StringBuilder _builder = new System.Text.StringBuilder();
            _builder.Append("{ ");
            _builder.Append(this.GetType().ToString());
  
            _builder.Append(", code:");
            _builder.Append(code.ToString());
  
            _builder.Append(", recommendUser:");
            _builder.Append("(" + recommendUser.Count + ")");
  
            _builder.Append(", partnerList:");
            _builder.Append("(" + partnerList.Count + ")");
  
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
            
            // Each non-empty list gets its own wrapper element, with every FriendInfo rendered
            // under the name n1. Empty lists add nothing, so when both are empty the element
            // self-closes.
            if(recommendUser.Count > 0) {
             _members.Append("<recommendUser>");
                FriendInfo[] array = recommendUser.ToArray();
                for (int i = 0; i < array.Length; i++) {
                    _members.Append(array[i].ToStringXml("n1"));
                }
                _members.Append("</recommendUser>");
            }
            
            if(partnerList.Count > 0) {
             _members.Append("<partnerList>");
                FriendInfo[] array = partnerList.ToArray();
                for (int i = 0; i < array.Length; i++) {
                    _members.Append(array[i].ToStringXml("n1"));
                }
                _members.Append("</partnerList>");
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
        /// Counts are written as int32 and read back as uint32, which gives the same four bytes for
        /// any list size. The list order is the element order on the wire.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest) {

            dest.Write(this.code);

            {
                dest.Write(this.recommendUser.Count);
                foreach(var ii in this.recommendUser) {
                    ii.Write(dest);
                }
            }

            {
                dest.Write(this.partnerList.Count);
                foreach(var ii in this.partnerList) {
                    ii.Write(dest);
                }
            }
            return this;
        }
        
        /// <summary>
        /// Same layout as the BinaryReader overload, then the packet is passed to
        /// WriteLogToFile.ReceiveMessage.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {

            this.code = from_.ReadInt32();
            recommendUser.Clear();
            {
			    uint _uint = from_.ReadUInt32();
			    for (uint _i = 0; _i < _uint; _i++) {
                    Protocol.FriendInfo _;
                    _ = new Protocol.FriendInfo();
                    _.Read(from_);
                    recommendUser.Add(_);
				}
			}
            partnerList.Clear();
            {
			    uint _uint = from_.ReadUInt32();
			    for (uint _i = 0; _i < _uint; _i++) {
                    Protocol.FriendInfo _;
                    _ = new Protocol.FriendInfo();
                    _.Read(from_);
                    partnerList.Add(_);
				}
			}
			WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        
        /// <summary>
        /// Mirrors the BinaryWriter overload, writing each FriendInfo through the same
        /// DataStreamWriter, then passes the packet to WriteLogToFile.SendMessage.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest) { 
            dest.Write(this.code);

            {
                dest.Write(this.recommendUser.Count);
                foreach(var ii in this.recommendUser) {
                    ii.Write(dest);
                }
            }

            {
                dest.Write(this.partnerList.Count);
                foreach(var ii in this.partnerList) {
                    ii.Write(dest);
                }
            }
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        /// <summary>
        /// -1 until set or read, and again after Reuse.
        /// </summary>
        private int code = -1;
        /// <summary>
        /// Both lists start empty, so a fresh packet writes two zero counts after the code.
        /// </summary>
        private List<FriendInfo> recommendUser = new List<FriendInfo>();
        private List<FriendInfo> partnerList = new List<FriendInfo>();
    }
}
