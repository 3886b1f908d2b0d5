/*
 * Holds three int32 values, itemIdx, coin and gem, which go on the wire in that order with no
 * strings, flags or length prefixes. With BinaryWriter that is a fixed twelve bytes. Both
 * reader/writer pairs use the same order, and neither of them logs. Reuse returns all three values
 * to -1, Copy duplicates them, and ToStringXml renders them as attributes of one element.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// The reward of a ranking place: an item, money and gems.
    /// </summary>
    public sealed class RankingAwardInfo : RushPacket
    {
        /// <summary>
        /// All three values default to -1, and Reuse restores that default.
        /// </summary>
        private int itemIdx = -1;
        private int coin = -1;
        private int gem = -1;

        public RankingAwardInfo() {}

        public RankingAwardInfo Reuse()
        {
            itemIdx = -1;
            coin = -1;
            gem = -1;
            return this;
        }

        public RankingAwardInfo Copy(RankingAwardInfo from)
        {
            // Copying from itself or from a null source does nothing.
            if (this == from || from == null) { return this; }
            itemIdx = from.itemIdx;
            coin = from.coin;
            gem = from.gem;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetItemIdx() { return itemIdx; }
        [Invar.InvarRule("int32", "0")]
        public RankingAwardInfo SetItemIdx(int value) { itemIdx = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetCoin() { return coin; }
        [Invar.InvarRule("int32", "1")]
        public RankingAwardInfo SetCoin(int value) { coin = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetGem() { return gem; }
        [Invar.InvarRule("int32", "2")]
        public RankingAwardInfo SetGem(int value) { gem = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            // Read must take the fields in the order Write emits them. Swapping two lines here
            // would silently swap the values, because all three are the same int32 type.
            itemIdx = from_.ReadInt32();
            coin = from_.ReadInt32();
            gem = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(itemIdx);
            dest.Write(coin);
            dest.Write(gem);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            itemIdx = from_.ReadInt32();
            coin = from_.ReadInt32();
            gem = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(itemIdx);
            dest.Write(coin);
            dest.Write(gem);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", itemIdx:").Append(itemIdx);
            b.Append(", coin:").Append(coin);
            b.Append(", gem:").Append(gem);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// cont stays empty, so the result is always a self-closing element. For example, name
        /// "award" with values 5, 100 and 0 gives &lt;award itemIdx="5" coin="100" gem="0"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" itemIdx=\"").Append(itemIdx).Append("\"");
            att.Append(" coin=\"").Append(coin).Append("\"");
            att.Append(" gem=\"").Append(gem).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
