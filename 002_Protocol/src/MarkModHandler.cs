/*
 * Handles the daily mark reply. handle matches MarkRequest.ID and casts to MarkResponse. When
 * Result is 0, it forwards the payload to RushUpdateGetDayAwardRep; otherwise it logs an error.
 * The instance is created lazily through Instance.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

class MarkModHandler : IProtocolHandler {

    private static MarkModHandler instance;

    private MarkModHandler() {
    }

    public static MarkModHandler Instance {
        get {
            if (instance == null) {
                instance = new MarkModHandler();
            }

            return instance;
        }
    }

    public void handle(AbstrGameResponse message) {
        switch (message.MessageId) {
        case MarkRequest.ID:
            handleRushUpdateGetDayAwardRep((MarkResponse) message);
            break;
        default:
            break;
        }
    }

    private void handleRushUpdateGetDayAwardRep(MarkResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushUpdateGetDayAwardRep(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }
}
