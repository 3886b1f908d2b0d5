/*
 * Decodes a broadcast body into a new BroadCastPacket; ToString forwards to that packet, so it
 * reflects the most recent ReadFromEntity.
 */
using SelriRex;
using System;

class BroadCastResponse : AbstrGameResponse
{
    BroadCastPacket packet;

    public BroadCastResponse()
        : base(0x1001)
    {
	}

    protected override void ReadFromEntity(SelriRex.DataStreamReader reader)
    {
        packet = new BroadCastPacket();
        packet.ReadFrom(reader);
    }

    public override String ToString()
    {
        // Relies on packet having been set first, by ReadFromEntity or by the Packet setter.
        return packet.ToString();
    }

    public BroadCastPacket Packet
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
