/*
 * Sends a shield effect by writing the assigned RushShieldEffectPacket as the body of
 * RUSHP_SHIELD_EFFECT_REQ.
 */
using SelriRex;

class UseShieldRequest : SelriRex.AbstrGameRequest
{
    public const int ID = ProtocolList.PVPUSESHIELD_RESP; // the reply's id, which the handlers switch on
    private RushShieldEffectPacket packet;
    public UseShieldRequest() 
        : base((int)ProtocolToServer.RUSHP_SHIELD_EFFECT_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be assigned before serializing, and nothing else is written.
        packet.WriteTo(writer);
    }

    public RushShieldEffectPacket Packet { get { return packet; } set { this.packet = value; } }
}
