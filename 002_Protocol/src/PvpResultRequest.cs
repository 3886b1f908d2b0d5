/*
 * Sends a PvP result. The assigned Protocol.PvpResultReq writes itself as the body of
 * RUSHP_PVP_RESULT_REQ.
 */
using UnityEngine;
using SelriRex;
class PvpResultRequest : AbstrGameRequest
{
    public const int ID = ProtocolList.PVPRESULT_RESP; // the reply's id, which the handlers switch on
    private Protocol.PvpResultReq packet;

    public PvpResultRequest()
        : base((int)ProtocolToServer.RUSHP_PVP_RESULT_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be assigned before serializing.
        packet.Write(writer);
    }

    public Protocol.PvpResultReq Packet { get { return packet; } set { this.packet = value; } }
}
