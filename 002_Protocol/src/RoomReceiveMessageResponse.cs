/*
 * Decodes SEND_MESSAGE_IN_ROOM_RESPONSE into a new ReciveMessageInRoomPacket per read, which
 * handlers then reach through Packet.
 */
using SelriRex;
using UnityEngine;

public class RoomReceiveMessageResponse : AbstrGameResponse
{
    private ReciveMessageInRoomPacket packet;

    public RoomReceiveMessageResponse() : base((int)ProtocolToClient.SEND_MESSAGE_IN_ROOM_RESPONSE)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new ReciveMessageInRoomPacket();
        packet.ReadFrom(reader);
    }

    public ReciveMessageInRoomPacket Packet { get { return packet; } set { this.packet = value; } }
}
