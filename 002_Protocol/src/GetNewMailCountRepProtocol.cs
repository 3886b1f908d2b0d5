/*
 * Reads a GetNewMailCountReq from a DataStreamReader into a new packet and exposes it with a
 * sender ID that the caller sets.
 */
using SelriRex;
using Protocol;

public class GetNewMailCountRepProtocol : SelriRex.AbstrGameResponse
{
    private string senderID;

    private Protocol.GetNewMailCountReq packet;
	
	public GetNewMailCountRepProtocol() : base(2825)
    {
    }

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        packet = new Protocol.GetNewMailCountReq();
        packet.Read(reader);
    }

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
        // Throws NullReferenceException when called before a packet has been read or set.
        return this.packet.ToString();
    }
}
