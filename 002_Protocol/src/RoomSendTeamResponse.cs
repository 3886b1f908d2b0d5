/*
 * Decodes NINVITE_ASK_RESPONSE into a fresh NInvitePacket each time ReadFromEntity runs. It is the
 * same type the request writes.
 */
using UnityEngine;
using SelriRex;

public class RoomSendTeamResponse : AbstrGameResponse
{
    private NInvitePacket packet;
    public RoomSendTeamResponse() : base((int)ProtocolToClient.NINVITE_ASK_RESPONSE) 
    { 
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new NInvitePacket();
        packet.ReadFrom(reader);
    }

    public NInvitePacket Packet { get { return packet; } set { this.packet = value; } }
}
