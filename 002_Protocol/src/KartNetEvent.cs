using UnityEngine;
using Core;

/// <summary>
/// In-race events between the racers of a network race: the local kart's events go out through
/// the relay as RushPVPEventPacket, and each received event packet (its Handle) lands here and is
/// played on the kart of its slot.
/// </summary>
public static class KartNetEvent
{
    /// <summary>
    /// Sends an event to the other racers of a network race while the relay is connected; it may
    /// be lost.
    /// </summary>
    public static void Send(RushPacket packet)
    {
        if (KartManager.Instance.IsNetworkRace && RushServer.Inst.IsRelayConn())
        {
            RushNetworkManager.Inst.SendPacketToServer(new RushPVPEventPacket(packet), RushSendDataMode.UNRELIABLE);
        }
    }

    public static void TriggerTeleport(int kartIndex, Vector3 pos, Vector3 forward)
    {
        Send(new RushTeleportPacket(kartIndex, pos, forward));
    }

    private static KartBasicController Kart(int kartIndex)
    {
        return kartIndex != KartManager.PLAYER_KART_IDX && KartManager.Instance.IsValidKart(kartIndex) ? KartManager.Instance.goKart_[kartIndex].controller_ : null;
    }

    public static void RecieveKartAnimation(RushKartAnimationPacket packet)
    {
        KartBasicController kart = Kart(packet.kartIndex);
        if (kart != null)
        {
            kart.SetKartBodyAnimation(packet.kartAnim, true);
        }
    }

    public static void RecieveCharacterAnimation(RushCharacterAnimationPacket packet)
    {
        KartBasicController kart = Kart(packet.kartIndex);
        if (kart != null)
        {
            kart.SetCharacterAnimation(packet.characterAnim, packet.characterMode);
        }
    }

    public static void RecieveDrift(RushDriftPacket packet)
    {
        KartBasicController kart = Kart(packet.kartIndex);
        if (kart != null)
        {
            kart.SetKartBodyAnimation(packet.drift ? KartBodyAnimation.DRIFT_LEFT_IN : KartBodyAnimation.DRIFT_LEFT_OUT, true);
        }
    }

    public static void RecieveExpression(RushExpressionPacket packet)
    {
        EventSystem.RaiseShowKartExpression(packet.kartIndex, packet.expressionId);
    }

    /// <summary>
    /// Another racer went through a teleport: its gate shows where it left.
    /// </summary>
    public static void RecieveTeleport(RushTeleportPacket packet)
    {
        if (Kart(packet.kartIndex) != null)
        {
            EventSystem.RaiseItemUsedSingle(GameItem.TELEPORT, new ItemTeleportParam(packet.kartIndex, packet.targetPos, packet.forward));
        }
    }
}
