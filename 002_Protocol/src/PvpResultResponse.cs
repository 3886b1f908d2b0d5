/*
 * Decodes the PvP result reply into a fresh Protocol.PvpResultReq per read and prints it through
 * ToString.
 */
using SelriRex;

public class PvpResultResponse : AbstrGameResponse
{
    private Protocol.PvpResultReq packet;

    public PvpResultResponse()
        : base((int)ProtocolToClient.RUSHP_PVP_RESULT_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.PvpResultReq();

        packet.Read(reader);
    }
    public override string ToString()
    {
        // Meaningful only after a read has created packet.
        return packet.ToString();
    }

    public Protocol.PvpResultReq Packet { get { return packet; } set { this.packet = value; } }
}
