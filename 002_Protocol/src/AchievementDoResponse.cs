/*
 * Decodes a reply body into a new AchievementDoReq, the same packet type AchievementDoRequest
 * sends, and exposes it through Packet.
 */
using SelriRex;

public class AchievementDoResponse : AbstrGameResponse
{
    private Protocol.AchievementDoReq packet;

    public AchievementDoResponse ()
        : base (4867)
    {
    }

    protected override void ReadFromEntity (SelriRex.DataStreamReader reader)
    {
        // A new instance per read, so a Packet handed out earlier is not overwritten by this read.
        packet = new Protocol.AchievementDoReq ();
        packet.Read (reader);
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
