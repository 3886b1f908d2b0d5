using SelriRex;
using Protocol;

/// <summary>
/// Request wrapper for message code 2816; its response uses 2817.
/// </summary>
public class GetMailListReqProtocol : SelriRex.AbstrGameRequest
{
    private string senderID;

    private Protocol.GetMailListReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="GetMailListReqProtocol"/> class.
	/// </summary>
    public GetMailListReqProtocol() : base(2816)
    {
    }

    /// <summary>
    /// Packet must be set before sending; a null packet throws.
    /// </summary>
    protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
        packet.Write(writer);
    }

	/// <summary>
	/// Gets or sets the packet.
	/// </summary>
	/// <value>The packet.</value>
    public Protocol.GetMailListReq Packet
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
