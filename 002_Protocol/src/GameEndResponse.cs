/*
 * Decodes the game end reply. Each read replaces Packet with a new GameEndPacket filled from the
 * stream.
 */
using UnityEngine;
using SelriRex;

class GameEndResponse : AbstrGameResponse
{
    private GameEndPacket packet;

    public GameEndResponse()
        : base((int)ProtocolToClient.RUSHP_GAME_END_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new GameEndPacket();

        packet.ReadFrom(reader);
    }

    public GameEndPacket Packet { get { return packet; } set { this.packet = value; } }
}
