/*
 * Sends a room message by writing the assigned SendMessageInRoomPacket as the body of
 * SEND_MESSAGE_IN_ROOM. Packet must be set first.
 */
using SelriRex;
using UnityEngine;


public class RoomSendMessageRequest : AbstrGameRequest
{
    private SendMessageInRoomPacket packet;

    public RoomSendMessageRequest() 
        : base((int)ProtocolToServer.SEND_MESSAGE_IN_ROOM)
    {

    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.WriteTo(writer);
    }

    public SendMessageInRoomPacket Packet { get { return packet; } set { this.packet = value; } }
}
