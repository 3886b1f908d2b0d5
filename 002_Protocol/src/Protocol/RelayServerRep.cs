/*
 * Carries a result code, a relayServerIp string and a port. They are serialized as an int32, a
 * length-prefixed UTF-8 string, and an int32. Both overload pairs share this order, and neither of
 * them logs. Reuse returns the fields to -1 and empty, and Copy takes all three. ToStringXml
 * supplies the form that RelayServerReq.ToString embeds.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Protocol
{
    /// <summary>
    /// The relay server to use: its address and port.
    /// </summary>
    public sealed class RelayServerRep : RushPacket
    {
        private int code = -1;
        /// <summary>
        /// Empty until it is read or set. Write needs a non-null value here, because
        /// Encoding.UTF8.GetBytes throws on null.
        /// </summary>
        private string relayServerIp = string.Empty;
        /// <summary>
        /// Passed through unchanged as an int32 in both directions.
        /// </summary>
        private int relayServerPort = -1;

        public RelayServerRep() {}

        public RelayServerRep Reuse()
        {
            code = -1;
            relayServerIp = string.Empty;
            relayServerPort = -1;
            return this;
        }

        public RelayServerRep Copy(RelayServerRep from)
        {
            // A self or null source causes no change.
            if (this == from || from == null) { return this; }
            code = from.code;
            relayServerIp = from.relayServerIp;
            relayServerPort = from.relayServerPort;
            return this;
        }

        [Invar.InvarRule("int32", "0")]
        public int GetCode() { return code; }
        [Invar.InvarRule("int32", "0")]
        public RelayServerRep SetCode(int value) { code = value; return this; }
        [Invar.InvarRule("string", "1")]
        public string GetRelayServerIp() { return relayServerIp; }
        [Invar.InvarRule("string", "1")]
        public RelayServerRep SetRelayServerIp(string value) { relayServerIp = value; return this; }
        [Invar.InvarRule("int32", "2")]
        public int GetRelayServerPort() { return relayServerPort; }
        [Invar.InvarRule("int32", "2")]
        public RelayServerRep SetRelayServerPort(int value) { relayServerPort = value; return this; }

        public override RushPacket Read(BinaryReader from_)
        {
            code = from_.ReadInt32();
            // Read as an int32 byte count and then UTF-8 bytes, so an 8-character ASCII address
            // takes 4+8 bytes.
            relayServerIp = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            relayServerPort = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(BinaryWriter dest)
        {
            // With BinaryWriter the body is 12 bytes plus the UTF-8 length of relayServerIp, so an
            // 8-byte string gives 20.
            dest.Write(code);
            { byte[] _s = Encoding.UTF8.GetBytes(relayServerIp); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(relayServerPort);
            return this;
        }

        public override RushPacket Read(SelriRex.DataStreamReader from_)
        {
            code = from_.ReadInt32();
            relayServerIp = Encoding.UTF8.GetString(from_.ReadBytes(from_.ReadInt32()));
            relayServerPort = from_.ReadInt32();
            return this;
        }

        public override RushPacket Write(SelriRex.DataStreamWriter dest)
        {
            dest.Write(code);
            { byte[] _s = Encoding.UTF8.GetBytes(relayServerIp); dest.Write(_s.Length); dest.Write(_s); }
            dest.Write(relayServerPort);
            return this;
        }

        public override string ToString()
        {
            StringBuilder b = new StringBuilder();
            b.Append("{ ").Append(base.GetType().ToString());
            b.Append(", code:").Append(code);
            // Unlike sessionKey in the requests, relayServerIp prints unmasked.
            b.Append(", relayServerIp:\"").Append(relayServerIp).Append("\"");
            b.Append(", relayServerPort:").Append(relayServerPort);
            return b.Append(" }").ToString();
        }

        /// <summary>
        /// Always a self-closing element, because cont is never filled.
        /// </summary>
        public string ToStringXml(string name)
        {
            StringBuilder att = new StringBuilder();
            StringBuilder cont = new StringBuilder();
            att.Append(" code=\"").Append(code).Append("\"");
            att.Append(" relayServerIp=\"").Append(relayServerIp).Append("\"");
            att.Append(" relayServerPort=\"").Append(relayServerPort).Append("\"");
            StringBuilder all = new StringBuilder("<").Append(name).Append(att);
            if (cont.Length == 0) { return all.Append("/>").ToString(); }
            return all.Append(">").Append(cont).Append("</").Append(name).Append(">").ToString();
        }
    }
}
