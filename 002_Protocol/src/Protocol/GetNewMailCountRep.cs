/*
 * Carries five int32 values: a result code, powerType, systemType and two new-finished counts.
 * They are serialized as five consecutive int32 values with no length prefix or flags. Both Read
 * overloads must take them in the order the Write overloads put them: code, powerType, systemType,
 * missionNewFinishedCount, achievementNewFinishedCount. Every field starts at -1, which Reuse
 * restores, and the DataStream overloads also pass the packet to WriteLogToFile.
 */
using System;

namespace Protocol {

    public sealed class GetNewMailCountRep : RushPacket {

        public GetNewMailCountRep() {
        }

        /// <summary>
        /// All fields are ints, so this is a full copy. Copying onto itself or from null leaves the
        /// instance unchanged.
        /// </summary>
        public GetNewMailCountRep Copy(GetNewMailCountRep from) {
            if( this != from && from != null) {
                this.code = from.code;
                this.powerType = from.powerType;
                this.systemType = from.systemType;
                this.missionNewFinishedCount = from.missionNewFinishedCount;
                this.achievementNewFinishedCount = from.achievementNewFinishedCount;
            }
            
            return this;
        }
        
        /// <summary>
        /// The InvarRule number is the field's position in the read/write order, from code at 0 to
        /// this count at 4.
        /// </summary>
        [Invar.InvarRule("int32", "4")]
        public int GetAchievementNewFinishedCount() {
            return achievementNewFinishedCount;
        }
        
        [Invar.InvarRule("int32", "0")]
        public int GetCode() {
            return code;
        }
        
        [Invar.InvarRule("int32", "3")]
        public int GetMissionNewFinishedCount() {
            return missionNewFinishedCount;
        }
        
        [Invar.InvarRule("int32", "1")]
        public int GetPowerType() {
            return powerType;
        }
        
        [Invar.InvarRule("int32", "2")]
        public int GetSystemType() {
            return systemType;
        }
        
        /// <summary>
        /// Nothing in the stream marks which int is which, so a field read out of order would take
        /// another field's value.
        /// </summary>
        public override RushPacket Read(System.IO.BinaryReader from_) {

            this.code = from_.ReadInt32();
            this.powerType = from_.ReadInt32();
            this.systemType = from_.ReadInt32();
            this.missionNewFinishedCount = from_.ReadInt32();
            this.achievementNewFinishedCount = from_.ReadInt32();
            return this;
        }
        
        /// <summary>
        /// Reads the same five ints in the same order, then passes the packet to
        /// WriteLogToFile.ReceiveMessage.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {

            this.code = from_.ReadInt32();
            this.powerType = from_.ReadInt32();
            this.systemType = from_.ReadInt32();
            this.missionNewFinishedCount = from_.ReadInt32();
            this.achievementNewFinishedCount = from_.ReadInt32();
			WriteLogToFile.Instance.ReceiveMessage(this);
            return this;
        }
        
        /// <summary>
        /// Restores every field to -1, matching a freshly constructed instance.
        /// </summary>
        public GetNewMailCountRep Reuse() {
            this.code = -1;
            this.powerType = -1;
            this.systemType = -1;
            this.missionNewFinishedCount = -1;
            this.achievementNewFinishedCount = -1;
            return this;
        }
        
        [Invar.InvarRule("int32", "4")]
        public GetNewMailCountRep SetAchievementNewFinishedCount(int value) {
            this.achievementNewFinishedCount = value;
            return this;
        }
        
        [Invar.InvarRule("int32", "0")]
        public GetNewMailCountRep SetCode(int value) {
            this.code = value;
            return this;
        }
        
        [Invar.InvarRule("int32", "3")]
        public GetNewMailCountRep SetMissionNewFinishedCount(int value) {
            this.missionNewFinishedCount = value;
            return this;
        }
        
        [Invar.InvarRule("int32", "1")]
        public GetNewMailCountRep SetPowerType(int value) {
            this.powerType = value;
            return this;
        }
        
        [Invar.InvarRule("int32", "2")]
        public GetNewMailCountRep SetSystemType(int value) {
            this.systemType = value;
            return this;
        }
        
        /// <summary>
        /// Lists all five values as name:value pairs; unset fields show -1.
        /// </summary>
        public override String ToString() {
            System.Text.StringBuilder _builder = new System.Text.StringBuilder();
            _builder.Append("{ ");
            _builder.Append(this.GetType().ToString());
  
            _builder.Append(", code:");
            _builder.Append(code.ToString());
  
            _builder.Append(", powerType:");
            _builder.Append(powerType.ToString());
  
            _builder.Append(", systemType:");
            _builder.Append(systemType.ToString());
  
            _builder.Append(", missionNewFinishedCount:");
            _builder.Append(missionNewFinishedCount.ToString());
  
            _builder.Append(", achievementNewFinishedCount:");
            _builder.Append(achievementNewFinishedCount.ToString());
  
            _builder.Append(" }");
            return _builder.ToString();
        }
        
        /// <summary>
        /// _members is never filled here, so the result is always a self-closing element carrying
        /// the five values as attributes.
        /// </summary>
        public string ToStringXml(string name) {
            System.Text.StringBuilder _outer = new System.Text.StringBuilder();
            System.Text.StringBuilder _attributes = new System.Text.StringBuilder();
            System.Text.StringBuilder _members = new System.Text.StringBuilder();
            _attributes.Append(" code=\"");
            _attributes.Append(code.ToString());
            _attributes.Append("\"");
            
            _attributes.Append(" powerType=\"");
            _attributes.Append(powerType.ToString());
            _attributes.Append("\"");
            
            _attributes.Append(" systemType=\"");
            _attributes.Append(systemType.ToString());
            _attributes.Append("\"");
            
            _attributes.Append(" missionNewFinishedCount=\"");
            _attributes.Append(missionNewFinishedCount.ToString());
            _attributes.Append("\"");
            
            _attributes.Append(" achievementNewFinishedCount=\"");
            _attributes.Append(achievementNewFinishedCount.ToString());
            _attributes.Append("\"");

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
        /// With BinaryWriter this is always 20 bytes, because each of the five ints takes four
        /// bytes whatever its value.
        /// </summary>
        public override RushPacket Write(System.IO.BinaryWriter dest) {

            dest.Write(this.code);
            dest.Write(this.powerType);
            dest.Write(this.systemType);
            dest.Write(this.missionNewFinishedCount);
            dest.Write(this.achievementNewFinishedCount);
            return this;
        }
        
        /// <summary>
        /// Same five ints in the same order, then the packet is passed to
        /// WriteLogToFile.SendMessage.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest) { 
            dest.Write(this.code);
            dest.Write(this.powerType);
            dest.Write(this.systemType);
            dest.Write(this.missionNewFinishedCount);
            dest.Write(this.achievementNewFinishedCount);
            WriteLogToFile.Instance.SendMessage(this);
            return this;
        }

        /// <summary>
        /// -1 marks a field that has not been read or set.
        /// </summary>
        private int code = -1;
        private int powerType = -1;
        private int systemType = -1;
        private int missionNewFinishedCount = -1;
        private int achievementNewFinishedCount = -1;
    }
}
