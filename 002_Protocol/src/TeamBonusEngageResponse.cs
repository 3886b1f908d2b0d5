/*
 * Decodes the team bonus engage reply and handles it at once. ReadFromEntity reads a new
 * RushTeamBonusEngagePacket and then calls its Handle.
 */
using UnityEngine;
using SelriRex;

public class TeamBonusEngageResponse : AbstrGameResponse
{
    private RushTeamBonusEngagePacket packet;

    public TeamBonusEngageResponse()
        : base((int)ProtocolToClient.RUSHP_TEAMBONUS_ENGAGE_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new RushTeamBonusEngagePacket();
        packet.ReadFrom(reader);

        // Handle runs inside deserialization, so its effects take place as soon as the message is
        // read.
        packet.Handle();
    }

    public RushTeamBonusEngagePacket Packet { get { return packet; } set { this.packet = value; } }
}
