/*
 * Sends a heartbeat by writing the assigned RushRHeartBeatPacket as the body of HEAT_BEAT_REQ.
 */
using SelriRex;

class HeartBeatRequest : AbstrGameRequest
{
    private RushRHeartBeatPacket packet;

    public HeartBeatRequest()
        : base((int)ProtocolToServer.HEAT_BEAT_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be set before sending.
        packet.WriteTo(writer);
    }

    public RushRHeartBeatPacket Packet { get { return packet; } set { this.packet = value; } }
}
