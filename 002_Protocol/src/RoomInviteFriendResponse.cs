/*
 * Decodes NINVITE_ASK_ALL_RESPONSE into a fresh NInviteListPacket on each read. It is the same
 * packet type the invite request writes.
 */
using UnityEngine;
using SelriRex;

public class RoomInviteFriendResponse : AbstrGameResponse
{
    private NInviteListPacket packet;
    public RoomInviteFriendResponse() : base((int)ProtocolToClient.NINVITE_ASK_ALL_RESPONSE) 
    { 
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new NInviteListPacket();
        packet.ReadFrom(reader);
    }

    public NInviteListPacket Packet { get { return packet; } set { this.packet = value; } }
}
