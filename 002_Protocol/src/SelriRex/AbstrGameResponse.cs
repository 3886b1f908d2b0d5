/*
 * Reads responses as a header, a result byte, then either the body or an error text. The body
 * write hook is sealed empty, so writing emits only the header.
 */
namespace SelriRex
{
    public abstract class AbstrGameResponse : AbstrGameProtocol
    {
        public AbstrGameResponse() : base() { }
        public AbstrGameResponse(int messageId) : base(messageId) { }


        override public void ReadFrom(DataStreamReader reader)
        {
            InternalReadFrom(reader);

            // Zero means success and the body follows. A nonzero result from INST_SYS carries no
            // error string, so nothing more is read; from any other source a string read by
            // ReadString16 follows.
            result = reader.ReadByte();
            if(result == 0)
            {
                ReadFromEntity(reader);
            }
            else if(this.SrcServerInstance != ProtocolConstants.INST_SYS)
            {
                errorMsg = reader.ReadString16();
            }
        }
        protected sealed override void WriteToEntity(DataStreamWriter writer)
        {
        }

        public byte Result
        {
            get { return result;}
            set { this.result = value; }
        }

        public string ErrorMsg
        {
            get { return errorMsg; }
            set { this.errorMsg = value; }
        }

        public float RecvTick
        {
            get { return recvTick; }
            set { this.recvTick = value; }
        }
        
        byte result;
        string errorMsg;

        public float recvTick;
    }
}
