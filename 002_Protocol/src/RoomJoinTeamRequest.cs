/*
 * Sends ROOM_JION_TEAM by writing the assigned RJoinRoomPacket as the body. Packet has to be set
 * before serializing.
 */
using SelriRex;
using UnityEngine;


public class RoomJoinTeamRequest : AbstrGameRequest
{

    private RJoinRoomPacket packet;

    public RoomJoinTeamRequest() 
        : base((int)ProtocolToServer.ROOM_JION_TEAM)
    { 
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.WriteTo(writer);
    }

    public RJoinRoomPacket Packet { get { return packet; } set { this.packet = value; } }
}
