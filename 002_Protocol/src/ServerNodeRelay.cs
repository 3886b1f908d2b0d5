/*
 * Connects the client to the relay server over TCP and turns raw frames into typed relay messages
 * and back. Outgoing requests are serialized behind a 4-byte length prefix. Incoming frames are
 * matched by message id to a response type; dispatch responses also get a typed game payload
 * picked by payload id. Decoded responses go to the dispatcher, which registers, starts the game
 * login, closes on kick, or hands game payloads to the network game stage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelriRex;
class ServerNodeRelay : AbstrServerNode
{
    /// <summary>
    /// Payload ids inside a dispatch response; the decoder's payload map and the dispatcher's
    /// switch both key on these values, so they must stay in step.
    /// </summary>
    public const int RELAY_PAYLOAD_PVPEVT = 1;
	public const int RELAY_PAYLOAD_SYN = 2;
	
    private static ServerNodeRelay instance;
    private Encoder encoder;
    private Decoder decoder;
	
    /// <summary>
    /// Private so that the only instance is the one built by Instance; the decoder is given the
    /// dispatcher that receives every decoded response.
    /// </summary>
    private ServerNodeRelay()
    {
        var dispatcher = new Dispatcher();
        decoder = new Decoder(dispatcher);
        encoder = new Encoder();
    }

    /// <summary>发送消息</summary>
    public override void Send(AbstrProtocol message)
    {
        // Without a session the message is dropped and nothing is reported to the caller.
        if (Session == null) return;
        Session.Send(message);
    }

    public override void SessionOpened(ISession session)
    {
        Log.Logger.Info("RELAY SESSION OPENED");
        // Registration uses the id of the logged-in user; the reply arrives as a regist response
        // handled by the dispatcher.
        ServerNodeMgr.Instance.RelayRegist(LoginManager.Instance.UserId);
    }
    public override void SessionClosed(ISession session)
    {
        Log.Logger.Info("RELAY SESSION CLOSED");
        Core.EventSystem.RaiseOnRelayClose();
    }

    public override void SessionException(ISession session, Exception e)
    {
        Log.Logger.Error("RELAY SESSION EXCEPTION" + e.ToString());
    }

    public override ISession CreateSession(String address, int port)
    {
        // Each session gets this node's shared encoder and decoder, and reports open, close and
        // exception events back to this node.
        ISession session = new DefaultTcpSession(address, port);
        session.SetDecoder(decoder);
        session.SetEncoder(encoder);
        session.SetService(this);
        return session;
    }

    public override ServerNode Type() { return ServerNode.RELAY; }
    public static ServerNodeRelay Instance
    {
        get
        {
            // Built lazily on first access and reused after that.
            if (instance == null) { instance = new ServerNodeRelay(); }
            return instance;
        }
    }

    /// <summary>解码器</summary>
    public class Decoder : AbstrTcpDecoder
    {
        private Type[] reqTypes = new Type[]
        {
            typeof(RelayRegistRequest),
			typeof(RelayLinkRequest),
			typeof(RelayHeartRequest),
			typeof(RelayDispatchRequest)
        };
		
		private Type[] respTypes = new Type[]
        {
            typeof(RelayRegistResponse),
			typeof(RelayLinkResponse),
			typeof(RelayKickResponse),
			typeof(RelayHeartResponse),
			typeof(RelayDispatchResponse)
        };
		
		/// <summary>
		/// Maps a payload id to the type created for a dispatch response's payload.
		/// </summary>
		private Dictionary<int, Type> idToPayloadMap
            = new Dictionary<int, Type>();
		
		 Dictionary<int, Type> idToRespMap
            = new Dictionary<int, Type>();
        private Dictionary<int, Type> idToReqMap
            = new Dictionary<int, Type>();

        public Decoder(IProtocolDispatcher dispatcher) : base(dispatcher)
        {
            // Each type is created once only to read its MessageId; Dictionary.Add throws if two
            // types share an id.
            for (int i = 0; i < reqTypes.Length; ++i)
            {
                AbstrRelayProtocol packet = (AbstrRelayProtocol)Activator.CreateInstance(reqTypes[i]);
                idToReqMap.Add(packet.MessageId, reqTypes[i]);
            }

            for (int i = 0; i < respTypes.Length; ++i)
            {
                AbstrRelayProtocol packet = (AbstrRelayProtocol)Activator.CreateInstance(respTypes[i]);
                idToRespMap.Add(packet.MessageId, respTypes[i]);
            }
			
			
			// These two entries are the only payload kinds that can be decoded, so an unlisted
			// payload id throws in Deserialize and yields null.
			idToPayloadMap.Add(RELAY_PAYLOAD_PVPEVT, typeof(RushPVPEventPacket));
			idToPayloadMap.Add(RELAY_PAYLOAD_SYN, typeof(RushGameKartPacket));
        }

        /// <summary>
        /// Expects the whole frame, length prefix included; returns null when the frame cannot be
        /// decoded.
        /// </summary>
        protected override AbstrProtocol Deserialize(byte[] data)
        {
            using (MemoryStream buf = new MemoryStream(data))
            {
                using (DataStreamReader reader = new DataStreamReader(buf, true))
                {
                    try
                    {

                        AbstrRelayResponse packet = null;

                        //pass length
                        buf.Seek(4, SeekOrigin.Begin);

                        // The version byte is read only to move the reader on to the message id.
                        byte version = reader.ReadByte();
                        int pid = reader.ReadInt32();

                        //pass to beginning
                        buf.Seek(4, SeekOrigin.Begin);

                        // The indexer throws KeyNotFoundException for an unknown id, so that case
                        // ends in the catch below and returns null.
                        if (idToRespMap[pid] == null)
                        {
                            Log.Logger.Error("ERROR REPLAY MSG : " + pid);
                            return null;
                        }


                        // The seek back to offset 4 above makes ReadFrom start at the version byte
                        // rather than at the message id.
                        packet = (AbstrRelayResponse)Activator.CreateInstance(idToRespMap[pid]);
                        Log.Logger.Info("_____#\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t \t\t\tR (" + pid + ") : [ " + packet.GetType() + " ]");

                        if (pid == RelayMessageId.DISPATCH_RESP)
                        {
							//length + version + requestid + payloadid
							buf.Seek(4 + 1 + 1 + 4, SeekOrigin.Begin);
							// The payload object is created before ReadFrom so that the dispatch
							// response reads its payload into an instance of the right type.
							int payloadId = reader.ReadInt32();
							RelayDispatchResponse relayPacket = (RelayDispatchResponse)packet;
							LtSerializable payload = (LtSerializable)Activator.CreateInstance(idToPayloadMap[payloadId]);
							relayPacket.Payload = payload;
							// Rewinds so the following ReadFrom parses the whole message from the
							// version byte on.
							buf.Seek(4, SeekOrigin.Begin);
														
						}
						
                        packet.ReadFrom(reader);

                        return packet;
                    }
                    catch (Exception ex)
                    {
                        // Any read or cast failure is logged and turns into null instead of an
                        // exception.
                        Log.Logger.Error("ERROR : " + ex.ToString());
                        return null;
                    }


                }
            }
        }
    }
	
    /// <summary>编码器</summary>
    public class Encoder : ISessionEncoder
    {
        public Encoder()
        {
        }

        /// <summary>编码</summary>
        public Byte[] Encode(AbstrProtocol message)
        {
            // Only relay requests can be encoded; any other message type makes the cast throw.
            var packet = (AbstrRelayRequest)message;
            using (MemoryStream buf = new MemoryStream(1024))
            {
                using (DataStreamWriter writer = new DataStreamWriter(buf, true))
                {
                    Log.Logger.Info("_____#\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t \t\t\tS (" + packet.MessageId + ") : [ " + packet.GetType() + " ]");
					
                    //write packet
                    buf.Seek(4, SeekOrigin.Begin);
                    packet.WriteTo(writer);
                    long endPos = buf.Position;
                    // The prefix counts only the body: a 20-byte body ends at position 24, so 20
                    // is written and the array returned is 24 bytes long.
                    long packetLength = endPos - 4;

                    //write length at begin
                    buf.Seek(0, SeekOrigin.Begin);
                    writer.Write((int)packetLength);
                    // Flushes so that the length and the body are in the stream before ToArray
                    // reads it.
                    writer.Flush();

                    Log.Logger.Info("+====================================================SB ZJ");
                    var byteToClient = buf.ToArray();
                    return byteToClient;
                }
            }
        }
    }

    /// <summary>分发器</summary>
    public class Dispatcher : IProtocolDispatcher
    {
        public Dispatcher()
        {
        }

        public void Dispatch(AbstrProtocol message)
        {
            // Ids with no case are ignored without a log.
            var resp = (AbstrRelayResponse)message;
            switch (resp.MessageId)
            {
                case RelayMessageId.REGIST_RESP:
                    HandleRegist((RelayRegistResponse)message);
                    break;
                case RelayMessageId.LINK_RESP:
                    HandleLinked((RelayLinkResponse)message);
                    break;
                case RelayMessageId.DISPATCH_RESP:
                    HandleRelay((RelayDispatchResponse)message);
                    break;
                case RelayMessageId.HEART_RESP:
                    HandleHeart((RelayHeartResponse)message);
                    break;
                case RelayMessageId.KICK_RESP:
                    HandleKick((RelayKickResponse)message);
                    break;
                default:
                    break;
            }
        }
        private void HandleHeart(RelayHeartResponse packet)
        {
            Log.Logger.Info("relay heart...");
            ServerNodeMgr.Instance.RelayHeart();
        }
        private void HandleRegist(RelayRegistResponse packet)
        {
            Log.Logger.Info("regist to relay server succ!!![pid:" + packet.Pid + "]");
			// A successful registration leads straight into the game login, sent to the connection
			// server instead of the relay.
			GameLoginRequest req = new GameLoginRequest();
			req.UserSN = KartOptions.Instance.DefaultUserSN;
			ServerNodeMgr.Instance.SendTo(ServerNode.CONN, req);
        }

        private void HandleLinked(RelayLinkResponse packet)
        {
            Log.Logger.Info("link to uid:" + packet.DestUid);
        }

        private void HandleKick(RelayKickResponse packet)
        {
            Log.Logger.Error("===========================relay server kick you===========================");
            // Closing the relay node is expected to lead to SessionClosed, which raises the
            // relay-close event.
            ServerNodeMgr.Instance.Close(ServerNode.RELAY);
        }

        private void HandleRelay(RelayDispatchResponse packet)
        {
            Log.Logger.Info("relay");
            // The payload's type matches PayloadId only because Deserialize built it from the same
            // id through the payload map.
            switch (packet.PayloadId)
            {
                case ServerNodeRelay.RELAY_PAYLOAD_PVPEVT:
                    // Assumes the current network stage is a NetGameStage; any other stage makes
                    // the cast throw.
                    NetGameStage gameStage1 = (NetGameStage)RushNetworkManager.Inst.Stage;
		            // The local user's default serial number is passed along with the event.
		            gameStage1.DoPvpEvent((RushPVPEventPacket)packet.Payload, KartOptions.Instance.DefaultUserSN);
                    break;
                case ServerNodeRelay.RELAY_PAYLOAD_SYN:
                    NetGameStage gameStage = (NetGameStage)RushNetworkManager.Inst.Stage;
		            gameStage.DoSyn((RushGameKartPacket)packet.Payload, KartOptions.Instance.DefaultUserSN);
                    break;
                default:
                    break;
            }
          
        }
    }


}
