/*
 * Sends RUSHP_QUICK_JOIN_ROOM_REQ by writing the assigned Pvp.RushPacket_Quick_Start as the body.
 * Packet must be set first.
 */
using SelriRex;
using UnityEngine;


public class RoomTeamMatchRequest : AbstrGameRequest
{
    private Pvp.RushPacket_Quick_Start packet;

    public RoomTeamMatchRequest() 
        : base((int)ProtocolToServer.RUSHP_QUICK_JOIN_ROOM_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.WriteTo(writer);
    }

    public Pvp.RushPacket_Quick_Start Packet { get { return packet; } set { this.packet = value; } }
}
