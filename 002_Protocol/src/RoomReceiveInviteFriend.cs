/*
 * Decodes NINVITE_NOTIFY_ALL by creating a new NInviteListResponsePacket on each read and filling
 * it from the stream for Packet.
 */
using SelriRex;
using UnityEngine;


public class RoomReceiveInviteFriend : AbstrGameResponse
{
    private NInviteListResponsePacket packet;
    public RoomReceiveInviteFriend(): base((int)ProtocolToClient.NINVITE_NOTIFY_ALL) 
    { 
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new NInviteListResponsePacket();
        packet.ReadFrom(reader);
    }

    public NInviteListResponsePacket Packet { get { return packet; } set { this.packet = value; } }
}
