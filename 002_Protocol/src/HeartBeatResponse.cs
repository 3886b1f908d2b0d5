/*
 * Decodes the heartbeat reply. Each read creates a RushRHeartBeatPacket, fills it from the stream
 * and exposes it as Packet.
 */
using SelriRex;

class HeartBeatResponse : AbstrGameResponse
{
    private RushRHeartBeatPacket packet;

    public HeartBeatResponse()
        : base((int)ProtocolToClient.HEAT_BEAT_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new RushRHeartBeatPacket();
        packet.ReadFrom(reader);
    }

    public RushRHeartBeatPacket Packet { get { return packet; } set { this.packet = value; } }
}
