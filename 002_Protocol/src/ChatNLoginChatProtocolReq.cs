/*
 * Sends an NLoginChat packet: WriteToEntity delegates entirely to the packet's WriteTo, so the
 * body is whatever the packet writes.
 */
using SelriRex;
using System;

public class ChatNLoginChatProtocolReq : AbstrGameRequest
{
    public const int ID = ProtocolList.CHAT_LOGIN_RECEIVE; // the reply's id, which the handlers switch on
    /// <summary>
    /// Not serialized by WriteToEntity; it is side data kept on the request object.
    /// </summary>
    private string senderID;
    private NLoginChat packet;

   public ChatNLoginChatProtocolReq() : base(2304)
    {
    }

    protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
		 packet.WriteTo(writer);
    }
	
	public NLoginChat Packet{
		get{return packet;}
		set {packet = value;}
	}
	
	public string SenderID {
        get { return senderID; }
        set { senderID = value; }
    }

    public override String ToString()
    {
        return packet.ToString();
    }
}
