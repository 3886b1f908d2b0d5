/*
 * Sends MALL_GET_ITEM_REQ with the assigned Protocol.MallReq written as its body, through the
 * packet's own Write method.
 */
using UnityEngine;
using SelriRex;

    public class MallOpenRequest : AbstrGameRequest
    {
        public const int ID = ProtocolList.MALLOPEN_REP; // the reply's id, which the handlers switch on
        private Protocol.MallReq packet;

        public MallOpenRequest()
            : base((int)ProtocolToServer.MALL_GET_ITEM_REQ)
        {
        }

        protected override void WriteToEntity(DataStreamWriter writer)
        {
            // Packet must be assigned before serializing.
            packet.Write(writer);
        }
        public Protocol.MallReq Packet { get { return packet; } set { this.packet = value; } }
    }
