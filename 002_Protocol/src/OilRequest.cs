/*
 * Sends OIL_REQ with an empty body.
 */
using SelriRex;

class OilRequest : AbstrGameRequest
{
    public OilRequest()
        : base((int)ProtocolToServer.OIL_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
    }
}
