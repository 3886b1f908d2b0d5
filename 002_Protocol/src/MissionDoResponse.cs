/*
 * Decodes MISSION_DO_RESP. Each call replaces Packet with a new Protocol.MissionDoReq read from
 * the stream.
 */
using UnityEngine;
using SelriRex;

public class MissionDoResponse : AbstrGameResponse
{
    private Protocol.MissionDoReq packet;

    public MissionDoResponse()
        : base((int)ProtocolToClient.MISSION_DO_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.MissionDoReq();
        packet.Read(reader);
    }

    public Protocol.MissionDoReq Packet { get { return packet; } set { this.packet = value; } }
}
