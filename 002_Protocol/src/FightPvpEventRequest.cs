/*
 * Sends a PvP event by writing the assigned RushPVPEventPacket as the whole body of
 * RUSHP_FIGHT_PVP_EVENT_REQ.
 */
using UnityEngine;
using SelriRex;

class FightPvpEventRequest : AbstrGameRequest
{
    public const int ID = ProtocolList.FIGHTPVPEVT_RESP; // the reply's id, which the handlers switch on

    private RushPVPEventPacket packet;
    public FightPvpEventRequest() : base((int)ProtocolToServer.RUSHP_FIGHT_PVP_EVENT_REQ)
    {
    }
    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet has to be set before writing, and the request carries nothing else.
        packet.WriteTo(writer);

    }

    public RushPVPEventPacket Packet { get { return packet; } set { this.packet = value; } }

}
