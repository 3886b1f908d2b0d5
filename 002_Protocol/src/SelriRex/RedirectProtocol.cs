/*
 * Reads a redirect target, an integer port followed by an address string, and logs both. It has no
 * game header, and writing emits nothing.
 */
namespace SelriRex
{
    public class RedirectProtocol : AbstrProtocol
    {
        /// <summary>
        /// Passes 255 to the base constructor, unlike the game protocols.
        /// </summary>
        public RedirectProtocol()
            : base(255)
        { }

        override public void ReadFrom(DataStreamReader reader)
        {
            // Only the protocol id byte precedes the port and address, so this layout differs from
            // the AbstrGameProtocol header.
            this.protocolId = reader.ReadByte();
            this.port = reader.ReadInt32();
            this.address = reader.ReadString8();
            Log.Logger.Info("{0}", "=============================PORT:" + this.port + ",ADD:" + this.address);
        }

        override public void WriteTo(DataStreamWriter writer)
        {
        }
        public int Port
        {
            get { return port; }
            set { this.port = value; }
        }
        public string Address
        {
            get { return address; }
            set { this.address = value; }
        }

        private int port;
        private string address;
    }
}
