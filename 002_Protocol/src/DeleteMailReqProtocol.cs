using SelriRex;
using Protocol;

/// <summary>
/// Request wrapper for message code 2820; its response uses 2821.
/// </summary>
public class DeleteMailReqProtocol : SelriRex.AbstrGameRequest
{
    private string senderID;

    private Protocol.DeleteMailReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="DeleteMailReqProtocol"/> class.
	/// </summary>
    public DeleteMailReqProtocol() : base(2820)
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
    public Protocol.DeleteMailReq Packet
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
