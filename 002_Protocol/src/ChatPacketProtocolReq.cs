/*
 * Sends a ChatPacket, the same type ChatPacketProtocolRep decodes; WriteToEntity writes only the
 * packet.
 */
using SelriRex;
using System;

public class ChatPacketProtocolReq : AbstrGameRequest
{
    public const int ID = ProtocolList.CHAT_SEND_RECIVE; // the reply's id, which the handlers switch on
    /// <summary>
    /// Left out of the body because WriteToEntity ignores it, so it serves only code that inspects
    /// this object.
    /// </summary>
    private string senderID;
    private ChatPacket packet;

    public ChatPacketProtocolReq()
        : base(2306)
    {
    }

    protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
		packet.WriteTo(writer);
    }

    public ChatPacket Packet
    {
        get
        {
            return packet;
        }

        set
        {
            packet = value;
        }
    }

    public string SenderID {
        get { return senderID; }
        set { senderID = value; }
    }

    public override String ToString()
    {
        // Requires Packet to have been assigned first.
        return packet.ToString();
    }
}
