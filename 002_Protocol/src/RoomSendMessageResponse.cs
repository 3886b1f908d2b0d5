/*
 * Decodes the client-side SEND_MESSAGE_IN_ROOM message with the same SendMessageInRoomPacket type
 * the request writes, creating a new one on each read.
 */
using SelriRex;
using UnityEngine;


public class RoomSendMessageResponse : AbstrGameResponse
{
    private SendMessageInRoomPacket packet;

    public RoomSendMessageResponse() : base((int)ProtocolToClient.SEND_MESSAGE_IN_ROOM)
    {

    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new SendMessageInRoomPacket();
        packet.ReadFrom(reader);

    }

    public SendMessageInRoomPacket Packet { get { return packet; } set { this.packet = value; } }
}
