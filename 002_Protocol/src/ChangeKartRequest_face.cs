/*
 * Sends a ChangeKartReq: assign Packet, then WriteToEntity serializes it with the packet's own
 * Write.
 */
using SelriRex;

class ChangeKartRequest_face : AbstrGameRequest
{
	Protocol.ChangeKartReq packet;

	public ChangeKartRequest_face()
		:base(0x602)
	{
	}

    protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
		packet.Write(writer);
    }

	public Protocol.ChangeKartReq Packet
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
}
