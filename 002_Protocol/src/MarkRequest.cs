/*
 * Sends MARK_REQ with only the assigned Protocol.MarkReq as the body. UserIdx and SessionKey are
 * held on the object, with defaults of -1 and empty, but WriteToEntity does not write them.
 */
using SelriRex;

class MarkRequest : AbstrGameRequest
{
    public const int ID = ProtocolList.MARK_RESP; // the reply's id, which the handlers switch on
    private Protocol.MarkReq packet;

    private int userIdx = -1;

    private string sessionKey = string.Empty;

    public MarkRequest()
        : base((int)ProtocolToServer.MARK_REQ)
    {
    }

    public int UserIdx
    {
        get { return userIdx; }
        set { this.userIdx = value; }
    }

    public string SessionKey
    {
        get { return sessionKey; }
        set { this.sessionKey = value; }
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be set before serializing.
        packet.Write(writer);
    }

    public Protocol.MarkReq Packet { get { return packet; } set { this.packet = value; } }
}
