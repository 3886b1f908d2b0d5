/*
 * Decodes NINVITE_RES_RESPONSE. Each read creates an NInviteResResponsePacket, fills it from the
 * stream and stores it in Packet.
 */
using UnityEngine;
using SelriRex;


public class RoomAcceptFriendResponse : AbstrGameResponse
{
    private NInviteResResponsePacket packet;
    public RoomAcceptFriendResponse() : base((int)ProtocolToClient.NINVITE_RES_RESPONSE) 
    { 
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new NInviteResResponsePacket();
        packet.ReadFrom(reader);
    }

    public NInviteResResponsePacket Packet { get { return packet; } set { this.packet = value; } }
}
