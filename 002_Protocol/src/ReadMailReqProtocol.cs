using SelriRex;
using Protocol;

/// <summary>
/// Request wrapper for message code 2826; its response uses 2827.
/// </summary>
public class ReadMailReqProtocol : SelriRex.AbstrGameRequest
{
    private string senderID;

    private Protocol.ReadMailReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ReadMailReqProtocol"/> class.
	/// </summary>
    public ReadMailReqProtocol() : base(2826)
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
    public Protocol.ReadMailReq Packet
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
