/*
 * Holds one reward entry of four ints (type, item index, count and life) and moves it as a fixed
 * 16-byte record through either stream type: four four-byte integers in declaration order.
 * LottoDoRep builds a list of these, reads and writes each one through these methods, and nests
 * their ToStringXml output. Reuse and Copy reset or take values in place so an instance can be
 * refilled.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// One reward: its type (money, diamond, badge, kart or counted item, as KartOptions.SetAward
    /// books it), the item, the count and the life.
    /// </summary>
    public sealed class LottoAwardInfo : RushPacket
    {
        /// <summary>
        /// All four fields start at -1, the value Reuse restores.
        /// </summary>
        private int itemType = -1;
        private int itemIdx = -1;
        private int itemNum = -1;
        private int itemLife = -1;

        public LottoAwardInfo() {}

        public LottoAwardInfo Reuse()
        {
            itemType = -1;
            itemIdx = -1;
            itemNum = -1;
            itemLife = -1;
            return this;
        }

        public LottoAwardInfo Copy(LottoAwardInfo from)
        {
            // Copying from itself or from null leaves the entry unchanged.
            if (this == from || from == null) { return this; }
            itemType = from.itemType;
            itemIdx = from.itemIdx;
            itemNum = from.itemNum;
            itemLife = from.itemLife;
            return this;
        }

        /// <summary>
        /// Indices 0 to 3 follow the Read and Write order: itemType, itemIdx, itemNum, itemLife.
        /// </summary>
        [Invar.InvarRule("int32", "0")]
        public int GetItemType() { return itemType; }
        [Invar.InvarRule("int32", "0")]
        public LottoAwardInfo SetItemType(int value) { itemType = value; return this; }
        [Invar.InvarRule("int32", "1")]
        public int GetItemIdx() { return itemIdx; }
        [Invar.InvarRule("int32", "1")]
        public LottoAwardInfo SetItemIdx(int value) { itemIdx = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetItemNum() { return itemNum; }
        [Invar.InvarRule("int32", "2")]
        public LottoAwardInfo SetItemNum(int value) { itemNum = value; return this; }
        [Invar.InvarRule("int32", "3")]
        public int GetItemLife() { return itemLife; }
        [Invar.InvarRule("int32", "3")]
        public LottoAwardInfo SetItemLife(int value) { itemLife = value; return this; }

        /// <summary>
        /// The record has no length or count of its own. The caller must know that one entry comes
        /// next, as LottoDoRep's loop does after reading its count.
        /// </summary>
        public override RushPacket Read(BinaryReader from_)
        {
            itemType = from_.ReadInt32();
            itemIdx = from_.ReadInt32();
            itemNum = from_.ReadInt32();
            itemLife = from_.ReadInt32();
            return this;
        }

        /// <summary>
        /// Always writes exactly 16 bytes, so a list of n entries takes 16 × n bytes after its
        /// count.
        /// </summary>
        public override RushPacket Write(BinaryWriter dest)
        {
            dest.Write(itemType);
            dest.Write(itemIdx);
            dest.Write(itemNum);
            dest.Write(itemLife);
            return this;
        }

        /// <summary>
        /// Same four reads as the BinaryReader overload, with no logging.
        /// </summary>
        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            itemType = from_.ReadInt32();
            itemIdx = from_.ReadInt32();
            itemNum = from_.ReadInt32();
            itemLife = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(itemType);
            dest.Write(itemIdx);
            dest.Write(itemNum);
            dest.Write(itemLife);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", itemType:").Append(itemType);
            b.Append(", itemIdx:").Append(itemIdx);
            b.Append(", itemNum:").Append(itemNum);
            b.Append(", itemLife:").Append(itemLife);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Only attributes are written, so the element always self-closes. For example, name v with
        /// type 1, idx 2, num 3 and life 0 gives &lt;v itemType="1" itemIdx="2" itemNum="3"
        /// itemLife="0"/&gt;.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" itemType=\"").Append(itemType).Append("\"");
            att.Append(" itemIdx=\"").Append(itemIdx).Append("\"");
            att.Append(" itemNum=\"").Append(itemNum).Append("\"");
            att.Append(" itemLife=\"").Append(itemLife).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
