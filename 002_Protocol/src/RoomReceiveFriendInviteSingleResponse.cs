/*
 * Decodes the NINVITE_NOTIFY message. Each read builds an NInviteResponsePacket from the stream
 * and stores it for handlers through Packet.
 */
using UnityEngine;
using SelriRex;

public class RoomReceiveFriendInviteSingleResponse : AbstrGameResponse
{
    private NInviteResponsePacket packet;
    public RoomReceiveFriendInviteSingleResponse() : base((int)ProtocolToClient.NINVITE_NOTIFY) 
    { 
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new NInviteResponsePacket();
        packet.ReadFrom(reader);
    }

    public NInviteResponsePacket Packet { get { return packet; } set { this.packet = value; } }
}
