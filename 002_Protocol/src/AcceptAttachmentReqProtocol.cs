using SelriRex;
using Protocol;

/// <summary>
/// Request wrapper for message code 2822, one below its response 2823; the body is the
/// AcceptAttachmentReq held in Packet.
/// </summary>
public class AcceptAttachmentReqProtocol : SelriRex.AbstrGameRequest
{
    private string senderID;

    private Protocol.AcceptAttachmentReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="AcceptAttachmentReqProtocol"/> class.
	/// </summary>
    public AcceptAttachmentReqProtocol() : base(2822)
    {
    }

    /// <summary>
    /// Packet has to be set before sending, otherwise serialisation throws on null.
    /// </summary>
    protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
        packet.Write(writer);
    }

	/// <summary>
	/// Gets or sets the packet.
	/// </summary>
	/// <value>The packet.</value>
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
	/// <summary>
	/// Gets or sets the sender ID.
	/// </summary>
	/// <value>The sender ID.</value>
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
    /// Throws while Packet is still null.
    /// </summary>
    public override string ToString()
    {
        return this.packet.ToString();
    }
}
