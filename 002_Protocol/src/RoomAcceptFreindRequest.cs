/*
 * Sends NINVITE_RES by writing the assigned NInviteResPacket as the entire body. Packet must be
 * set before serializing.
 */
using UnityEngine;
using SelriRex;

public class RoomAcceptFreindRequest: AbstrGameRequest
{
    private NInviteResPacket packet;

    public RoomAcceptFreindRequest() 
        : base((int)ProtocolToServer.NINVITE_RES)
    { 
    }


    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.WriteTo(writer);
    }

    public NInviteResPacket Packet { get { return packet; } set { this.packet = value; } }
}
