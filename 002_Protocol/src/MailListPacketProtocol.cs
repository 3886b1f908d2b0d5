/*
 * Decodes a MailListPacket from a DataStreamReader and keeps it with a caller-set sender ID.
 * ToString forwards to the packet.
 */
using SelriRex;
using Protocol;

public class MailListPacketProtocol : SelriRex.AbstrGameResponse
{
    private string senderID;

    private MailListPacket packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="MailListPacketProtocol"/> class.
	/// </summary>
    public MailListPacketProtocol() : base(2829)
    {
    }

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        packet = new MailListPacket();
        // This packet type is filled through ReadFrom, not Read as in the sibling response
        // classes.
        packet.ReadFrom(reader);
    }

    public MailListPacket Packet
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

    public string SenderID
    {
        get
        {
            return this.senderID;
        }
        set
        {
            this.senderID = value;
        }
    }

    public override string ToString()
    {
        return this.packet.ToString();
    }
}
