/*
 * Routes inventory replies by message ID: the item list, item sale and face replies each go to
 * their own method. Each method forwards the payload to its KartPacketResponse call when Result is
 * 0 and logs an error otherwise. The single instance is created the first time Instance is read.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

class PackageModHandler : IProtocolHandler 
{
    private static PackageModHandler instance;

    private PackageModHandler() 
    {

    }

    public static PackageModHandler Instance 
    {
        get 
        {
            if (instance == null) 
            {
                instance = new PackageModHandler();
            }

            return instance;
        }
    }

    public void handle(AbstrGameResponse message) 
    {
        // Each ID maps to exactly one handler, so the order of the cases does not matter.
        // handleFace calls RushHeadRep, so face replies reach the response layer under the head
        // name.
        switch (message.MessageId) 
        {
            case ItemRequest.ID:
                handleItem((ItemResponse) message);
                break;
            case SaleItemRequest.ID:
                handleSaleItem((SaleItemResponse) message);
                break;
            case FaceRequest.ID:
                handleFace((FaceResponse) message);
                break;
            default:
                break;
        }
    }

    private void handleFace(FaceResponse packet) 
    {
        if (packet.Result == 0) 
            KartPacketResponse.RushHeadRep(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleItem(ItemResponse packet) 
    {
        if (packet.Result == 0) 
            KartPacketResponse.RushItemRep(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleSaleItem(SaleItemResponse packet) 
    {
        if (packet.Result == 0)
            KartPacketResponse.RushSaleItemRep(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }
}
