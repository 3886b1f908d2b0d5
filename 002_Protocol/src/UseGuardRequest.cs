/*
 * Sends a guard effect by writing the assigned RushGuardEffectPacket as the body of
 * RUSHP_GUARD_EFFECT_REQ.
 */
using SelriRex;

class UseGuardRequest : SelriRex.AbstrGameRequest
{
    public const int ID = ProtocolList.PVPUSEGUARD_RESP; // the reply's id, which the handlers switch on
    private RushGuardEffectPacket packet;
    public UseGuardRequest()
         : base((int)ProtocolToServer.RUSHP_GUARD_EFFECT_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be assigned before serializing, and nothing else is written.
        packet.WriteTo(writer);
    }

    public RushGuardEffectPacket Packet { get { return packet; } set { this.packet = value; } }
}
