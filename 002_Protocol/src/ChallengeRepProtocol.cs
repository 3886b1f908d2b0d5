/*
 * Decodes a ChallengeReq from a DataStreamReader into a new packet object and keeps it alongside a
 * caller-set sender ID. ToString delegates to the decoded packet.
 */
using SelriRex;
using Protocol;

public class ChallengeRepProtocol : SelriRex.AbstrGameResponse
{
    private string senderID;

    private Protocol.ChallengeReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ChallengeRepProtocol"/> class.
	/// </summary>
    public ChallengeRepProtocol() : base(2819)
    {
    }

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        packet = new Protocol.ChallengeReq();
        packet.Read(reader);
    }

    public Protocol.ChallengeReq Packet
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
    /// Throws NullReferenceException if no packet has been read or assigned yet.
    /// </summary>
    public override string ToString()
    {
        return this.packet.ToString();
    }
}
