/*
 * Runs a client TCP connection whose sending and receiving happen inside repeated calls to Update.
 * Open starts an asynchronous connect and moves the state from CLOSED to CONNECTING; the connect
 * callback then sets CONNECTED and raises the opened event. Send only encodes a protocol and
 * queues the bytes. Each Update writes at most one queued packet, then polls the socket and passes
 * any received bytes to the decoder. An error during connect or update raises the exception event
 * and calls Close, which sets CLOSED, drops the socket and raises the closed event.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using Log;

namespace SelriRex
{
    public class DefaultTcpSession : SelriRex.AbstrSession
    {
        /// <summary>
        /// Receive buffer of 1024 * 50 = 51200 bytes; data beyond that stays in the socket and is
        /// read by later Update calls.
        /// </summary>
        private static int BUFFER_SIZE = 1024 * 50;
        private Socket socket;
        private IPEndPoint ipEndPoint;
        private byte[] buffer = new byte[BUFFER_SIZE];
        private Queue<PacketWrapper> packetQueue;
        private int timeout = 1;

        public DefaultTcpSession(string address, int port)
            : base(address, port)
        {
            ipEndPoint = new IPEndPoint(NetUtil.Don2Ip(address), port);
        }

        public override void Close()
        {
            // Runs at most once per open socket. The state is set to CLOSED before the socket
            // closes, so handlers raised by fireClosed see the final state.
            if (isClosed() || socket == null) return;

            SetState(SessionState.CLOSED);

            socket.Close();
            socket = null;
            fireClosed();
            Logger.Info("{0}", "__________SESSION CLOSE " + ipEndPoint.ToString());
        }

        /// <summary>
        /// Refused unless the state is CLOSED. The state becomes CONNECTING before the socket
        /// exists, and a synchronous failure is logged and closes the session.
        /// </summary>
        public override void Open()
        {
            if (!isClosed())
            {
                Logger.Info("{0}", "[" + ipEndPoint.ToString() + "]==========CAN'T OPEN SESSION(state != CLOSED)");
                return;
            }

            try
            {
                SetState(SessionState.CONNECTING);                
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);                
                socket.BeginConnect(ipEndPoint, new AsyncCallback(ConnectCallback), socket);
            }
            catch (Exception e)
            {
                Logger.Error("{0}", e.ToString());
                Close();
            }
        }

        /// <summary>
        /// Called by the socket when the connect attempt ends, possibly on a different thread from
        /// Update; EndConnect throws on failure, which raises the exception event and closes the
        /// session.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                Socket sc = (Socket)ar.AsyncState;
                sc.EndConnect(ar);

                if (sc.Connected)
                {
                    Logger.Info("{0}", "[" + ipEndPoint.ToString() + "]==========SESSION OPEN " + ipEndPoint.ToString());
                    SetState(SessionState.CONNECTED);
                    fireOpened();
                }
            }
            catch (Exception e)
            {
                fireException(e);
                Close();
            }
        }

        public override void Update()
        {
            if (!IsAvailable())
            {
                return;
            }

            // Zeroes the whole buffer before each receive; Decode is given len, so only the first
            // len bytes are new.
            Array.Clear(buffer, 0, BUFFER_SIZE);

            try
            {
                ProcessWritingQueue();
                // Poll's timeout is in microseconds, so the default of 1 makes this check nearly
                // non-blocking. A readable socket that returns 0 bytes means the peer has closed,
                // and the session closes.
                if (socket != null && socket.Connected && socket.Poll(timeout, SelectMode.SelectRead))
                {
                    int len = socket.Receive(buffer);
                    if (len > 0)
                    {
                        GetDecoder().Decode(buffer, len);
                    }
                    else Close();
                }
            }
            catch (Exception e)
            {
                Logger.Error("{0}", e.ToString());
                fireException(e);
                Close();
            }
        }

        /// <summary>
        /// Returns true once the packet is queued, not once it is on the wire; a null or empty
        /// encoding queues nothing and returns false.
        /// </summary>
        public override bool Send(AbstrProtocol protocol)
        {            
            byte[] encodeData = GetEncoder().Encode(protocol);
            if (encodeData != null && encodeData.Length > 0)
            {
                InPacketQueue(encodeData, protocol.GetType().ToString());
                return true;
            }
            else
            {
                return false;
            }            
        }

        private class PacketWrapper
        {
            public byte[] packet_data;
            public string sender;

            public PacketWrapper(byte[] packet_data, string sender)
            {
                this.packet_data = packet_data;
                this.sender = sender;
            }
        }

        /// <summary>
        /// Microseconds passed to Poll on each Update.
        /// </summary>
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// Creates the queue on first use and appends to its tail, so packets are sent in the order
        /// Send received them.
        /// </summary>
        private void InPacketQueue(byte[] packet_data, string sender)
        {
            if (packetQueue == null)
            {
                packetQueue = new Queue<PacketWrapper>();
            }

            IEnumerator<PacketWrapper> it = packetQueue.GetEnumerator();
            string lastSender = null;
            if (it.MoveNext())
            {
                lastSender = it.Current.sender;
            }

            packetQueue.Enqueue(new PacketWrapper(packet_data, sender));
        }

        private bool IsExistPacketQueue()
        {
            return packetQueue != null && packetQueue.Count > 0;
        }

        /// <summary>
        /// Sends only the oldest packet per call, so n queued packets need n Update calls; calls
        /// made while the socket is null or the queue is empty do nothing.
        /// </summary>
        public void ProcessWritingQueue()
        {
            if (socket == null || !IsAvailable() || !IsExistPacketQueue())
            {
                return;
            }

            PacketWrapper wrapper = packetQueue.Dequeue();
            byte[] packet_data = wrapper.packet_data;

            socket.Send(packet_data, packet_data.Length, SocketFlags.None);                                          
        }
    }
}
