/*
 * Decodes RUSHP_GUARD_EFFECT_RESP into a fresh RushGuardEffectPacket on each read. Unlike the team
 * bonus replies, it does not call Handle itself.
 */
using UnityEngine;
using SelriRex;

public class UseGuardResponse : AbstrGameResponse
{
    private RushGuardEffectPacket packet;

    public UseGuardResponse()
        : base((int)ProtocolToClient.RUSHP_GUARD_EFFECT_RESP)
    { 
    }

     protected override void ReadFromEntity(DataStreamReader reader)
     {
         packet = new RushGuardEffectPacket();
         packet.ReadFrom(reader);


     }

     public RushGuardEffectPacket Packet { get { return packet; } set { this.packet = value; } }
}
