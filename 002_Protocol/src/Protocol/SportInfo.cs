/*
 * Holds one sport entry as two int32 values and two single-byte status values. It moves them to
 * and from both BinaryReader/BinaryWriter and the SelriRex stream types in the same order:
 * sportIdx, schedule, scheduleStatus, awardStatus. That makes 4+4+1+1 = 10 bytes on the
 * BinaryWriter path. SportRep stores these entries as the values of its map and calls Read or
 * Write on each one right after its key. Copy, Reuse and the setters refill one instance in place.
 */
using System.IO;
using System.Text;
using Invar;

namespace Protocol {
    public sealed class SportInfo : RushPacket {
        /// <summary>
        /// sportIdx and schedule start at -1 and the two status bytes at 0, the same values Reuse
        /// restores.
        /// </summary>
        private int sportIdx = -1;
        private int schedule = -1;
        private byte scheduleStatus;
        private byte awardStatus;

        public SportInfo() {
        }

        /// <summary>
        /// All four fields are value types, so this is a complete copy; a self-copy or a null
        /// source returns at once.
        /// </summary>
        public SportInfo Copy(SportInfo from) {
            if (this == from || from == null) {
                return this;
            }

            sportIdx = from.sportIdx;
            schedule = from.schedule;
            scheduleStatus = from.scheduleStatus;
            awardStatus = from.awardStatus;
            return this;
        }

        [InvarRule("uint8", "3")]
        public byte GetAwardStatus() {
            return awardStatus;
        }

        [InvarRule("int32", "1")]
        public int GetSchedule() {
            return schedule;
        }

        [InvarRule("uint8", "2")]
        public byte GetScheduleStatus() {
            return scheduleStatus;
        }

        [InvarRule("int32", "0")]
        public int GetSportIdx() {
            return sportIdx;
        }

        /// <summary>
        /// The order must match Write below: two 4-byte ints, then two single bytes.
        /// </summary>
        public override RushPacket Read(BinaryReader from_) {
            sportIdx = from_.ReadInt32();
            schedule = from_.ReadInt32();
            scheduleStatus = from_.ReadByte();
            awardStatus = from_.ReadByte();
            return this;
        }

        public SportInfo Reuse() {
            sportIdx = -1;
            schedule = -1;
            scheduleStatus = 0;
            awardStatus = 0;
            return this;
        }

        [InvarRule("uint8", "3")]
        public SportInfo SetAwardStatus(byte value) {
            awardStatus = value;
            return this;
        }

        [InvarRule("int32", "1")]
        public SportInfo SetSchedule(int value) {
            schedule = value;
            return this;
        }

        [InvarRule("uint8", "2")]
        public SportInfo SetScheduleStatus(byte value) {
            scheduleStatus = value;
            return this;
        }

        [InvarRule("int32", "0")]
        public SportInfo SetSportIdx(int value) {
            sportIdx = value;
            return this;
        }

        public override string ToString() {
            StringBuilder __tmp0 = new StringBuilder();
            __tmp0.Append("{ ");
            __tmp0.Append(GetType().ToString());
            __tmp0.Append(", sportIdx:");
            __tmp0.Append(sportIdx.ToString());
            __tmp0.Append(", schedule:");
            __tmp0.Append(schedule.ToString());
            __tmp0.Append(", scheduleStatus:");
            __tmp0.Append(scheduleStatus.ToString());
            __tmp0.Append(", awardStatus:");
            __tmp0.Append(awardStatus.ToString());
            __tmp0.Append(" }");
            return __tmp0.ToString();
        }

        /// <summary>
        /// No child content is ever added, so __tmp2 stays empty and the element is always
        /// self-closing. For example: &lt;v1 sportIdx="3" schedule="1" scheduleStatus="0"
        /// awardStatus="0"/&gt;.
        /// </summary>
        public string ToStringXml(string name) {
            StringBuilder __tmp0 = new StringBuilder();
            StringBuilder __tmp1 = new StringBuilder();
            StringBuilder __tmp2 = new StringBuilder();
            __tmp1.Append(" sportIdx=\"");
            __tmp1.Append(sportIdx.ToString());
            __tmp1.Append("\"");
            __tmp1.Append(" schedule=\"");
            __tmp1.Append(schedule.ToString());
            __tmp1.Append("\"");
            __tmp1.Append(" scheduleStatus=\"");
            __tmp1.Append(scheduleStatus.ToString());
            __tmp1.Append("\"");
            __tmp1.Append(" awardStatus=\"");
            __tmp1.Append(awardStatus.ToString());
            __tmp1.Append("\"");
            __tmp0.Append("<");
            __tmp0.Append(name);
            __tmp0.Append(__tmp1);
            if (0 == __tmp2.Length) {
                __tmp0.Append("/>");
            } else {
                __tmp0.Append(">");
                __tmp0.Append(__tmp2);
                __tmp0.Append("</");
                __tmp0.Append(name);
                __tmp0.Append(">");
            }

            return __tmp0.ToString();
        }

        public override RushPacket Write(BinaryWriter dest) {
            dest.Write(sportIdx);
            dest.Write(schedule);
            // The status values are written as bytes, so each takes one byte and holds 0 to 255.
            dest.Write(scheduleStatus);
            dest.Write(awardStatus);
            return this;
        }

        /// <summary>
        /// Same field order and widths as the BinaryReader overload; the two must change together.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_) {
            sportIdx = from_.ReadInt32();
            schedule = from_.ReadInt32();
            scheduleStatus = from_.ReadByte();
            awardStatus = from_.ReadByte();
            return this;
        }

        /// <summary>
        /// Mirrors the BinaryWriter overload above, so both stream types carry identical entries.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest) {
            dest.Write(sportIdx);
            dest.Write(schedule);
            dest.Write(scheduleStatus);
            dest.Write(awardStatus);
            return this;
        }
    }
}
