/*
 * Decodes the PvP event reply. Each call reads a fresh RushPVPEventPacket from the stream into
 * Packet, replacing any packet from an earlier read.
 */
using UnityEngine;
using SelriRex;


public class FightPvpEventResponse : AbstrGameResponse
{
    private RushPVPEventPacket packet;

    public FightPvpEventResponse()
        : base((int)ProtocolToClient.RUSHP_FIGHT_PVP_EVENT_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new RushPVPEventPacket();
        packet.ReadFrom(reader);
    }
    public RushPVPEventPacket Packet { get { return packet; } set { this.packet = value; }}
}
