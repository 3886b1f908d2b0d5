/*
 * Decodes an incoming AcceptAttachmentReq body from a DataStreamReader and holds it next to a
 * sender ID that the caller supplies. Each read builds a fresh packet, and ToString forwards to
 * that packet.
 */
using SelriRex;
using Protocol;

public class AcceptAttachmentRepProtocol : SelriRex.AbstrGameResponse
{
    private string senderID;

    private Protocol.AcceptAttachmentReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="AcceptAttachmentRepProtocol"/> class.
	/// </summary>
    public AcceptAttachmentRepProtocol() : base(2823)
    {
    }

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        packet = new Protocol.AcceptAttachmentReq();
        packet.Read(reader);
    }

    public Protocol.AcceptAttachmentReq Packet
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

    /// <summary>
    /// Forwards to the packet, so it throws NullReferenceException until ReadFromEntity has run or
    /// Packet has been set.
    /// </summary>
    public override string ToString()
    {
        return this.packet.ToString();
    }
}
