/*
 * Sends the LOTTO_DO_REQ gateway message by writing the assigned Protocol.LottoDoReq as the body.
 * SenderID stays on the object and is not written.
 */
using UnityEngine;
using SelriRex;

public class LottoDoProtocolReq : AbstrGameRequest
{
    public const int ID = ProtocolList.LOTTO_LOTTODOREP; // the reply's id, which the handlers switch on
    private string senderID;
    private Protocol.LottoDoReq packet;


    public LottoDoProtocolReq()
        : base((int)ProtocolToGateway.LOTTO_DO_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be assigned before serializing.
        packet.Write(writer);
    }

    public Protocol.LottoDoReq Packet { get { return packet; } set { this.packet = value; } }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        // Prints the packet, so it also needs Packet set.
        return packet.ToString();
    }
}
