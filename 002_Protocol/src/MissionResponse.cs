/*
 * Decodes MISSION_RESP by filling a new Protocol.MissionReq from the stream on each read and
 * exposing it as Packet.
 */
using UnityEngine;
using SelriRex;

public class MissionResponse : AbstrGameResponse
    {
        private Protocol.MissionReq packet;

        public MissionResponse()
            : base((int)ProtocolToClient.MISSION_RESP)
        {
        }

        protected override void ReadFromEntity(DataStreamReader reader)
        {
            packet = new Protocol.MissionReq();
            packet.Read(reader);
        }

        public Protocol.MissionReq Packet { get { return packet; } set { this.packet = value; } }
    }
