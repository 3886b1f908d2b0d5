/*
 * Sends ROOM_GAME_END with the assigned RoomInforPacket as its whole body. Packet must be set
 * before serializing.
 */
using UnityEngine;
using SelriRex;

public class RoomGameEndInRequest : AbstrGameRequest
{
    private RoomInforPacket packet;
    public RoomGameEndInRequest()
        : base((int)ProtocolToServer.ROOM_GAME_END) 
    { 
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.WriteTo(writer);
    }

    public RoomInforPacket Packet { get { return packet; } set { this.packet = value; } }
}
