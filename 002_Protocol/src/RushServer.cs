/*
 * Manages TCP connections to the relay and notify servers and rebuilds their byte streams into
 * length-prefixed packets. The sockets, the connection state and the leftover-byte buffers are
 * static, so every instance shares them. Connect starts an asynchronous connect. Its callback
 * stores the socket and updates state_ and the network manager's process flags; the notify
 * callback also calls KartPacketRequest.RushLoginInnotifyRequest. Callers poll ReceiveRelayPacket
 * or ReceiveNotifyPacket, which pass the bytes read to ProcessRelayPacket or ProcessNotifyPacket.
 * Those methods hand each complete packet to the singleton's PacketHandler and keep any partial
 * tail for the next read. The close methods drop the socket, set state_ from internet reachability
 * and discard leftover bytes.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using LType = RushServerType;

public class RushServer
{
    protected string name_;
    protected string id_;

    protected RushSessionMode mode_ = RushSessionMode.CLIENT;

    protected RushPacketHandler rushPacketHandler_;

    public RushPlayerPacket packet_;

    /// <summary>
    /// Microseconds passed to Socket.Poll by the receive methods. SendPacket sets it to 1 for
    /// NOT_BLOCK and to 0 otherwise, so a later poll either waits 1 µs or returns at once.
    /// </summary>
    public int ReceiveDataMode = 1;

    /// <summary>
    /// Shared by all instances and written by the static connect callbacks, which run when the
    /// asynchronous connect completes and may run off the main thread.
    /// </summary>
    static RushServerState state_;

    static Socket loginServerSock_;
    static Socket relayServerSock_;

    static Socket gameServerSock_;
    static Socket notifyServerSock_;

    /// <summary>
    /// Size of the receive buffer and of both leftover buffers, and the largest length prefix the
    /// packet splitters accept.
    /// </summary>
    static int BUFFER_SIZE = 204800;
    /// <summary>
    /// One per instance, cleared and reused by each receive call; the process methods copy out of
    /// it, so its contents need not outlive the call.
    /// </summary>
    private byte[] buffer = new byte[BUFFER_SIZE];

    /// <summary>
    /// Number of bytes at the start of relay_bufferForPacket kept from earlier reads as an
    /// unfinished packet; 0 means nothing is pending.
    /// </summary>
    static int relay_bufferSize = 0;
    public static byte[] relay_bufferForPacket = new byte[BUFFER_SIZE];

    /// <summary>
    /// Notify-channel counterpart of relay_bufferSize, counting the pending bytes in
    /// notify_bufferForPacket.
    /// </summary>
    static int notify_bufferSize = 0;
    public static byte[] notify_bufferForPacket = new byte[BUFFER_SIZE];

    public RushServer()
    {
    }

    /// <summary>
    /// Set to true by RelayConnectFail on the singleton and exposed through NotifyConnectTips.
    /// </summary>
    private bool notifyConnectFailTips;

    public bool NotifyConnectTips
    {
        get
        {
            return notifyConnectFailTips;
        }
        set
        {
            notifyConnectFailTips = value;
        }
    }

    private static void _ClearGameKartPacket()
    {
    }

    /// <summary>
    /// Closes relay first, then notify, so state_ ends with the value NotifyClose chooses.
    /// </summary>
    public virtual void AllClose()
    {
        RelayClose();
        NotifyClose();
    }

    /// <summary>
    /// Only TYPE_RELAY and TYPE_NOTIFY create a socket. The endpoint comes from RushServerInfo's
    /// address table. The socket is passed to the callback as async state, and the static socket
    /// field is filled only once the callback runs.
    /// </summary>
    public virtual void Connect(RushServerType _type)
    {
        Log.Logger.Info("Try to connect:" + _type);
        GC.Collect();
        Socket socket = null;
        RushNetworkManager.Inst.NetworkProcess = RushNetworkManager.NetProcType.NET_PROC_CONNECTING;

        try
        {
            IPEndPoint server = null;
            switch (_type)
            {
                case RushServerType.TYPE_RELAY:
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    state_ = RushServerState.RELAY_CONNECTING;
                    // Reads fixed slot 2 of RushServerInfo's address and port tables;
                    // IPAddress.Parse needs a literal IP string here, not a host name.
                    server = new IPEndPoint(IPAddress.Parse(RushServerInfo.serverInfo.m_ip[2]), RushServerInfo.serverInfo.m_port[2]);
                    socket.BeginConnect(server, new AsyncCallback(RelayConnectCallback), socket);
                    break;
                case RushServerType.TYPE_NOTIFY:
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    state_ = RushServerState.NOTIFY_CONNECTING;
                    server = new IPEndPoint(IPAddress.Parse(RushServerInfo.serverInfo.m_ip[3]), RushServerInfo.serverInfo.m_port[3]);
                    // The notify channel has its own process flag, set to WAIT while connecting;
                    // relay uses the shared NetworkProcess already set to CONNECTING.
                    RushNetworkManager.Inst.NetworkProcessNotify = RushNetworkManager.NetProcType.NET_PROC_WAIT;
                    socket.BeginConnect(server, new AsyncCallback(NotifyConnectCallback), socket);
                    break;
            }
        }
        catch (Exception ex)
        {
            // Handles failures thrown before the connect is under way, such as an address string
            // that IPAddress.Parse rejects. The channel's close routine runs first, then state_ is
            // forced to NOT_AVAILABLE, overriding whatever the close routine set from
            // reachability.
            switch (_type)
            {
                case RushServerType.TYPE_RELAY:
                    RelayClose();
                    RushNetworkManager.Inst.NetworkProcess = RushNetworkManager.NetProcType.NET_PROC_NOT_AVAILABLE;
                    break;
                case RushServerType.TYPE_NOTIFY:
                    NotifyClose();
                    RushNetworkManager.Inst.NetworkProcessNotify = RushNetworkManager.NetProcType.NET_PROC_NOT_AVAILABLE_NOTIFY;
                    break;

            }
            socket.Close();
            socket = null;
            state_ = RushServerState.NOT_AVAILABLE;
        }
    }

    /// <summary>
    /// Socket.Connected reflects the last I/O operation, so this can stay true until a receive or
    /// send fails.
    /// </summary>
    public bool IsNotifyConn()
    {
        return notifyServerSock_ != null && notifyServerSock_.Connected;
    }

    public bool IsRelayConn()
    {
        return true;
    }

    /// <summary>
    /// realtimeSinceStartup of the last throttled reconnect. Starting at 0, the first non-immediate
    /// reconnect fires only once more than 10 seconds have passed since startup.
    /// </summary>
    static float mNotifyReConnectTime = 0f;
    static float mNotifyReConnectNeedTime = 10;

    /// <summary>
    /// Builds the 12-byte tcp_keepalive layout of three Int32 values in machine byte order, the
    /// form Socket.IOControl takes with IOControlCode.KeepAliveValues. For example, (1, 5000, 1000)
    /// yields 1 at bytes 0–3, 5000 at 4–7 and 1000 at 8–11.
    /// </summary>
    private byte[] KeepAlive(int onOff, int keepAliveTime, int keepAliveInterval)
    {
        byte[] inOptionValues = new byte[12];
        BitConverter.GetBytes(onOff).CopyTo(inOptionValues, 0);//是否启用Keep-Alive
        BitConverter.GetBytes(keepAliveTime).CopyTo(inOptionValues, 4);//多长时间没有数据开始发送心跳包(以毫秒为单位)
        BitConverter.GetBytes(keepAliveInterval).CopyTo(inOptionValues, 8);//每隔多长时间发送一次心跳包(以毫秒为单位)
        return inOptionValues;
    }

    /// <summary>
    /// Does nothing while the notify socket reports connected. With immediately set, it reconnects
    /// without touching the timestamp. Otherwise it reconnects at most once per
    /// mNotifyReConnectNeedTime: with the last attempt at 100.0 s, a call at 108 s is skipped and
    /// one at 110.5 s reconnects and records 110.5.
    /// </summary>
    public virtual void NotifReConnect(bool immediately)
    {
        if (!IsNotifyConn())
        {
            if (immediately)
            {
                RushNetworkManager.Inst.ReConnectNotify();
            }
            else if (Time.realtimeSinceStartup - mNotifyReConnectTime > mNotifyReConnectNeedTime)
            {
                RushNetworkManager.Inst.ReConnectNotify();
                mNotifyReConnectTime = Time.realtimeSinceStartup;
            }
        }

    }

    /// <summary>
    /// ResetNotify restores the notify address and port from VersionService, so the next
    /// Connect(TYPE_NOTIFY) targets them. The method then drops the socket, marks the channel
    /// unavailable, zeroes NHeatTime and discards pending bytes so a new connection does not start
    /// mid-packet.
    /// </summary>
    public virtual void NotifyClose()
    {
        Log.Logger.Info("Notify Server Closed");
        RushServerInfo.serverInfo.ResetNotify();

        if (notifyServerSock_ != null)
        {
            notifyServerSock_.Close();
            notifyServerSock_ = null;
        }
        RushNetworkManager.Inst.NetworkProcessNotify = RushNetworkManager.NetProcType.NET_PROC_NOT_AVAILABLE_NOTIFY;

        if (Env.IsConnectedToInternet)
        {
            state_ = RushServerState.AVAILABLE;
        }
        else
        {
            state_ = RushServerState.NOT_AVAILABLE;
        }
        RushNetworkManager.Inst.NHeatTime = 0f;

        ResetNotifyBuffer();
    }

    /// <summary>
    /// The socket is stored in the static field before EndConnect so the failure branch and the
    /// catch can close it. EndConnect throws on a refused or unreachable connect, which lands in
    /// the catch.
    /// </summary>
    private static void NotifyConnectCallback(IAsyncResult ar)
    {
        try
        {
            notifyServerSock_ = (Socket)(ar.AsyncState);
            notifyServerSock_.EndConnect(ar);

            if (notifyServerSock_.Connected)
            {
                Log.Logger.Info("Notify Server Connected");
                state_ = RushServerState.NOTIFY_CONNECTED;
                RushNetworkManager.Inst.NetworkProcessNotify = RushNetworkManager.NetProcType.NET_PROC_AVAILABLE_NOTIFY;
                // Called only after state_ and the notify flag already show the channel as
                // connected.
                KartPacketRequest.RushLoginInnotifyRequest();
            }
            else
            {
                Log.Logger.Info("Notify Server Connect Fail");
                notifyServerSock_.Close();
                notifyServerSock_ = null;
                RushNetworkManager.Inst.NetworkProcessNotify = RushNetworkManager.NetProcType.NET_PROC_NOT_AVAILABLE_NOTIFY;
                state_ = RushServerState.NOT_AVAILABLE;
            }
        }
        catch (Exception ex)
        {
            notifyServerSock_.Close();
            notifyServerSock_ = null;
            RushNetworkManager.Inst.NetworkProcessNotify = RushNetworkManager.NetProcType.NET_PROC_NOT_AVAILABLE_NOTIFY;
            state_ = RushServerState.NOT_AVAILABLE;
        }
    }

    /// <summary>
    /// Forwards a failed HTTP request type to this instance's handler.
    /// </summary>
    public void ProcessHttpFailed(int requestType)
    {
        PacketHandler.ProcessPacketFailed(requestType);
    }

    /// <summary>
    /// Hands the whole array to the singleton's handler with third argument 1, while socket-framed
    /// packets are passed with 0.
    /// </summary>
    public void ProcessHttpPacket(byte[] packet, string senderID, int len)
    {
        inst_.PacketHandler.ProcessPacket(packet, senderID, 1);
    }

    /// <summary>
    /// Splits a notify byte stream into packets. Each packet starts with an Int32 read by
    /// BitConverter that counts the whole packet, prefix included. Example: a 30-byte read holding
    /// a 12-byte and then a 20-byte packet dispatches 12 bytes, finds 18 left against a prefix of
    /// 20, and saves those 18. A following 2-byte read joins them to 20 bytes that match the
    /// prefix, so that packet is dispatched and the count resets. Any exception, including one from
    /// the handler, discards the pending bytes.
    /// </summary>
    public static void ProcessNotifyPacket(byte[] packet, string senderID, int len)
    {
        try
        {
            // Pending bytes go first and the new read follows, so a packet split across reads
            // becomes contiguous.
            byte[] tempBuffer = new byte[notify_bufferSize + len];
            int pos = 0;
            if (notify_bufferSize > 0)
            {
                Array.Copy(notify_bufferForPacket, tempBuffer, notify_bufferSize);
            }
            Array.Copy(packet, 0, tempBuffer, notify_bufferSize, len);
            int curBufferSize = notify_bufferSize + len;

            int type = RushPacketFactory.Inst.GetPackType(packet);

            // Fewer than 4 bytes cannot hold a length prefix yet, so they are all kept for the
            // next read.
            if (curBufferSize < 4)
            {
                notify_bufferSize = curBufferSize;
                Array.Copy(tempBuffer, pos, notify_bufferForPacket, 0, notify_bufferSize);
            }
            else
            {
                int pSize = BitConverter.ToInt32(tempBuffer, pos);
                // A prefix of zero or less, or above BUFFER_SIZE, discards everything buffered,
                // including the rest of this read.
                if (pSize <= 0 || pSize > BUFFER_SIZE)
                {
                    notify_bufferSize = 0;
                    return;
                }
                // Loops only while more bytes remain than the current packet needs; an exact fit
                // is handled after the loop.
                while (pSize < curBufferSize)
                {
                    byte[] pRealpacket = new byte[pSize];
                    Array.Copy(tempBuffer, pos, pRealpacket, 0, pSize);
                    inst_.PacketHandler.ProcessPacket(pRealpacket, senderID, 0);
                    pos += pSize;
                    curBufferSize -= pSize;
                    if (curBufferSize <= 0) //更新buffer长度
                    {
                        notify_bufferSize = 0;
                        return;
                    }
                    else if (curBufferSize < 4)
                    {
                        break;
                    }
                    pSize = BitConverter.ToInt32(tempBuffer, pos);
                    if (pSize <= 0 || pSize > BUFFER_SIZE)
                    {
                        notify_bufferSize = 0;
                        return;
                    }
                }

                // Here pSize is at least curBufferSize: equal means the last packet is complete,
                // larger means it is still arriving.
                if (curBufferSize > 0)
                {
                    if (curBufferSize == pSize)
                    {
                        byte[] pRealpacket = new byte[curBufferSize];
                        Array.Copy(tempBuffer, pos, pRealpacket, 0, pSize);
                        inst_.PacketHandler.ProcessPacket(pRealpacket, senderID, 0);
                        notify_bufferSize = 0;
                    }
                    else
                    {
                        notify_bufferSize = curBufferSize;
                        Array.Copy(tempBuffer, pos, notify_bufferForPacket, 0, notify_bufferSize);
                    }
                }
            }
        }
        catch (Exception) { notify_bufferSize = 0; }
        return;
    }

    /// <summary>
    /// Same framing, limits and carry-over as ProcessNotifyPacket, applied to the relay channel's
    /// own buffer and count.
    /// </summary>
    public static void ProcessRelayPacket(byte[] packet, string senderID, int len)
    {
        try
        {
            byte[] tempBuffer = new byte[relay_bufferSize + len];
            int pos = 0;
            if (relay_bufferSize > 0)
            {
                Array.Copy(relay_bufferForPacket, tempBuffer, relay_bufferSize);
            }
            Array.Copy(packet, 0, tempBuffer, relay_bufferSize, len);
            int curBufferSize = relay_bufferSize + len;

            int type = RushPacketFactory.Inst.GetPackType(packet);

            if (curBufferSize < 4)
            {
                relay_bufferSize = curBufferSize;
                Array.Copy(tempBuffer, pos, relay_bufferForPacket, 0, relay_bufferSize);
            }
            else
            {
                int pSize = BitConverter.ToInt32(tempBuffer, pos);
                if (pSize <= 0 || pSize > BUFFER_SIZE)
                {
                    relay_bufferSize = 0;
                    return;
                }
                while (pSize < curBufferSize)
                {
                    byte[] pRealpacket = new byte[pSize];
                    Array.Copy(tempBuffer, pos, pRealpacket, 0, pSize);
                    inst_.PacketHandler.ProcessPacket(pRealpacket, senderID, 0);
                    pos += pSize;
                    curBufferSize -= pSize;
                    if (curBufferSize <= 0) //更新buffer长度
                    {
                        relay_bufferSize = 0;
                        return;
                    }
                    else if (curBufferSize < 4)
                    {
                        break;
                    }
                    pSize = BitConverter.ToInt32(tempBuffer, pos);
                    if (pSize <= 0 || pSize > BUFFER_SIZE)
                    {
                        relay_bufferSize = 0;
                        return;
                    }
                }

                if (curBufferSize > 0)
                {
                    if (curBufferSize == pSize)
                    {
                        byte[] pRealpacket = new byte[curBufferSize];
                        Array.Copy(tempBuffer, pos, pRealpacket, 0, pSize);
                        inst_.PacketHandler.ProcessPacket(pRealpacket, senderID, 0);
                        relay_bufferSize = 0;
                    }
                    else
                    {
                        relay_bufferSize = curBufferSize;
                        Array.Copy(tempBuffer, pos, relay_bufferForPacket, 0, relay_bufferSize);
                    }
                }
            }
        }
        catch (Exception) { relay_bufferSize = 0; }
        return;
    }

    /// <summary>
    /// Polls the notify socket without waiting longer than ReceiveDataMode and reads up to
    /// BUFFER_SIZE bytes, which may hold part of a packet or several. Receive returning 0 means the
    /// peer closed the connection. Both that case and a SocketException close the channel and ask
    /// for an immediate reconnect.
    /// </summary>
    public virtual void ReceiveNotifyPacket()
    {
        Array.Clear(buffer, 0, BUFFER_SIZE);
        try
        {
            if (notifyServerSock_ != null && notifyServerSock_.Connected && notifyServerSock_.Poll(ReceiveDataMode, SelectMode.SelectRead))
            {
                int i = notifyServerSock_.Receive(buffer);
                if (i > 0)
                {
                    // Id is this instance's id_ and is passed to the handler as the sender.
                    ProcessNotifyPacket(buffer, Id, i);
                }
                else
                {
                    NotifyClose();
                    RushNetworkManager.Inst.RushServer.NotifReConnect(true);
                }
            }
        }
        catch (SocketException e)
        {
            NotifyClose();
            RushNetworkManager.Inst.RushServer.NotifReConnect(true);
        }
    }

    public virtual void ReceivePacket()
    {
    }

    /// <summary>
    /// Relay counterpart of ReceiveNotifyPacket, except that a dropped relay connection is only
    /// closed, with no reconnect.
    /// </summary>
    public virtual void ReceiveRelayPacket()
    {
        Array.Clear(buffer, 0, BUFFER_SIZE);
        try
        {
            if (relayServerSock_ != null && relayServerSock_.Connected && relayServerSock_.Poll(ReceiveDataMode, SelectMode.SelectRead))
            {
                int i = relayServerSock_.Receive(buffer);
                if (i > 0)
                {
                    ProcessRelayPacket(buffer, Id, i);
                }
                else
                {
                    RelayClose();
                }
            }
        }
        catch (SocketException e)
        {
          RelayClose();
        }
    }

    /// <summary>
    /// Full relay teardown. After the socket and state, it clears the heartbeat time, calls
    /// RestLoginPackage, raises OnRelayClose for listeners and drops pending bytes.
    /// </summary>
    public virtual void RelayClose()
    {
        Log.Logger.Info("Relay Server Closed");
        RushServerInfo.serverInfo.ResetRelay();
        
        if (relayServerSock_ != null)
        {
            relayServerSock_.Close();
            relayServerSock_ = null;
        }
        if (Env.IsConnectedToInternet)
        {
            state_ = RushServerState.AVAILABLE;
        }
        else
        {
            state_ = RushServerState.NOT_AVAILABLE;
        }

        RushNetworkManager.Inst.RHeatTime = 0f;
        RushNetworkManager.Inst.RestLoginPackage();
        Core.EventSystem.RaiseOnRelayClose();
        ResetRelayBuffer();
    }

    /// <summary>
    /// With bGotoMenu set this is the full RelayClose. Otherwise it drops the socket and updates
    /// state_ without logging, RestLoginPackage or the OnRelayClose event. Both paths end by
    /// clearing RHeatTime and the pending bytes.
    /// </summary>
    public virtual void RelayClose(bool bGotoMenu)
    {
        if (bGotoMenu)
        {
            RelayClose();
        }
        else
        {
            RushServerInfo.serverInfo.ResetRelay();

            if (relayServerSock_ != null)
            {
                relayServerSock_.Close();
                relayServerSock_ = null;
            }

            if (Env.IsConnectedToInternet)
            {
                state_ = RushServerState.AVAILABLE;
            }
            else
            {
                state_ = RushServerState.NOT_AVAILABLE;
            }
        }

        RushNetworkManager.Inst.RHeatTime = 0f;
        ResetRelayBuffer();
    }

    /// <summary>
    /// On success it sets the shared NetworkProcess to AVAILABLE and, unlike the notify callback,
    /// sends nothing. A failed connect throws from EndConnect and goes to RelayConnectFail.
    /// </summary>
    private static void RelayConnectCallback(IAsyncResult ar)
    {
        try
        {
            RushServerInfo.serverInfo.ResetRelay();
            relayServerSock_ = (Socket)(ar.AsyncState);
            relayServerSock_.EndConnect(ar);

            if (relayServerSock_.Connected)
            {
                Log.Logger.Info("Relay Server Connected");
                state_ = RushServerState.RELAY_CONNECTED;
                RushNetworkManager.Inst.NetworkProcess = RushNetworkManager.NetProcType.NET_PROC_AVAILABLE;
            }
            else
            {
                RelayConnectFail();
            }
            
        }
        catch (Exception ex)
        {
            RelayConnectFail();
        }
    }

    /// <summary>
    /// Closes and drops the relay socket, marks state_ NOT_AVAILABLE, raises the singleton's
    /// connect-fail tip flag and calls RestLoginPackage.
    /// </summary>
    private static void RelayConnectFail()
    {
        Log.Logger.Info("Relay Server Connect Fail");
        relayServerSock_.Close();
        state_ = RushServerState.NOT_AVAILABLE;
        relayServerSock_ = null;
        Inst.NotifyConnectTips = true;
        RushNetworkManager.Inst.RestLoginPackage();
    }

    /// <summary>
    /// Only the count is zeroed; stale bytes left in the array are ignored because only the first
    /// count bytes are ever copied back.
    /// </summary>
    public static void ResetNotifyBuffer()
    {
        notify_bufferSize = 0;
    }

    public static void ResetRelayBuffer()
    {
        relay_bufferSize = 0;
    }

    private void SendCallback(IAsyncResult result)
    {
    }

    /// <summary>
    /// Ignores a null packet. It also sets ReceiveDataMode, which changes the wait of later receive
    /// polls. state_ becomes the chosen channel's WAIT value even if that socket is null, in which
    /// case nothing is sent. Only a disconnected socket or a synchronous BeginSend error counts as
    /// a failure. A relay or notify failure runs that channel's close routine, login and game
    /// sockets are left as they are, and every failure raises RaiseSocketClose.
    /// </summary>
    public virtual void SendPacket(RushServerType _type, byte[] packet, RushSendDataMode mode)
    {
        if (packet == null)
        {
            return;
        }

        ReceiveDataMode = (mode == RushSendDataMode.NOT_BLOCK ? 1 : 0);

        Socket sock = null;
        switch (_type)
        {
            case RushServerType.TYPE_LOGIN: sock = loginServerSock_; state_ = RushServerState.LOGIN_WAIT; break;
            case RushServerType.TYPE_GAME: sock = gameServerSock_; state_ = RushServerState.GAME_WAIT; break;
            case RushServerType.TYPE_RELAY: sock = relayServerSock_; state_ = RushServerState.RELAY_WAIT; break;
            case RushServerType.TYPE_NOTIFY: sock = notifyServerSock_; state_ = RushServerState.NOTIFY_WAIT; break;
        }

        if (sock != null)
        {
            bool isNetError = false;
            if (!sock.Connected)
            {
                isNetError = true;
            }

            SocketError err = SocketError.Success;
            IAsyncResult ar = sock.BeginSend(packet, 0, packet.Length, SocketFlags.None, out err, new AsyncCallback(SendCallback), state_);

            if (err != SocketError.Success)
            {
                isNetError = true;
            }

            if (isNetError)
            {
                switch (_type)
                {
                    case RushServerType.TYPE_LOGIN:
                    case RushServerType.TYPE_GAME:
                        break;
                    case RushServerType.TYPE_RELAY:
                        RelayClose();
                        break;
                    case RushServerType.TYPE_NOTIFY:
                        NotifyClose();
                        break;
                    default:
                        sock.Close();
                        break;
                }
                Core.EventSystem.RaiseSocketClose(_type);
            }
        }
    }

    /// <summary>
    /// Forwards to the singleton's handler, so PacketHandler must already be set.
    /// </summary>
    public static void TerminationEvent()
    {
        inst_.PacketHandler.TerminationEvent();
    }

    public virtual bool Connected
    {
        get
        {
            return state_ == RushServerState.CONNECTED;
        }
    }

    /// <summary>
    /// Passed as senderID with every packet this instance receives.
    /// </summary>
    public string Id
    {
        get
        {
            return id_;
        }
        set
        {
            id_ = value;
        }
    }

    static RushServer inst_;
    /// <summary>
    /// Created lazily on first access. Before construction, state_ is seeded from internet
    /// reachability and the login slot of RushServerInfo gets the host and port from iOSUtil.
    /// </summary>
    public static RushServer Inst
    {
        get
        {
            if (inst_ == null)
            {
                state_ = (Env.IsConnectedToInternet ? RushServerState.AVAILABLE : RushServerState.NOT_AVAILABLE);
                RushServerInfo.serverInfo.m_ip[(int)LType.TYPE_LOGIN] = iOSUtil.RushServerName;
                RushServerInfo.serverInfo.m_port[(int)LType.TYPE_LOGIN] = iOSUtil.RushServerPort;
                inst_ = new RushServer();
            }
            return inst_;
        }
    }

    public RushSessionMode Mode
    {
        get
        {
            return mode_;
        }
        set
        {
            mode_ = value;
        }
    }

    public string Name
    {
        get
        {
            return name_;
        }
        set
        {
            name_ = value;
        }
    }

    /// <summary>
    /// The process methods use inst_.PacketHandler, so this must be set on the singleton before any
    /// packet is received.
    /// </summary>
    public RushPacketHandler PacketHandler
    {
        get
        {
            return rushPacketHandler_;
        }
        set
        {
            rushPacketHandler_ = value;
        }
    }

    /// <summary>
    /// The setter writes the shared static state, so it affects every instance.
    /// </summary>
    public RushServerState State
    {
        get
        {
            return state_;
        }
        set
        {
            state_ = value;
        }
    }
}
