/*
 * Sends the CHECK_LOTERY_REQ gateway message with the assigned Protocol.LottoReq as its body.
 * SenderID is kept on the object but not written.
 */
using UnityEngine;
using SelriRex;


public class LottoProtocolReq : AbstrGameRequest
{
    public const int ID = ProtocolList.LOTTO_LOTTOREP; // the reply's id, which the handlers switch on
    private string senderID;
    private Protocol.LottoReq packet;

    public LottoProtocolReq()
        : base((int)ProtocolToGateway.CHECK_LOTERY_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be assigned before the request is serialized.
        packet.Write(writer).ToString();
    }

    public Protocol.LottoReq Packet { get { return packet; } set { this.packet = value; } }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        // Prints the packet, so it also depends on Packet being set.
        return packet.ToString();
    }
}
