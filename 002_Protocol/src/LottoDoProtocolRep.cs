/*
 * Decodes the LOTTO_DO_REP gateway reply into a fresh Protocol.LottoDoReq on each read. SenderID
 * is not read from the stream and holds only what a caller assigns.
 */
using UnityEngine;
using SelriRex;

public class LottoDoProtocolRep : AbstrGameResponse
{
    private string senderID;
    private Protocol.LottoDoReq packet;

    public LottoDoProtocolRep()
        : base((int)ProtocolToGateway.LOTTO_DO_REP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.LottoDoReq();

        packet.Read(reader);
    }

    public Protocol.LottoDoReq Packet { get { return packet; } set { this.packet = value; } }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }
    public override string ToString()
    {
        // Valid only after a read has created packet.
        return packet.ToString();
    }
}
