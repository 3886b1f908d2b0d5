/*
 * Defines a config row type with no data. Every method returns the same instance unchanged, and
 * both Read and both Write overloads move no bytes, so the stream position stays where it was.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// Config row: a decomposition. No fields are read by the client, so the row carries none.
    /// </summary>
    public sealed class t_conf_decomposition : RushPacket
    {
        public t_conf_decomposition() {}

        public t_conf_decomposition Reuse()
        {
            return this;
        }

        /// <summary>
        /// from is ignored, so null or another row leaves this one as it is.
        /// </summary>
        public t_conf_decomposition Copy(t_conf_decomposition from)
        {
            return this;
        }

        public override RushPacket Read(BinaryReader from_)
        {
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            // Gives { Protocol.t_conf_decomposition }, the full name of the runtime type.
            b.Append("{ ").Append(base.GetType().ToString());
            return b.Append(" }").ToString();
        }

        public string ToStringXml(string name)
        {
            // Always an empty self-closing element, such as <row/> for the name row.
            return new StringBuilder("<").Append(name).Append("/>").ToString();
        }
    }
}
