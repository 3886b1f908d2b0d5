/*
 * Writes a caller-supplied Protocol.FriendAskReq body to a DataStreamWriter for a request class
 * built with the base value 2562. The body and a sender ID string are exposed as plain settable
 * properties.
 */
using SelriRex;

public class FriendAskReqProtocol : AbstrGameRequest
{
	private string senderID = null;
    
	private Protocol.FriendAskReq packet = null;
    
    public FriendAskReqProtocol() : base(2562)
    { 
    }

    override protected void WriteToEntity(DataStreamWriter writer) 
    {
        // Packet must be assigned before this runs, because the field starts null and is used here
        // directly.
        this.packet.Write(writer);
    }	

    /// <summary>
    /// 패킷 바디
    /// </summary>
	public Protocol.FriendAskReq Packet {
		
		set {
			this.packet = value;
		}
		
		get {
			return this.packet;
		}
	}

	public string SenderID {
		
		set {
			this.senderID = value;
		}
		
		get {
			return this.senderID;
		}
	}
    
    /// <summary>
    /// 패킷 로그시 출력내용
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        return this.packet.ToString();
    }	
}
