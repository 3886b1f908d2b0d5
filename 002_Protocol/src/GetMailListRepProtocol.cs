/*
 * Deserializes a GetMailListReq from a DataStreamReader, replacing the stored packet on every
 * read. It keeps a sender ID that reading leaves untouched, and forwards ToString to the packet.
 */
using SelriRex;
using Protocol;

public class GetMailListRepProtocol : SelriRex.AbstrGameResponse
{
    private string senderID;

    private Protocol.GetMailListReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="GetMailListRepProtocol"/> class.
	/// </summary>
    public GetMailListRepProtocol() : base(2817)
    {
    }

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        packet = new Protocol.GetMailListReq();
        packet.Read(reader);
    }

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
        // Requires a packet, read or assigned, before it is called; otherwise it throws
        // NullReferenceException.
        return this.packet.ToString();
    }
}
