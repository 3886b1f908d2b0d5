namespace SelriRex
{
    /// <summary>
    /// Base of every SelriRex message. The first byte after the frame length is protocolId:
    /// 1 game message, 2 relay message, 255 redirect.
    /// </summary>
    public abstract class AbstrProtocol
    {
        public const int INST_SYS = ProtocolConstants.INST_SYS;

        protected byte protocolId;

        protected AbstrProtocol()
        {
        }

        protected AbstrProtocol(int protocolId)
        {
            this.protocolId = (byte)protocolId;
        }

        public abstract void ReadFrom(DataStreamReader reader);

        public abstract void WriteTo(DataStreamWriter writer);
    }
}
