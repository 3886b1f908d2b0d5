/*
 * Holds one composition configuration record: a target item_idx, the debris_item_idx it is made
 * from, and debris_count. All three are streamed as int32 values in that order, through either
 * stream family. Reuse sets them back to -1, Copy overwrites them from another record, and the
 * setters return the record so calls can be chained.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Config row: how many pieces of which debris item make an item.
    /// </summary>
    public sealed class t_conf_composition : RushPacket
    {
        /// <summary>
        /// -1 is the starting value and the value Reuse restores, so a field still at -1 was never
        /// read or set.
        /// </summary>
        private int item_idx = -1;
        private int debris_item_idx = -1;
        private int debris_count = -1;

        public t_conf_composition() {}

        public t_conf_composition Reuse()
        {
            item_idx = -1;
            debris_item_idx = -1;
            debris_count = -1;
            return this;
        }

        /// <summary>
        /// Self or null leaves all three fields untouched; otherwise they are copied one by one.
        /// </summary>
        public t_conf_composition Copy(t_conf_composition from)
        {
            if (this == from || from == null) { return this; }
            item_idx = from.item_idx;
            debris_item_idx = from.debris_item_idx;
            debris_count = from.debris_count;
            return this;
        }

        /// <summary>
        /// Positions 0 to 2 in these attributes match the order item_idx, debris_item_idx,
        /// debris_count used by every Read and Write.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetItem_idx() { return item_idx; }
        [Invar.InvarRule("int32", "0")]
        public t_conf_composition SetItem_idx(int value) { item_idx = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetDebris_item_idx() { return debris_item_idx; }
        [Invar.InvarRule("int32", "1")]
        public t_conf_composition SetDebris_item_idx(int value) { debris_item_idx = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetDebris_count() { return debris_count; }
        [Invar.InvarRule("int32", "2")]
        public t_conf_composition SetDebris_count(int value) { debris_count = value; return this; }

        /// <summary>
        /// With BinaryReader this consumes exactly 12 bytes. Since all three fields are int32,
        /// reading them in another order would not fail; it would quietly swap the values, for
        /// example the count with an item index.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            item_idx = from_.ReadInt32();
            debris_item_idx = from_.ReadInt32();
            debris_count = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(item_idx);
            dest.Write(debris_item_idx);
            dest.Write(debris_count);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            item_idx = from_.ReadInt32();
            debris_item_idx = from_.ReadInt32();
            debris_count = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Emits the same three ints in the same order as the BinaryWriter overload, so the
        /// SelriRex reader can restore them.
        /// </summary>
        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(item_idx);
            dest.Write(debris_item_idx);
            dest.Write(debris_count);
            return this;
        }

        /// <summary>
        /// For example, item_idx 10, debris_item_idx 20 and debris_count 5 print as "{
        /// Protocol.t_conf_composition, item_idx:10, debris_item_idx:20, debris_count:5 }".
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", item_idx:").Append(item_idx);
            b.Append(", debris_item_idx:").Append(debris_item_idx);
            b.Append(", debris_count:").Append(debris_count);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Always self-closing: name "c" with the same values gives &lt;c item_idx="10"
        /// debris_item_idx="20" debris_count="5"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" item_idx=\"").Append(item_idx).Append("\"");
            att.Append(" debris_item_idx=\"").Append(debris_item_idx).Append("\"");
            att.Append(" debris_count=\"").Append(debris_count).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
