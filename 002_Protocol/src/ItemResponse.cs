/*
 * Decodes the item info reply into a new Protocol.ItemReq on each read and prints it through
 * ToString.
 */
using SelriRex;

class ItemResponse : AbstrGameResponse
{
    private Protocol.ItemReq packet;

    public ItemResponse()
        : base((int)ProtocolToClient.GET_ITEM_INFO_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.ItemReq();
        packet.Read(reader);
    }

    public Protocol.ItemReq Packet { get { return packet; } set { this.packet = value; } }

    public override string ToString()
    {
        // Meaningful only after ReadFromEntity has created packet.
        return packet.ToString();
    }
}
