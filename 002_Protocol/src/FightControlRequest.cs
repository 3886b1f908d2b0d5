/*
 * Sends a game control message. The caller assigns a RushGameControlPacket to Packet, and
 * WriteToEntity writes that packet as the entire body.
 */
using UnityEngine;
using SelriRex;
class FightControlRequest : AbstrGameRequest
{
    public const int ID = ProtocolList.FIGHTCONTROL_RESP; // the reply's id, which the handlers switch on
    private RushGameControlPacket packet;

    public FightControlRequest()
        : base((int)ProtocolToServer.RUSHP_GAME_CONTROLL_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be assigned before the request is written, and no other field is sent.
        packet.WriteTo(writer);
    }

    public RushGameControlPacket Packet { get { return packet; } set { this.packet = value; } }
}
