/*
 * Routes in-race network messages. Control inputs go to the current NetGameStage, shield and guard
 * effects are applied to the kart in the packet's slot, and result replies are forwarded to
 * KartPacketResponse. When the game-end message arrives, it asks the server for individual or team
 * results depending on the selected race type and marks the waiting-room data as no longer in
 * game. One lazily created instance serves all callers.
 */
using System;
using UnityEngine;
using SelriRex;
using Log;
using Core;
using Protocol;
using Pvp;

class FightModHandler : IProtocolHandler
{
    private static FightModHandler instance;

    private FightModHandler()
    {
    }

    public static FightModHandler Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new FightModHandler();
            }
            return instance;
        }
    }

    public void handle(AbstrGameResponse message)
    {
        switch (message.MessageId)
        {
            case FightControlRequest.ID: handleFightControl((FightControlResponse)message); break;
            case FightSynRequest.ID: handleFightSyn((FightSynResponse)message); break;
            case FightPvpEventRequest.ID: handlePvpEvent((FightPvpEventResponse)message); break;
		   case GameEndRequest.ID: handleGameEnd((GameEndResponse) message); break;
		   case PvpResultRequest.ID: handlePvpResult((PvpResultResponse) message); break;
                case PvpTeamResultRequest.ID: handlePvpTeamResult((PvpTeamResultRespose)message); break;
		   case PvpUseItemRequest.ID: handlePvpUseItemResult((PvpUseItemResponse) message); break;
                case PvpUseItemConfirmRequest.ID: Log.Logger.Info("{0}","Use Item Success!"); break;
                case UseShieldRequest.ID: handlePvpUseShield((UseShieldResponse)message); break;
                case UseGuardRequest.ID: handlePvpUseGuard((UseGuardResponse)message); break;
        }
    }

    void handlePvpUseShield(UseShieldResponse message)
    {
        RushShieldEffectPacket packet = message.Packet;
        try
        {
            // slot_ indexes KartManager's goKart_ array, so the shield is played on the kart at
            // the packet's slot.
            KartManager.Instance.goKart_[packet.slot_].controller_.UseItem(GameItem.SHIELD);
        }
        catch (Exception)
        {

        }
    }

    void handlePvpUseGuard(UseGuardResponse message)
    {
        RushGuardEffectPacket packet = message.Packet;
        try
        {
            // isGolden_ picks the effect: true applies GameItem.MYTH and false applies
            // GameItem.GUARD.
            KartManager.Instance.goKart_[packet.slot_].controller_.UseItem(packet.isGolden_ ? GameItem.MYTH : GameItem.GUARD);
        }
        catch (Exception)
        {

        }
    }

    private void handlePvpUseItemResult(PvpUseItemResponse message)
    {
        // Casts the network manager's current stage to NetGameStage, which throws
        // InvalidCastException if a stage of another type is active.
        NetGameStage stage = (NetGameStage)RushNetworkManager.Inst.Stage;
        stage.ProcessItemMessage(message.Packet.type_, message.Packet.param_);
    }

    private void handlePvpTeamResult(PvpTeamResultRespose packet)
    {
        KartPacketResponse.RushPvpTeamResult(packet.Packet);
    }

    private void handlePvpResult(PvpResultResponse packet)
    {
        KartPacketResponse.RushPvpResult(packet.Packet);
    }

    private void handlePvpEvent(FightPvpEventResponse packet)
    {

    }

    private void handleFightSyn(FightSynResponse packet)
    {

    }

    private void handleFightControl(FightControlResponse packet)
    {
        NetGameStage stage = (NetGameStage)RushNetworkManager.Inst.Stage;
        // Passes SenderID to the stage together with the control data.
        stage.DoControl(packet.Packet, packet.SenderID);
    }

    private void handleGameEnd(GameEndResponse packet)
    {
        GameEndPacket gameEndPacket = packet.Packet;
        Debug.LogError(gameEndPacket);
        // Team item mode requests team results; every other race type requests individual results.
        // Both requests are keyed by the ended match number. handle routes messages carrying
        // PvpResultRequest.ID and PvpTeamResultRequest.ID to the result forwarders above.
        if (LogicManage.getLogicManage.selectType != RaceType.Team_Item_Model)
        {
            KartPacketRequest.PvpResultRequest(gameEndPacket.MatchNo);
        }
        else
        {
            KartPacketRequest.PvpTeamResultRequest(gameEndPacket.MatchNo);
        }
        userData.Instance.mWaitRoomData.bInGame = false;
    }
}
