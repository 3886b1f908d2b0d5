/*
 * Decodes a reply into a new ConfigReq, the same packet type ConfigRequest sends, and forwards
 * ToString to the stored packet.
 */
using SelriRex;

class ConfigResponse : AbstrGameResponse {
    public ConfigResponse() : base(0x0c)
    {
    }
    
	Protocol.ConfigReq packet;
	
    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
		packet = new Protocol.ConfigReq();
		packet.Read(reader);
    }
	
	public override string ToString ()
	{
		return packet.ToString ();
	}

	public Protocol.ConfigReq Packet {
		get {
			return packet;
		}

		set {
			packet = value;
		}
	}

}// class
