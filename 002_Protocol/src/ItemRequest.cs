/*
 * Sends an item info request. The assigned Protocol.ItemReq writes itself as the body of
 * GET_ITEM_INFO_REQ.
 */
using SelriRex;

class ItemRequest : AbstrGameRequest
{
    public const int ID = ProtocolList.ITEM_RESP; // the reply's id, which the handlers switch on
    private Protocol.ItemReq packet;

    public ItemRequest()
        : base((int)ProtocolToServer.GET_ITEM_INFO_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be assigned before the request is written.
        packet.Write(writer);
    }

    public Protocol.ItemReq Packet { get { return packet; } set { this.packet = value; } }
}
