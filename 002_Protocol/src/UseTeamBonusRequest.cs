/*
 * Sends RUSHP_TEAMBOUNOUS_DEPLOY_REQ with the assigned RushTeamBonusDeployPacket as its body.
 * Packet must be set before serializing.
 */
using SelriRex;

class UseTeamBonusRequest : SelriRex.AbstrGameRequest
{
    private RushTeamBonusDeployPacket packet;
    public UseTeamBonusRequest() : base((int)ProtocolToServer.RUSHP_TEAMBOUNOUS_DEPLOY_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.WriteTo(writer);
    }

    public RushTeamBonusDeployPacket Packet { get { return packet; } set { this.packet = value; } }
}
