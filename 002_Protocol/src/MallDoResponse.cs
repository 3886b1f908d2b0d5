/*
 * Decodes the MALL_DO_RESP reply into a fresh Protocol.MallDoReq on each read and exposes it as
 * Packet.
 */
using UnityEngine;
using SelriRex;

public class MallDoResponse : AbstrGameResponse
{
    /// <summary>
    /// Named result codes: 0 for success, -1 for a generic error and 20015 for the limited-item
    /// failure. Other values have no name here.
    /// </summary>
    public enum MallDoResponse_ErrorCode
    {
        SUCCESS = 0,
        FAILED_BUY_ITEM_LIMITED = 20015,
        ERROR = -1,
    }

    private Protocol.MallDoReq packet;

    public MallDoResponse()
        : base((int)ProtocolToClient.MALL_DO_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.MallDoReq();
        packet.Read(reader);
    }
    public Protocol.MallDoReq Packet { get { return packet; } set { this.packet = value; } }
}
