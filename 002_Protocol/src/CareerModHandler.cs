/*
 * Routes player-versus-environment replies to one private method per message ID. These cover
 * rankings, partner lists, stage start and end, item purchase and use, award claims and unlocks.
 * Each method forwards the packet payload to the matching KartPacketResponse call only when Result
 * is 0 and otherwise logs an error, so a failed reply never reaches the response layer. The single
 * instance is created on the first read of Instance.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

public class CareerModHandler : IProtocolHandler {

    /// <summary>
    /// Holds the single instance and stays null until Instance is first read.
    /// </summary>
    private static CareerModHandler instance;

    private CareerModHandler() {
    }

    /// <summary>
    /// Creates the handler lazily on first access; because the constructor is private, this
    /// property is the only way to obtain one.
    /// </summary>
    public static CareerModHandler Instance {
        get {
            if (instance == null) {
                instance = new CareerModHandler();
            }

            return instance;
        }
    }

    /// <summary>
    /// Each case keys on a request class's ID and casts the message to the paired response type, so
    /// a message whose ID matches but whose type does not would throw InvalidCastException. IDs
    /// that match no case are ignored.
    /// </summary>
    public void handle(AbstrGameResponse message) {
        switch (message.MessageId) {
            case PveRankingRequest.ID:
                handlePveRankingReq((PveRankingResponse) message);
                break;
            case GetPartnerListRequest.ID:
                handlePveGetPartners((GetPartnerListResponse) message);
                break;
            case PveBeginRequest.ID:
                handlePveStart((PveBeginResponse) message);
                break;
            case PveEndRequest.ID:
                handlePveEnd((PveEndResponse) message);
                break;
            case BuyItemCountRequest.ID:
                handleBuyItemCount((BuyItemCountResponse) message);
                break;
            case UseGameItemRequest.ID:
                handleUseGameItem((UseGameItemResponse) message);
                break;
            case PveAwardRequest.ID:
                handleGetProgressAwardRep((PveAwardResponse) message);
                break;
            case PveStarAwardRequest.ID:
                handleGetStarAwardRep((PveStarAwardResponse) message);
                break;
            case PveUnlockRequest.ID:
                handlePveUnlockRep((PveUnlockResponse) message);
                break;
            default:
                break;
        }
    }

    private void handlePveRankingReq(PveRankingResponse packet) {
        // Result 0 marks success; any other value stops the payload here and only an error entry
        // is written. Every handler below follows the same rule.
        if (packet.Result == 0)
            KartPacketResponse.RushPveRankingReq(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handlePveGetPartners(GetPartnerListResponse packet) {
        if (packet.Result == 0) 
            KartPacketResponse.RushPveGetPartners(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);        
    }

    private void handlePveStart(PveBeginResponse packet) {
        if (packet.Result == 0) 
            KartPacketResponse.RushPveStart(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handlePveEnd(PveEndResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushPveEnd(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleBuyItemCount(BuyItemCountResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushBuyItemCount(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleUseGameItem(UseGameItemResponse packet) {
        if (packet.Result == 0) 
            KartPacketResponse.RushUseGameItem(packet.Packet);
        else   
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleGetProgressAwardRep(PveAwardResponse packet) {
        if (packet.Result == 0) 
            KartPacketResponse.RushGetProgressAwardRep(packet.Packet);
        else   
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handleGetStarAwardRep(PveStarAwardResponse packet) {
        if (packet.Result == 0) 
            KartPacketResponse.RushGetStarAwardRep(packet.Packet);
        else   
            Log.Logger.Error("{0}", string.Empty);
    }

    private void handlePveUnlockRep(PveUnlockResponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushPveUnlockRep(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }
}
