/*
 * Reads a DeleteMailReq body from a DataStreamReader into a freshly created packet and exposes it
 * with a sender ID. Reading does not fill the sender ID; the caller sets it.
 */
using SelriRex;
using Protocol;

public class DeleteMailRepProtocol : SelriRex.AbstrGameResponse
{
    private string senderID;

    private Protocol.DeleteMailReq packet;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="DeleteMailRepProtocol"/> class.
	/// </summary>
    public DeleteMailRepProtocol() : base(2821)
    {
    }

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        // Each read discards the previous packet reference rather than refilling it.
        packet = new Protocol.DeleteMailReq();
        packet.Read(reader);
    }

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
