/*
 * Sends an info request by writing the assigned Protocol.GetInfoReq, through its Write method, as
 * the whole body.
 */
using SelriRex;

class GetInfoRequest : AbstrGameRequest
{
    private Protocol.GetInfoReq packet;

    public GetInfoRequest()
        : base((int)ProtocolToServer.GET_INFO_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be assigned before serializing.
        packet.Write(writer);
    }

    public Protocol.GetInfoReq Packet { get { return packet; } set { this.packet = value; } }
}
