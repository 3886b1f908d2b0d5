/*
 * Decodes a ReadMailReq from a DataStreamReader into a newly created packet and keeps it with a
 * sender ID that the caller supplies. ToString forwards to the packet.
 */
using SelriRex;
using Protocol;

public class ReadMailRepProtocol : SelriRex.AbstrGameResponse
{
    private string senderID;

    private Protocol.ReadMailReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="ReadMailRepProtocol"/> class.
	/// </summary>
    public ReadMailRepProtocol() : base(2827)
    {
    }

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        // Each read replaces any packet previously assigned through Packet.
        packet = new Protocol.ReadMailReq();
        packet.Read(reader);
    }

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
