/*
 * Sends RUSHP_TEAMBONUS_ENGAGE_REQ by writing the assigned RushTeamBonusEngagePacket as the whole
 * body. Packet must be set before serializing.
 */
using SelriRex;

class TeamBonusEngageRequest : AbstrGameRequest
{
    private RushTeamBonusEngagePacket packet;

    public TeamBonusEngageRequest()
        : base((int)ProtocolToServer.RUSHP_TEAMBONUS_ENGAGE_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.WriteTo(writer);
    }

    public RushTeamBonusEngagePacket Packet { get { return packet; } set { this.packet = value; } }
}
