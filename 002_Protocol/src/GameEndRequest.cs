/*
 * Sends the game end message by writing the assigned GameEndPacket as the full body of
 * RUSHP_GAME_END_REQ.
 */
using UnityEngine;
using SelriRex;
class GameEndRequest : AbstrGameRequest
{
    public const int ID = ProtocolList.GAMEEND_RESP; // the reply's id, which the handlers switch on
    private GameEndPacket packet;


    public GameEndRequest()
        : base((int)ProtocolToServer.RUSHP_GAME_END_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be set before the request is serialized.
        packet.WriteTo(writer);
    }

    public GameEndPacket Packet { get { return packet; } set { this.packet = value; } }
}
