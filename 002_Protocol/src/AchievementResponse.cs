/*
 * Reads an AchievementReq reply body into a new packet exposed through Packet, logging it at error
 * level once it is decoded.
 */
using SelriRex;

public class AchievementResponse : AbstrGameResponse
{
    private Protocol.AchievementReq packet;

    public AchievementResponse ()
        : base(4865)
    {
    }

    protected override void ReadFromEntity (SelriRex.DataStreamReader reader)
    {
        packet = new Protocol.AchievementReq ();
        packet.Read (reader);
        // Goes through the Packet getter, so the log shows the value just read.
        Log.Logger.Error ("{0}", "read:" + Packet);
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
