/*
 * Sends NINVITE_ASK with the assigned NInvitePacket as the entire body. Packet must be assigned
 * before serializing.
 */
using UnityEngine;
using SelriRex;

public class RoomSendTeamRequest : AbstrGameRequest
{
    private NInvitePacket packet;

    public RoomSendTeamRequest() 
        : base((int)ProtocolToServer.NINVITE_ASK)
    { 
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.WriteTo(writer);        
    }

    public NInvitePacket Packet { get { return packet; } set { this.packet = value; } }
}
