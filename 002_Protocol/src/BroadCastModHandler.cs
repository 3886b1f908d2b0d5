/*
 * Receives server responses through handle, picks out the broadcast message by its ID and passes
 * its packet to the event system. One lazily created instance, reached through Instance, serves
 * all callers.
 */
using SelriRex;
using Log;

class BroadCastModHandler : IProtocolHandler
{
    static BroadCastModHandler instance;

    private BroadCastModHandler()
    {
    }

    public static BroadCastModHandler Instance
    {
        get
        {
            if (instance == null)
                instance = new BroadCastModHandler();

            return instance;
        }
    }

    public void handle(AbstrGameResponse message)
    {
        switch (message.MessageId)
        {
            case Protocol.BroadCastRequest.ID: handleBroadCast((BroadCastResponse)message); break;
            default: break;
        }
    }

    private void handleBroadCast(BroadCastResponse packet)
    {
        Log.Logger.Error("{0}", packet.Packet);
        Core.EventSystem.RaiseBroadCast(packet.Packet);
    }
}
