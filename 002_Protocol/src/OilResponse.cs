/*
 * Reads two 32-bit integers, oil first and then timeLeft. Both hold -1 until a read, so -1 means
 * no reply has been decoded yet.
 */
using SelriRex;

class OilResponse : AbstrGameResponse
{
    private int oil = -1;

    private int timeLeft = -1;

    public OilResponse()
        : base((int)ProtocolToClient.OIL_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        oil = reader.ReadInt32();
        timeLeft = reader.ReadInt32();
    }

    public int Oil
    {
        get { return oil; }
        set { this.oil = value; }
    }

    public int TimeLeft
    {
        get { return timeLeft; }
        set { this.timeLeft = value; }
    }
}
