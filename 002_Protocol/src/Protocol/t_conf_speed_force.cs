/*
 * Holds one row pairing a float speed with an Int32 force and moves it to and from byte streams.
 * Read and Write on both stream kinds handle speed first and force second, matching InvarRule
 * ordinals 0 and 1, and all four must keep that order together. Reuse resets the values to 0 and
 * -1, Copy takes both values from another row, and the two text methods render them for debugging.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Config row: the force at a speed.
    /// </summary>
    public sealed class t_conf_speed_force : RushPacket
    {
        private float speed = 0f;
        private int force = -1;

        public t_conf_speed_force() {}

        public t_conf_speed_force Reuse()
        {
            speed = 0f;
            force = -1;
            return this;
        }

        public t_conf_speed_force Copy(t_conf_speed_force from)
        {
            // Copying from itself or from null leaves the row unchanged and returns this.
            if (this == from || from == null) { return this; }
            speed = from.speed;
            force = from.force;
            return this;
        }

        [Invar.InvarRule("float", "0")]
        public float GetSpeed() { return speed; }
        [Invar.InvarRule("float", "0")]
        public t_conf_speed_force SetSpeed(float value) { speed = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetForce() { return force; }
        [Invar.InvarRule("int32", "1")]
        public t_conf_speed_force SetForce(int value) { force = value; return this; }

        /// <summary>
        /// With BinaryReader the row is 8 bytes: ReadSingle takes a 4-byte IEEE 754 float, then
        /// ReadInt32 takes 4 bytes. A shorter stream throws EndOfStreamException.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            speed = from_.ReadSingle();
            force = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(speed);
            dest.Write(force);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            speed = from_.ReadSingle();
            force = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(speed);
            dest.Write(force);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            // Append(float) formats with the current culture, so 1.5 may print as 1,5 on some
            // systems. The XML form below formats the same way.
            b.Append(", speed:").Append(speed);
            b.Append(", force:").Append(force);
            return b.Append(" }").ToString();
        }

        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" speed=\"").Append(speed).Append("\"");
            att.Append(" force=\"").Append(force).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
