/*
 * Carries two 32-bit integers, pvePointIdx and star, and writes and reads them in that order. Both
 * stream families use the same order. UserPves reads one of these for each entry of its map and
 * emits each one's XML under the element name "v". Reuse returns an instance to its -1 defaults,
 * Copy takes over another instance's values, and the setters return the instance so calls can be
 * chained.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// One PVE point: its stars.
    /// </summary>
    public sealed class UserPve : RushPacket
    {
        /// <summary>
        /// -1 is the initial value and the value Reuse restores, so it stands for "not set yet". It
        /// is still an ordinary int and can also arrive from a stream.
        /// </summary>
        private int pvePointIdx = -1;
        private int star = -1;

        public UserPve() {}

        public UserPve Reuse()
        {
            pvePointIdx = -1;
            star = -1;
            return this;
        }

        /// <summary>
        /// Leaves this unchanged when given itself or null, so no caller has to check for null
        /// first.
        /// </summary>
        public UserPve Copy(UserPve from)
        {
            if (this == from || from == null) { return this; }
            pvePointIdx = from.pvePointIdx;
            star = from.star;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetPvePointIdx() { return pvePointIdx; }
        [Invar.InvarRule("int32", "0")]
        public UserPve SetPvePointIdx(int value) { pvePointIdx = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetStar() { return star; }
        [Invar.InvarRule("int32", "1")]
        public UserPve SetStar(int value) { star = value; return this; }

        /// <summary>
        /// Consumes exactly two int32 values. When UserPves calls this for a map entry, the key has
        /// already been read, so the reader must be positioned just after that key.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            pvePointIdx = from_.ReadInt32();
            star = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(pvePointIdx);
            dest.Write(star);
            return this;
        }

        /// <summary>
        /// Uses the same field order as the BinaryReader overload, so data written by either Write
        /// overload must be read back by its own reader type.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            pvePointIdx = from_.ReadInt32();
            star = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(pvePointIdx);
            dest.Write(star);
            return this;
        }

        /// <summary>
        /// Prints the runtime type name followed by the fields, e.g. "{ Protocol.UserPve,
        /// pvePointIdx:4, star:3 }".
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", pvePointIdx:").Append(pvePointIdx);
            b.Append(", star:").Append(star);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// cont stays empty, so the element is always self-closing; UserPves passes "v" and gets
        /// &lt;v pvePointIdx="4" star="3"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" pvePointIdx=\"").Append(pvePointIdx).Append("\"");
            att.Append(" star=\"").Append(star).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
