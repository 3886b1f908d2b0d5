/*
 * Decodes the CHECK_LOTERY_REP gateway reply into a new Protocol.LottoReq per read. SenderID is
 * not part of the decoded data and holds only what callers assign.
 */
using UnityEngine;
using SelriRex;

public class LottoProtocolRep : AbstrGameResponse
{
    private string senderID;
    private Protocol.LottoReq packet;

    public LottoProtocolRep()
        : base((int)ProtocolToGateway.CHECK_LOTERY_REP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.LottoReq();
        packet.Read(reader);
    }

    public Protocol.LottoReq Packet { get { return packet; } set { this.packet = value; } }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }
    public override string ToString()
    {
        // Requires a prior read, since packet is created only in ReadFromEntity.
        return packet.ToString();
    }


}
