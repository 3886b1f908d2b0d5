/*
 * Sends MISSION_DO_REQ with the assigned Protocol.MissionDoReq as the entire body, written through
 * the packet's own Write method.
 */
using UnityEngine;
using SelriRex;
    
    public class MissionDoRequest : AbstrGameRequest
    {
        public const int ID = ProtocolList.MISSIONDO_REP; // the reply's id, which the handlers switch on
        private Protocol.MissionDoReq packet;

        public MissionDoRequest()
            : base((int)ProtocolToServer.MISSION_DO_REQ)
        {
        }

        protected override void WriteToEntity(DataStreamWriter writer)
        {
            // Packet must be assigned before the request is serialized.
            packet.Write(writer);
        }

        public Protocol.MissionDoReq Packet { get { return packet; } set { this.packet = value; } }
    }
