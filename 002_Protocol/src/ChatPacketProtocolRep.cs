/*
 * Decodes a ChatPacket reply through its ReadFrom into a new instance on each read, exposes it
 * through Packet, and forwards ToString to it.
 */
using SelriRex;
using System;


public class ChatPacketProtocolRep : AbstrGameResponse
{

    /// <summary>
    /// Never filled from the stream; whatever value was set before or after the read is kept.
    /// </summary>
    private string senderID;
    private ChatPacket packet;

    public ChatPacketProtocolRep()
        :base(2307)
    {
    }
    
	
	protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
		this.packet = new ChatPacket();
		packet.ReadFrom(reader);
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
        return packet.ToString();
    }
}
