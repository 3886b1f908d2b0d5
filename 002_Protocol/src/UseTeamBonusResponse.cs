/*
 * Decodes the team bonus deploy reply and processes it at once. Each read fills a new
 * RushTeamBonusDeployPacket and then calls its Handle.
 */
using UnityEngine;
using SelriRex;

public class UseTeamBonusResponse : AbstrGameResponse
{
    private RushTeamBonusDeployPacket packet;

    public UseTeamBonusResponse() : base((int)ProtocolToClient.RUSHP_TEAMBOUNOUS_DEPLOY_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new RushTeamBonusDeployPacket();
        packet.ReadFrom(reader);
        // Handle is called after ReadFrom, so it works on fully decoded data and runs during
        // deserialization rather than later.
        packet.Handle();

    }

    public RushTeamBonusDeployPacket Packet { get { return packet; } set { this.packet = value; } }
}
