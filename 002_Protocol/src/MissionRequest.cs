/*
 * Sends MISSION_REQ with the assigned Protocol.MissionReq written as the whole body by its own
 * Write method.
 */
using UnityEngine;
using SelriRex;

    public class MissionRequest : AbstrGameRequest
    {
        public const int ID = ProtocolList.MISSION_REP; // the reply's id, which the handlers switch on
        private Protocol.MissionReq packet;

        public MissionRequest()
            : base((int)ProtocolToServer.MISSION_REQ)
        {
        }

        protected override void WriteToEntity(DataStreamWriter writer)
        {
            // Packet must be set before serializing, and nothing else is written.
            packet.Write(writer);
            
        }

        public Protocol.MissionReq Packet { get { return packet; } set { this.packet = value; } }
    }
