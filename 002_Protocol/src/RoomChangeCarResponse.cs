/*
 * Decodes the car change reply into a new RushChangeCarPacket on each read. It is the same type
 * the request sends.
 */
using UnityEngine;
using SelriRex;


public class RoomChangeCarResponse : AbstrGameResponse
{
    private RushChangeCarPacket packet;

    public RoomChangeCarResponse() : base((int)ProtocolToClient.RUSHP_CHANGE_CAR_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new RushChangeCarPacket();

        packet.ReadFrom(reader);
    }

    public RushChangeCarPacket Packet { get { return packet; } set { this.packet = value; } }
}
