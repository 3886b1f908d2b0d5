/*
 * Decodes the info reply into a new Protocol.GetInfoReq on each read. The reply reuses the same
 * type as the request.
 */
using SelriRex;

class GetInfoResponse : AbstrGameResponse
{
    private Protocol.GetInfoReq packet;

    public GetInfoResponse()
        : base((int)ProtocolToClient.GET_INFO_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.GetInfoReq();

        packet.Read(reader);
    }

    public Protocol.GetInfoReq Packet { get { return packet; } set { this.packet = value; } }

    public override string ToString()
    {
        // Meaningful only after a read has created packet.
        return packet.ToString();
    }
}
