/*
 * Decodes the kart sync reply by reading a new RushGameKartPacket from the stream into Packet each
 * time ReadFromEntity runs.
 */
using UnityEngine;
using SelriRex;

public class FightSynResponse : AbstrGameResponse
{
    private RushGameKartPacket packet;

    public FightSynResponse()
        : base((int)ProtocolToClient.RUSHP_GAME_KART_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new RushGameKartPacket();

        packet.ReadFrom(reader);
    }

    public RushGameKartPacket Packet { get { return packet; } set { this.packet = value; } }
}
