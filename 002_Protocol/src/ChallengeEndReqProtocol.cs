using SelriRex;
using Protocol;

/// <summary>
/// Request wrapper for message code 2830; its response uses 2831.
/// </summary>
public class ChallengeEndReqProtocol : SelriRex.AbstrGameRequest
{
    private string senderID;

    private Protocol.ChallengeEndReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ChallengeEndReqProtocol"/> class.
	/// </summary>
    public ChallengeEndReqProtocol() : base(2830)
    {
    }

    /// <summary>
    /// Packet must be set before this runs, or a null dereference occurs.
    /// </summary>
    protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
        packet.Write(writer);
    }

	/// <summary>
	/// Gets or sets the packet.
	/// </summary>
	/// <value>The packet.</value>
    public Protocol.ChallengeEndReq Packet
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
