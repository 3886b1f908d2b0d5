/*
 * Holds a config row pairing an Int32 idx with a string address and moves it to and from byte
 * streams, idx first and address second in every Read and Write overload. Reuse and Copy refill an
 * instance in place and return this for chaining.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Config row: where items fall, by idx.
    /// </summary>
    public sealed class t_conf_item_fall_address : RushPacket
    {
        /// <summary>
        /// idx starts at -1 and address at string.Empty, and Reuse restores both.
        /// </summary>
        private int idx = -1;
        private string address = string.Empty;

        public t_conf_item_fall_address() {}

        public t_conf_item_fall_address Reuse()
        {
            idx = -1;
            address = string.Empty;
            return this;
        }

        public t_conf_item_fall_address Copy(t_conf_item_fall_address from)
        {
            // Self-copy and null input both return this with no change.
            if (this == from || from == null) { return this; }
            idx = from.idx;
            address = from.address;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetIdx() { return idx; }
        [Invar.InvarRule("int32", "0")]
        public t_conf_item_fall_address SetIdx(int value) { idx = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetAddress() { return address; }
        [Invar.InvarRule("string", "1")]
        public t_conf_item_fall_address SetAddress(string value) { address = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            idx = from_.ReadInt32();
            // address is an Int32 UTF-8 byte count followed by the bytes, so an address of "xy"
            // makes the row 4 + 4 + 2 = 10 bytes; a zero count gives string.Empty.
            address = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            // The block after this writes the byte count of address and then its bytes; a null
            // address set through SetAddress makes Encoding.UTF8.GetBytes throw.
            dest.Write(idx);
            { byte[] _s = Encoding.UTF8.GetBytes(address); dest.Write(_s.Length); dest.Write(_s); }
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            idx = from_.ReadInt32();
            address = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(idx);
            { byte[] _s = Encoding.UTF8.GetBytes(address); dest.Write(_s.Length); dest.Write(_s); }
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            // A row with idx 5 and address "q" prints as { Protocol.t_conf_item_fall_address,
            // idx:5, address:"q" }.
            b.Append(", idx:").Append(idx);
            b.Append(", address:\"").Append(address).Append("\"");
            return b.Append(" }").ToString();
        }

        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" idx=\"").Append(idx).Append("\"");
            att.Append(" address=\"").Append(address).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            // cont stays empty, so this always returns a self-closing element with two attributes.
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
