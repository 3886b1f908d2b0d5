/*
 * Sends a rank value with no packet object. The body is the int slot followed by the double
 * rankValue, and the caller sets both public fields.
 */
using SelriRex;

public class FightRankValueRequest : AbstrGameRequest
{
    public double rankValue;
    public int slot;

    public FightRankValueRequest()
        : base((int)ProtocolToServer.RUSHP_FIGHT_RANK_VALUE)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        writer.Write(slot); ;
        writer.Write(rankValue);
    }
}
