/*
 * Decodes MALL_GET_ITEM_RESP by reading a new Protocol.MallReq from the stream into Packet each
 * time ReadFromEntity runs.
 */
using UnityEngine;
using SelriRex;

    public class MallOpenResponse : AbstrGameResponse
    {
        private Protocol.MallReq packet;

        public MallOpenResponse()
            : base((int)ProtocolToClient.MALL_GET_ITEM_RESP)
        {
        }

        protected override void ReadFromEntity(DataStreamReader reader)
        {
            packet = new Protocol.MallReq();
            packet.Read(reader);
        }

        public Protocol.MallReq Packet { get { return packet; } set { this.packet = value; } }

    }
