/*
 * Sends kart sync data by writing the assigned RushGameKartPacket as the body of
 * RUSHP_GAME_KART_REQ.
 */
using UnityEngine;
using SelriRex;
class FightSynRequest : AbstrGameRequest
{
    public const int ID = ProtocolList.FIGHTSYN_RESP; // the reply's id, which the handlers switch on
    private RushGameKartPacket packet;

    public FightSynRequest()
        : base((int)ProtocolToServer.RUSHP_GAME_KART_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be assigned first, and no other data is written.
        packet.WriteTo(writer);
    }

    public RushGameKartPacket Packet { get { return packet; } set { this.packet = value; } }
}
