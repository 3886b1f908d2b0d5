/*
 * Routes kart-management replies to one private method per message ID. These cover the carport
 * list, kart changes, kart exchange, UpgradePAC and UpgradeStar, and item use. Each method
 * forwards the payload to KartPacketResponse only when Result is 0 and logs an error otherwise. A
 * single lazily created instance handles them all.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

public class KartModHandler : IProtocolHandler {
    
    private static KartModHandler instance;

    private KartModHandler() {
    
    }

    public static KartModHandler Instance {
        get {
            if (instance == null) {
                instance = new KartModHandler();
            }

            return instance;
        }
    }

    /// <summary>
    /// The pairings differ from the names: ExchangeKart goes to handleComposeResponse, UpgradePAC
    /// to handleExchangeResponse and UpgradeStar to handleEnhanceResponse. Each of these calls the
    /// Rush method with the same suffix.
    /// </summary>
    public void handle(AbstrGameResponse message) {
        switch (message.MessageId) {
            case KartPortRequest.ID:
                handleCarportRep((KartPortResponse) message);
                break;
            case ChangeKartRequest.ID:
                handleChangeKartResponse((ChangeKartResponse) message);
                break;
            case ExchangeKartRequest.ID:
                handleComposeResponse((ExchangeKartResponse) message);
                break;
            case UpgradePACRequest.ID:
                handleExchangeResponse((UpgradePACResponse) message);
                break;
            case UpgradeStarRequest.ID:
                handleEnhanceResponse((UpgradeStarResponse) message);
                break;
            case UseItemRequest.ID:
                handleUseItemRep((UseItemResponse) message);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Result 0 means success; every other handler in this class applies the same check before
    /// forwarding.
    /// </summary>
    private void handleCarportRep(KartPortResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushCarportRep(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleChangeKartResponse(ChangeKartResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushChangeKartResponse(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleComposeResponse(ExchangeKartResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushComposeResponse(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleExchangeResponse(UpgradePACResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushExchangeResponse(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleEnhanceResponse(UpgradeStarResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushEnhanceResponse(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    /// <summary>
    /// This covers the reply keyed by UseItemRequest.ID, which is separate from the PVP item
    /// messages.
    /// </summary>
    private void handleUseItemRep(UseItemResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushUseItemRep(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }
}
