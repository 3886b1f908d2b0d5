/*
 * Sends a mall action. The assigned Protocol.MallDoReq writes itself as the whole body of
 * MALL_DO_REQ.
 */
using UnityEngine;
using SelriRex;
    
    public class MallDoRequest : AbstrGameRequest
    {
       public const int ID = ProtocolList.MALLDO_REP; // the reply's id, which the handlers switch on
       private Protocol.MallDoReq packet;

        public MallDoRequest()
            : base((int)ProtocolToServer.MALL_DO_REQ)
        {
        }

        protected override void WriteToEntity(DataStreamWriter writer)
        {
            // Packet must be set before serializing, and nothing else goes into the body.
            packet.Write(writer);
        }

        public Protocol.MallDoReq Packet { get { return packet; } set { this.packet = value; } }
    }
