/*
 * Wraps an AchievementDoReq for sending: the caller assigns Packet, and WriteToEntity serializes
 * it with the packet's own Write.
 */
using SelriRex;

public class AchievementDoRequest : AbstrGameRequest
{
    public const int ID = ProtocolList.ACHIEVEMENTDO_REP; // the reply's id, which the handlers switch on
    /// <summary>
    /// Written as-is, so assign it through Packet before the request is written.
    /// </summary>
    private Protocol.AchievementDoReq packet;

    public AchievementDoRequest ()
        : base (0x1302)
    {
    }

    protected override void WriteToEntity (SelriRex.DataStreamWriter writer)
    {
        packet.Write (writer);
    }

    public Protocol.AchievementDoReq Packet {
        get {
            return packet;
        }

        set {
            packet = value;
        }
    }
}
