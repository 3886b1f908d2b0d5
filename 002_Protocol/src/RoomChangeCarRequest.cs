/*
 * Sends a car change by writing the assigned RushChangeCarPacket as the body of
 * RUSHP_CHANGE_CAR_REQ. Packet must be set first.
 */
using UnityEngine;
using SelriRex;

class RoomChangeCarRequest : AbstrGameRequest
{
    private RushChangeCarPacket packet;
    public RoomChangeCarRequest() : base((int)ProtocolToServer.RUSHP_CHANGE_CAR_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
       packet.WriteTo(writer);

    }

    public RushChangeCarPacket Packet { get { return packet; } set { this.packet = value; } }
}
