/*
 * Decodes MARK_RESP into a new Protocol.MarkReq per read and prints it through ToString.
 */
using SelriRex;

class MarkResponse : AbstrGameResponse
{
    /// <summary>
    /// Named result codes. 20001 is the same number the face and login replies use for their
    /// loading-again codes.
    /// </summary>
    public enum MarkResponse_ErrorCode
    {
        Success = 0,
        LOADING_AGAIN = 20001,
        Error = -1
    }

    private Protocol.MarkReq packet;

    public MarkResponse()
        : base((int)ProtocolToClient.MARK_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.MarkReq();
        packet.Read(reader);
    }

    public override string ToString()
    {
        // Needs a prior read to have created packet.
        return packet.ToString();
    }

    public Protocol.MarkReq Packet { get { return packet; } set { this.packet = value; } }
}
