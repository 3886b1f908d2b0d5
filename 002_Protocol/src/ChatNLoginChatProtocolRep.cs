/*
 * Decodes an NLoginChat body through its ReadFrom and exposes it as Packet; ToString delegates to
 * the stored packet.
 */
using SelriRex;
using System;

public class ChatNLoginChatProtocolRep : AbstrGameResponse
{
    /// <summary>
    /// Carried alongside the packet only; ReadFromEntity neither reads nor sets it, so callers must
    /// assign it themselves.
    /// </summary>
    private string senderID;
    private NLoginChat packet;

    public ChatNLoginChatProtocolRep()
        : base(2305)
    {
    }
    
	
	protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
		this.packet = new NLoginChat();
		packet.ReadFrom(reader);
    }
	
	public NLoginChat Packet
    {
		get
        {
			return packet;
	    }

		set {
			packet = value;
		}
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
