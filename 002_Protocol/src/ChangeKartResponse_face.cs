/*
 * Decodes a reply into a new ChangeKartReq, the same packet type the request side sends, and
 * forwards ToString to it.
 */
using SelriRex;
using System;

class ChangeKartResponse_face : AbstrGameResponse
{
	Protocol.ChangeKartReq packet;

	public ChangeKartResponse_face()
		:base(0x603)
	{
	}

	protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
	{
		packet = new Protocol.ChangeKartReq();
		packet.Read(reader);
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

    public override String ToString()
    {
        return packet.ToString();
    }
}
