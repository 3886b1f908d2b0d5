/*
 * Decodes the ROOM_GAME_END reply by reading a new RoomInforPacket from the stream into Packet
 * each time ReadFromEntity runs.
 */
using UnityEngine;
using SelriRex;

public class RoomGameEndInResponse : AbstrGameResponse
{
    private RoomInforPacket packet;

    public RoomGameEndInResponse() : base((int)ProtocolToClient.ROOM_GAME_END)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new RoomInforPacket();
        packet.ReadFrom(reader);
    }

    public RoomInforPacket Packet { get { return packet; } set { this.packet = value; } }
}
