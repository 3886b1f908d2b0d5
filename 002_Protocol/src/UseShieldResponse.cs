/*
 * Decodes RUSHP_SHIELD_EFFECT_RESP by reading a new RushShieldEffectPacket into Packet on each
 * read, without calling Handle.
 */
using UnityEngine;
using SelriRex;

public class UseShieldResponse : AbstrGameResponse
{
    private RushShieldEffectPacket packet;

    public UseShieldResponse() : base((int)ProtocolToClient.RUSHP_SHIELD_EFFECT_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new  RushShieldEffectPacket();
        packet.ReadFrom(reader);
    }

    public RushShieldEffectPacket Packet { get { return packet; } set { this.packet = value; } }
}
