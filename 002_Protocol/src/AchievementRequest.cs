/*
 * Serializes an AchievementReq assigned through Packet, then logs its text form after each write.
 */
using SelriRex;


public class AchievementRequest : AbstrGameRequest
{
    public const int ID = ProtocolList.ACHIEVEMENT_REP; // the reply's id, which the handlers switch on
    private Protocol.AchievementReq packet;

    public AchievementRequest ()
        : base (4864)
    {
    }

    protected override void WriteToEntity (SelriRex.DataStreamWriter writer)
    {
        packet.Write (writer);
        // Logged after Write, so the line appears only when serialization did not throw.
        Log.Logger.Info ("{0}", "write:" + Packet);
    }

    public Protocol.AchievementReq Packet {
        get {
            return packet;
        }

        set {
            packet = value;
        }
    }
}
