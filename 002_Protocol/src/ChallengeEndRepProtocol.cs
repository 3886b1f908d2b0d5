/*
 * Turns a stream body into a new ChallengeEndReq through ReadFromEntity and exposes it through
 * Packet. Reading never touches SenderID, so the caller must set it separately.
 */
using SelriRex;
using Protocol;

public class ChallengeEndRepProtocol : SelriRex.AbstrGameResponse
{
    private string senderID;

    private Protocol.ChallengeEndReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ChallengeEndRepProtocol"/> class.
	/// </summary>
    public ChallengeEndRepProtocol() : base(2831)
    {
    }

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        // A new instance on every read replaces any packet assigned earlier through Packet.
        packet = new Protocol.ChallengeEndReq();
        packet.Read(reader);
    }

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
