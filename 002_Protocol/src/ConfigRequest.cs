/*
 * Sends a ConfigReq: set Packet first, since WriteToEntity serializes whatever it holds through
 * the packet's Write.
 */
using SelriRex;

class ConfigRequest : AbstrGameRequest
{
    Protocol.ConfigReq packet;

    public ConfigRequest ()
    : base(0x0b)
    {
    }

    protected override void WriteToEntity (SelriRex.DataStreamWriter writer)
    {
        packet.Write (writer);
    }

    public Protocol.ConfigReq Packet {
        get {
            return packet;
        }

        set {
            packet = value;
        }
    }
}
