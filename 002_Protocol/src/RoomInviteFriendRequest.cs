/*
 * Sends NINVITE_ASK_ALL with the assigned NInviteListPacket as the entire body. Packet must be
 * assigned before serializing.
 */
using UnityEngine;
using SelriRex;

public class RoomInviteFriendRequest : AbstrGameRequest
{
    private NInviteListPacket packet;

    public RoomInviteFriendRequest() 
        : base((int)ProtocolToServer.NINVITE_ASK_ALL)
    { 
    }


     protected override void WriteToEntity(DataStreamWriter writer)
     {
         packet.WriteTo(writer);        
     }

     public NInviteListPacket Packet { get { return packet; } set { this.packet = value; } }
}
