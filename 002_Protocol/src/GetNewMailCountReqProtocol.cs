using SelriRex;
using Protocol;

/// <summary>
/// Request wrapper for message code 2824; its response uses 2825.
/// </summary>
public class GetNewMailCountReqProtocol : SelriRex.AbstrGameRequest
{
    private string senderID;

    private Protocol.GetNewMailCountReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="GetNewMailCountReqProtocol"/> class.
	/// </summary>
    public GetNewMailCountReqProtocol() : base(2824)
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
    public Protocol.GetNewMailCountReq Packet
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
