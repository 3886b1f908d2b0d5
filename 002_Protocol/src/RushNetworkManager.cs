/*
 * Queues outgoing packets for the relay, notify and game servers, sends them one at a time, and
 * connects or reconnects when a server is down; it also passes deserialized incoming packets to
 * the current stage. SendPacket serializes a packet and hands it to InPacketQueue. InPacketQueue
 * records the target link's state and either keeps the packet as the single pending login packet
 * or enqueues it. Each ProcessPacketQueue call then sends or reconnects based on that recorded
 * state. The static server_ is shared by every instance, and Inst wires EventSystem request events
 * to send methods. Separately, a two-way time sync packet estimates a clock offset, and stale
 * heartbeats close the relay or notify link.
 */
using System;
using System.Collections.Generic;
using Core;
using Pvp;
using UnityEngine;

public class RushNetworkManager : RushPacketHandler
{
    /// <summary>
    /// Holds one serialized packet with its target server, send mode and sender; sender is the
    /// packet's type name, which InPacketQueue uses to spot login packets and repeated requests.
    /// </summary>
    private class RushPacketWrapper
    {
        public byte[] packet_data_;

        public string sender_;

        public RushSendDataMode server_mode_;

        public RushServerType server_type_;

        public RushPacketWrapper(RushServerType server_type, RushSendDataMode server_mode, byte[] packet_data, string sender)
        {
            server_type_ = server_type;
            server_mode_ = server_mode;
            packet_data_ = packet_data;
            sender_ = sender;
        }
    }

    /// <summary>
    /// Relay state uses the plain AVAILABLE/NOT_AVAILABLE pair and notify state the _NOTIFY pair;
    /// ProcessPacketQueue acts only on those four values, so with any other state a relay or notify
    /// packet at the front just waits.
    /// </summary>
    public enum NetProcType
    {
        NET_PROC_NONE,
        NET_PROC_WAIT,
        NET_PROC_NOT_AVAILABLE_NOTIFY,
        NET_PROC_AVAILABLE_NOTIFY,
        NET_PROC_NOT_AVAILABLE,
        NET_PROC_AVAILABLE,
        NET_PROC_CONNECTING
    }

    private const float m_RHeatTimeCheckInterval = 20f;

    private const float m_NHeatTimeCheckInterval = 20f;

    private static RushNetworkManager inst_;

    /// <summary>
    /// Static, so the connection is kept when Awake swaps the instance.
    /// </summary>
    private static RushServer server_;

    public RushNetStage stage_;

    /// <summary>
    /// Estimated remote clock minus local clock in seconds, built by TimeSync; 0 also means no
    /// sample yet, so ResetTimeOffset makes the next reply seed it afresh.
    /// </summary>
    private float offset_;

    public TimeSync sync_;

    private Queue<RushPacketWrapper> packetQueue_;

    /// <summary>
    /// One slot only: a newer login-type packet overwrites an unsent one, and ProcessPacketQueue
    /// always tries this slot before the queue.
    /// </summary>
    private RushPacketWrapper loginPackage;

    private RushPacketWrapper loginPackageNotify;

    private NetProcType _NetworkProcessing;

    private NetProcType _NetworkProcessingNotify;

    /// <summary>
    /// Heartbeat stamps on the Time.realtimeSinceStartup scale, compared by CheckRelayHeat and
    /// CheckNotifyHeat; 0 turns the timeout check off.
    /// </summary>
    private float m_RHeatTime;

    private float m_NHeatTime;

    public static RushNetworkManager Inst
    {
        get
        {
            // First access builds the instance and registers its EventSystem handlers once for it.
            if (inst_ == null)
            {
                inst_ = new RushNetworkManager();
                inst_.register_all_ReqEvent();
            }

            return inst_;
        }
    }

    public NetProcType NetworkProcess
    {
        get => _NetworkProcessing;
        set => _NetworkProcessing = value;
    }

    public NetProcType NetworkProcessNotify
    {
        get => _NetworkProcessingNotify;
        set => _NetworkProcessingNotify = value;
    }

    public float NHeatTime
    {
        get => m_NHeatTime;
        set => m_NHeatTime = value;
    }

    public float RHeatTime
    {
        get => m_RHeatTime;
        set => m_RHeatTime = value;
    }

    public RushServer RushServer
    {
        get => server_;
        // Also makes this manager the server's PacketHandler.
        set
        {
            server_ = value;
            server_.PacketHandler = this;
        }
    }

    public RushNetStage Stage
    {
        get => stage_;
        set => stage_ = value;
    }

    private RushNetworkManager()
    {
    }

    public void Awake()
    {
        // Replaces the shared instance with this object without registering the EventSystem
        // handlers that Inst registers.
        inst_ = this;
    }

    public void CheckNotifyConnectFail()
    {
        // Inside this class RushServer names the property, so the RushServer type's static Inst is
        // reached through global::. The flag is cleared first so the failure message shows once.
        if (global::RushServer.Inst.NotifyConnectTips)
        {
            global::RushServer.Inst.NotifyConnectTips = false;
            RushUIManager.Instance.StopLoading("RLogin");
            MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("CONNECT_SERVER_ERROR"),
                POPUP_MSG_TYPE.Tip);
        }
    }

    public void CheckNotifyHeat()
    {
        // Example: NHeatTime 100 and real time 121 gives 21 > 20, so the notify link closes; at
        // 119 nothing happens.
        if (NHeatTime > 0f && Time.realtimeSinceStartup - NHeatTime > 20f)
        {
            global::RushServer.Inst.NotifyClose();
        }
    }

    public void CheckRelayHeat()
    {
        if (RHeatTime > 0f && Time.realtimeSinceStartup - RHeatTime > 20f)
        {
            global::RushServer.Inst.RelayClose();
        }
    }

    public void Close()
    {
        if (server_ != null)
        {
            server_.AllClose();
        }
    }

    public void Init()
    {
    }

    public void InPacketQueue(RushServerType _server_type, RushSendDataMode _server_mode, byte[] _packet_data,
        string sender)
    {
        if (packetQueue_ == null)
        {
            packetQueue_ = new Queue<RushPacketWrapper>();
        }

        // A game-server packet queries neither link, so both states keep their old values.
        var relayConnected = false;
        var notifyConnected = false;
        switch (_server_type)
        {
            case RushServerType.TYPE_RELAY:
                relayConnected = global::RushServer.Inst.IsRelayConn();
                break;
            case RushServerType.TYPE_NOTIFY:
                notifyConnected = global::RushServer.Inst.IsNotifyConn();
                break;
        }

        // Each server type updates only its own connection state.
        if (_server_type == RushServerType.TYPE_RELAY)
        {
            NetworkProcess = !relayConnected ? NetProcType.NET_PROC_NOT_AVAILABLE : NetProcType.NET_PROC_AVAILABLE;
        }
        else if (_server_type == RushServerType.TYPE_NOTIFY)
        {
            NetworkProcessNotify = !notifyConnected
                ? NetProcType.NET_PROC_NOT_AVAILABLE_NOTIFY
                : NetProcType.NET_PROC_AVAILABLE_NOTIFY;
        }
        // SendPacket passes packet.GetType().ToString(), which includes any namespace, so only
        // these exact names match; a match goes to the login slot instead of the queue.
        if (sender == "GLoginPacket" || sender == "GReLoginPacket" || sender == "LLoginPacket" ||
            sender == "RushActivePacket" || sender == "RLoginPacket" || sender == "ConfigPacket")
        {
            loginPackage = new RushPacketWrapper(_server_type, _server_mode, _packet_data, sender);
        }
        else
        {
            // Only the head is compared: a packet whose sender equals the head's is dropped, such
            // as a second RushPacket_Buy_Item while the first is still at the front, while a
            // repeat behind some other head is queued.
            var enumerator = packetQueue_.GetEnumerator();
            string text = null;
            if (enumerator.MoveNext())
            {
                text = enumerator.Current.sender_;
            }

            if (text == null || sender != text)
            {
                packetQueue_.Enqueue(new RushPacketWrapper(_server_type, _server_mode, _packet_data, sender));
            }
        }
    }

    public bool IsExistPacketQueue()
    {
        return packetQueue_ != null && packetQueue_.Count > 0;
    }

    public static bool IsInstantiated()
    {
        return inst_ != null;
    }

    public float MakeLocalT2ServerT(float tick)
    {
        return tick + offset_;
    }

    public float MakeServerT2LocalT(float tick)
    {
        return tick - offset_;
    }

    public virtual NetworkStatus NetworkStatus()
    {
        // Any reachability other than NotReachable, including a local area network, is reported as
        // WWAN.
        return Application.internetReachability != NetworkReachability.NotReachable
            ? global::NetworkStatus.REACHABLE_VIA_WWAN
            : global::NetworkStatus.NOT_REACHABLE;
    }

    public bool ProcessGamePacket(byte[] pbyte, string senderID)
    {
        var packet = RushPacketFactory.Inst.DeserializeGame(pbyte);
        return ProcessPacket(packet, senderID);
    }

    public bool ProcessPacket(RushPacket packet, string senderID)
    {
        // A null packet, such as a deserialize that yields nothing, counts as handled.
        if (packet == null)
        {
            return true;
        }

        // Without a stage the packet is not handled and false is returned.
        if (stage_ == null)
        {
            return false;
        }

        return stage_.ProcessPacket(packet, senderID);
    }

    public bool ProcessPacket(byte[] pbyte, string senderID, int httpRequest = 0)
    {
        var packet = RushPacketFactory.Inst.Deserialize(pbyte, httpRequest);
        return ProcessPacket(packet, senderID);
    }


    public bool ProcessPacketFailed(int requestType)
    {
        return stage_.ProcessPacketFailed(requestType);
    }

    /// <summary>
    /// Sends or reconnects for at most one packet per call, and the pending login packet always
    /// goes before the queue head. Relay and notify states are checked separately against that one
    /// packet's server type; a game server packet is sent as it comes.
    /// </summary>
    public void ProcessPacketQueue()
    {
        if (server_ != null)
        {
            RushPacketWrapper rushPacketWrapper = null;
            if (loginPackage != null)
            {
                rushPacketWrapper = loginPackage;
            }
            else if (IsExistPacketQueue())
            {
                rushPacketWrapper = packetQueue_.Peek();
            }

            if (rushPacketWrapper != null)
            {
                // Relay packets leave only while the relay state is available. While it is not, a
                // connect starts for the login packet's server type and nothing is sent until the
                // state changes.
                if (_NetworkProcessing == NetProcType.NET_PROC_AVAILABLE &&
                    rushPacketWrapper.server_type_ == RushServerType.TYPE_RELAY)
                {
                    TreatePacket();
                }
                else if (_NetworkProcessing == NetProcType.NET_PROC_NOT_AVAILABLE &&
                         rushPacketWrapper.server_type_ == RushServerType.TYPE_RELAY)
                {
                    TreateConnect();
                }
                else if (rushPacketWrapper.server_type_ == RushServerType.TYPE_GAME)
                {
                    TreatePacket();
                }

                if (_NetworkProcessingNotify == NetProcType.NET_PROC_AVAILABLE_NOTIFY &&
                    rushPacketWrapper.server_type_ == RushServerType.TYPE_NOTIFY)
                {
                    TreatePacketNotify();
                }
                else if (_NetworkProcessingNotify == NetProcType.NET_PROC_NOT_AVAILABLE_NOTIFY &&
                         rushPacketWrapper.server_type_ == RushServerType.TYPE_NOTIFY)
                {
                    packetQueue_.Dequeue();
                    Inst.RushServer.NotifReConnect(true);
                }
            }
        }
    }

    public void ReConnectNotify()
    {
        // Reconnects only when notify is marked down and a session key exists.
        if (_NetworkProcessingNotify == NetProcType.NET_PROC_NOT_AVAILABLE_NOTIFY &&
            KartOptions.Instance.sessionKey != null)
        {
            TreateConnectNotify();
        }
    }

    private void register_all_Pvp_ReqEvent()
    {
        EventSystem.reqCreateTeamEvent += reqCreateTeam;
        EventSystem.reqQuickStartEvent += reqQuickStart;
    }

    private void register_all_ReqEvent()
    {
        // Re-login requests go straight to KartPacketRequest rather than through this class.
        EventSystem.ReLoginGameEvent += KartPacketRequest.RushReLoginInGameRequest;
        EventSystem.BuyItemReqEvent += reqBuyItemSend;
        EventSystem.MatchBuyItemEvent += reqBuyMatchItem;
        EventSystem.RandomMatchItemEvent += reqBuyRandomMatchItem;
        register_all_Pvp_ReqEvent();
    }

    private void reqBuyItemSend(int itemid)
    {
        var packet = new RushPacket_Buy_Item(itemid);
        Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private void reqBuyMatchItem()
    {
        var packet = new RushPacket_Buy_MATCH_Item();
        Inst.SendPacket(RushServerType.TYPE_RELAY, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private void reqBuyRandomMatchItem()
    {
        var packet = new RushPacket_Buy_Rondom_MATCH_Item();
        Inst.SendPacket(RushServerType.TYPE_RELAY, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private void reqCreateTeam(Req_Create_Team_Data data)
    {
        // Any exception while building or queuing the packet is swallowed, so a failed request
        // leaves no trace here.
        try
        {
            var packet = new RushPacket_Create_Team(data.userId, data.type);
            Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
        catch (Exception)
        {
            // ignored
        }
    }

    private void reqQuickStart(Req_Quick_Start_Data data)
    {
        try
        {
            // Quick start goes through ServerNodeMgr to the CONN node, bypassing this queue and
            // its state checks.
            var request = new RoomTeamMatchRequest
            {
                Packet = new RushPacket_Quick_Start(data.userId, data.type, data.reqMatching)
            };
            ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
        }
        catch (Exception)
        {
            // ignored
        }
    }

    public void ResetNotifyloginPackage()
    {
        loginPackageNotify = null;
    }

    public void ResetTimeOffset()
    {
        offset_ = 0f;
    }

    public void RestLoginPackage()
    {
        loginPackage = null;
    }

    public void RestPacketQueue()
    {
        if (packetQueue_ != null)
        {
            packetQueue_.Clear();
        }
    }

    /// <summary>
    /// Sends straight to the relay, skipping the queue, the login slot and the state checks;
    /// SendPacketToBroadcast and SendPacketToServer do the same with the broadcast flag set or
    /// cleared.
    /// </summary>
    public void SendPacket(RushPacket packet, string receiverID, RushSendDataMode mode)
    {
        var data = packet.Serialize(mode, false);
        server_.SendPacket(RushServerType.TYPE_RELAY, data, mode);
    }

    public void SendPacket(RushServerType _type, RushPacket packet, RushSendDataMode mode, RushSendDataType type)
    {
        byte[] data;
        // UNINGAME packets serialize with the send mode and no broadcast; any other type uses the
        // single-packet factory path.
        if (type == RushSendDataType.UNINGAME)
        {
            data = packet.Serialize(mode, false);
        }
        else
        {
            data = packet.Serialize(packet);
        }

        // The runtime type name becomes the sender that InPacketQueue matches against login names
        // and the queue head.
        InPacketQueue(_type, mode, data, packet.GetType().ToString());
    }

    public void SendPacketToBroadcast(RushPacket packet, RushSendDataMode mode)
    {
        var data = packet.Serialize(mode, true);
        server_.SendPacket(RushServerType.TYPE_RELAY, data, mode);
    }

    public void SendPacketToServer(RushPacket packet, RushSendDataMode mode)
    {
        var data = packet.Serialize(mode, false);
        server_.SendPacket(RushServerType.TYPE_RELAY, data, mode);
    }

    public void SetNetProType(NetProcType type)
    {
        _NetworkProcessing = type;
    }

    public void StartTimeSync()
    {
        var packet = new RushTimeSyncPacket();
        // Local Time.time at sending, which comes back in the reply and is read by TimeSync.
        packet.throwTick_ = Time.time;
        SendPacketToServer(packet, RushSendDataMode.RELIABLE);
    }

    public void TerminationEvent()
    {
        if (RushServer != null)
        {
            var packet = new RushUserLeaveNoticePacket();
            SendPacketToServer(packet, RushSendDataMode.RELIABLE);
            // The leave notice also goes to the local stage as if received, before every
            // connection closes.
            ProcessPacket(packet, null);
            RushServer.AllClose();
        }
    }

    public void TimeSync(RushTimeSyncPacket packet)
    {
        // catchTick_ 0 means this side is answering: it stamps its own time and sends the packet
        // back.
        if (packet.catchTick_ == 0f)
        {
            packet.catchTick_ = Time.time;
            SendPacketToServer(packet, RushSendDataMode.RELIABLE);
        }
        else
        {
            // recvTick_ minus throwTick_ is taken as the round trip, and half of it is subtracted.
            // Example: throw 10.0, catch 15.2, recv 10.4 gives round trip 0.4 and offset 15.2 -
            // 10.0 - 0.2 = 5.0.
            var num = packet.recvTick_ - packet.throwTick_;
            if (offset_ == 0f)
            {
                offset_ = packet.catchTick_ - packet.throwTick_ - num / 2f;
            }
            else if (num < 0.1f)
            {
                offset_ += packet.catchTick_ - packet.throwTick_ - num / 2f;
                offset_ /= 2f;
            }
        }
    }

    private void TreateConnect()
    {
        // Only acts with a login packet pending, connecting the server type that packet targets.
        if (loginPackage != null)
        {
            var rushPacketWrapper = loginPackage;
            var conType = loginPackage.server_type_;
            RushNetworkController.Instance.ConnectDelegate(conType);
        }
    }

    private void TreateConnectNotify()
    {
        var connum = RushServerType.TYPE_NOTIFY;
        RushNetworkController.Instance.ConnectDelegate(connum);
    }

    /// <summary>
    /// Sends the login packet if one is pending, otherwise dequeues and sends the head. The head
    /// that ProcessPacketQueue peeked is removed only in the second case.
    /// </summary>
    private void TreatePacket()
    {
        if (loginPackage != null)
        {
            var rushPacketWrapper = loginPackage;
            server_.SendPacket(rushPacketWrapper.server_type_, rushPacketWrapper.packet_data_,
                rushPacketWrapper.server_mode_);
            RestLoginPackage();
        }
        else if (IsExistPacketQueue())
        {
            var rushPacketWrapper2 = packetQueue_.Dequeue();
            server_.SendPacket(rushPacketWrapper2.server_type_, rushPacketWrapper2.packet_data_,
                rushPacketWrapper2.server_mode_);
        }
    }

    private void TreatePacketNotify()
    {
        // Same order as TreatePacket but with the notify login slot, which is cleared after
        // sending.
        if (loginPackageNotify != null)
        {
            var rushPacketWrapper = loginPackageNotify;
            if (rushPacketWrapper.server_type_ == RushServerType.TYPE_NOTIFY)
            {
                var packType = RushPacketFactory.Inst.GetPackType(rushPacketWrapper.packet_data_);
            }

            server_.SendPacket(rushPacketWrapper.server_type_, rushPacketWrapper.packet_data_,
                rushPacketWrapper.server_mode_);
            ResetNotifyloginPackage();
        }
        else if (IsExistPacketQueue())
        {
            var rushPacketWrapper2 = packetQueue_.Dequeue();
            server_.SendPacket(rushPacketWrapper2.server_type_, rushPacketWrapper2.packet_data_,
                rushPacketWrapper2.server_mode_);
        }
    }

    public void WaitRoomInit()
    {
        // Resets the session mode and clears all stored user data before the wait room is used.
        RushServer.Mode = RushSessionMode.NONE;
        userData.Instance.mUserDataDict.Clear();
    }
}
