/*
 * Decodes ROOM_JION_TEAM_RESPONSE by reading a new RJoinRoomPacket into Packet on each call. It is
 * the same packet type the join request writes.
 */
using SelriRex;
using UnityEngine;


public class RoomJoinTeamResponse : AbstrGameResponse
{
    private RJoinRoomPacket packet;

    public RoomJoinTeamResponse() : base((int)ProtocolToClient.ROOM_JION_TEAM_RESPONSE) 
    {

    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new RJoinRoomPacket();
        packet.ReadFrom(reader);
    }

    public RJoinRoomPacket Packet { get { return packet; } set { this.packet = value; } }
}
