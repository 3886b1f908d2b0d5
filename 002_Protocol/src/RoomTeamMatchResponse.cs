/*
 * Decodes RUSHP_QUICK_JOIN_ROOM_RESP into a new Pvp.RushPacket_Quick_Start per read. It is the
 * same packet type the quick join request sends.
 */
using SelriRex;
using UnityEngine;


public class RoomTeamMatchResponse : AbstrGameResponse
{
    private Pvp.RushPacket_Quick_Start packet;

    public RoomTeamMatchResponse() : base((int)ProtocolToClient.RUSHP_QUICK_JOIN_ROOM_RESP) 
    {

    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Pvp.RushPacket_Quick_Start();
        packet.ReadFrom(reader);
    }

    public Pvp.RushPacket_Quick_Start Packet { get { return packet; } set { this.packet = value; } }
}
