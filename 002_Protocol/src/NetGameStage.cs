using System;
using UnityEngine;
using Core;

/// <summary>
/// The network stage of a race with other players (RushNetworkManager.Stage while it runs). It
/// takes in the relay's kart states (DoSyn), in-race events (DoPvpEvent), the race flow
/// (DoControl, queued as KartJobs) and the items the others used; it sends the player's kart
/// state every SYNC_INTERVAL and the player's items. Other packets go to the stage it replaced.
/// </summary>
public class NetGameStage : RushNetStage
{
    public const float SYNC_INTERVAL = 0.1f;

    private RushNetStage prev_;
    private float nextSync_;

    public NetGameStage(RushNetStage prev)
    {
        prev_ = prev;
    }

    public RushNetStage Previous
    {
        get { return prev_; }
    }

    public bool ProcessPacket(RushPacket packet)
    {
        return prev_ != null && prev_.ProcessPacket(packet);
    }

    public bool ProcessPacket(RushPacket packet, String senderID)
    {
        return prev_ != null && prev_.ProcessPacket(packet, senderID);
    }

    public bool ProcessPacketFailed(Int32 requesttype)
    {
        return prev_ != null && prev_.ProcessPacketFailed(requesttype);
    }

    /// <summary>
    /// The race clock that the racers share: seconds since the start.
    /// </summary>
    public float GetSyncTime()
    {
        return KartManager.Instance.GetPlayTime();
    }

    /// <summary>
    /// An item another racer used: it is put on the track here, not sent again.
    /// </summary>
    public void ProcessItemMessage(GameItem type, ItemParam param)
    {
        EventSystem.RaiseItemUsedSingle(type, param);
    }

    public void DoControl(RushGameControlPacket packet, string senderID)
    {
        switch (packet.control_)
        {
            case RushGameControlPacket.Control.RACING_START:
                KartJobQueue.Instance.Push(new JobRacingStart(packet.time_));
                break;
            case RushGameControlPacket.Control.FINISH_NOTICE:
                KartJobQueue.Instance.Push(new JobFinishNotices(packet.time_));
                break;
            case RushGameControlPacket.Control.RACE_OVER:
                KartJobQueue.Instance.Push(new JobRacingOver(packet.time_));
                break;
        }
    }

    public void DoPvpEvent(RushPVPEventPacket packet, string userSN)
    {
        if (packet.packet_ != null)
        {
            packet.packet_.Handle();
        }
    }

    /// <summary>
    /// Another racer's kart state goes to the GoNetKart of its slot.
    /// </summary>
    public void DoSyn(RushGameKartPacket packet, string userSN)
    {
        if (packet.slot_ == KartManager.PLAYER_KART_IDX || !KartManager.Instance.IsValidKart(packet.slot_))
        {
            return;
        }
        GoNetKart kart = KartManager.Instance.goKart_[packet.slot_] as GoNetKart;
        if (kart != null)
        {
            kart.SetPacket(packet);
        }
    }

    /// <summary>
    /// The player used an item: the others are told.
    /// </summary>
    public void SendItem(GameItem type, ItemParam param)
    {
        PvpUseItemRequest request = new PvpUseItemRequest();
        request.Packet = new RushItemPacket();
        request.Packet.type_ = type;
        request.Packet.param_ = param;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Sends the player's kart state when it is due.
    /// </summary>
    public void Update()
    {
        KartManager km = KartManager.Instance;
        if (Time.time < nextSync_ || km.goPlayKart_ == null || km.goCourse_ == null)
        {
            return;
        }
        nextSync_ = Time.time + SYNC_INTERVAL;
        int slot = KartManager.PLAYER_KART_IDX;
        GoCourse.SectionInfo info = km.goCourse_.sectionInfo_[slot];
        Transform t = km.goPlayKart_.m_kart.transform;
        RushGameKartPacket packet = new RushGameKartPacket();
        packet.slot_ = slot;
        packet.tick_ = GetSyncTime();
        packet.position_ = t.position;
        packet.velocity_ = km.goPlayKart_.m_KartWLVel;
        packet.rotation_ = t.rotation;
        packet.angularVelocity_ = km.goPlayKart_.m_KartLAVel;
        packet.lastplane_ = info.latestPassingPlane_;
        packet.lastCorrectDirectionplane_ = info.lastCorrectDirectionPassingPlane_;
        packet.lap = info.lap_;
        packet.time = info.lap_ > 1 ? info.lapTime_[info.lap_ - 2] : 0f;
        packet.nextDistance_ = km.goCourse_.nextDistance_;
        ServerNodeMgr.Instance.RelayBoardcast(ServerNodeRelay.RELAY_PAYLOAD_SYN, packet);
    }
}
