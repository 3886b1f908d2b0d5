/*
 * Handles the client's connection to the business (CONN) server. A request leaves through Send,
 * which stamps the current destination instance id on it, and Encoder, which frames it with a
 * 4-byte length. A received frame goes through Decoder. Frames from source instance 65535 are
 * system messages, handled inline: a successful system login moves the destination from the system
 * instance to the game instance. Every other frame becomes a response object looked up by message
 * id, and Dispatcher routes it to a module handler chosen by the high byte of that id. The
 * decoder, encoder and dispatcher are built once in the private constructor and shared by every
 * session.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SelriRex;

/// <summary>
/// 连接到业务服务器
/// </summary>
internal class ServerNodeConn : AbstrServerNode
{
	/// <summary>
	/// Created lazily by Instance; the nested Decoder reaches back through this field in
	/// handleSysLogin to change the destination instance.
	/// </summary>
	private static ServerNodeConn instance;

	/// <summary>
	/// Built once in the constructor and attached to every session CreateSession makes, so the id
	/// tables and handler map survive reconnects.
	/// </summary>
	private ServerNodeConn.Encoder encoder;
	private ServerNodeConn.Decoder decoder;

	/// <summary>
	/// Instance id stamped on every outgoing request. It starts at the system instance, so the
	/// login sent from SessionOpened goes there. handleSysLogin switches it to the game instance on
	/// success, and SessionClosed sets it to 65535.
	/// </summary>
	private int destInstanceId = LoginManager.SYSTEM_INSTANCE_ID;

	private ServerNodeConn()
	{
		// Each Regist below maps one 0xNN00 module base to its handler. Dispatch masks a message
		// id down to that base, and Dictionary.Add throws on a repeated base, so each value may
		// appear only once.
		ServerNodeConn.Dispatcher dispatcher = new ServerNodeConn.Dispatcher();
		this.decoder = new ServerNodeConn.Decoder(dispatcher);
		this.encoder = new ServerNodeConn.Encoder();
		
		dispatcher.Regist (0x0000, SystemModHandler.Instance);
		dispatcher.Regist (0x0100, RoomModHandler.Instance);
		dispatcher.Regist (0x0300, FightModHandler.Instance);
		dispatcher.Regist (0x0500, PackageModHandler.Instance);
		dispatcher.Regist (0x0400, UserModHandler.Instance);
		dispatcher.Regist (0x0C00, MarkModHandler.Instance);
		dispatcher.Regist (0x0D00, VipModHandler.Instance);
		dispatcher.Regist (0x1000, BroadCastModHandler.Instance);
		dispatcher.Regist (0x1500, SportModHandler.Instance);
		dispatcher.Regist (0x0F00, CouponModHandler.Instance);
		dispatcher.Regist (0x1400, LottoHandler.Instance);
		dispatcher.Regist (0x0900, ChatHandler.Instance);
		dispatcher.Regist (0x0A00, FriendHandler.Instance);
		dispatcher.Regist (0x0B00, MailHandler.Instance);
		dispatcher.Regist (0x0600, KartModHandler.Instance);
		dispatcher.Regist (0x1100, CareerModHandler.Instance);
		dispatcher.Regist (0x0800, RankModHandler.Instance);
		dispatcher.Regist (0x0700, MissionModHandler.Instance);
		dispatcher.Regist (0x1300, HonourModHandler.Instance);
		dispatcher.Regist (0x0E00, MallModHandler.Instance);
	}

	/// <summary>
	/// Returns without sending when there is no session. The message must be an AbstrGameRequest so
	/// the destination instance can be stamped on it. A true result from the session's Send moves
	/// the server state to RELAY_WAIT.
	/// </summary>
	public override void Send(AbstrProtocol message) 
	{
		if (this.Session == null) {
			return;
		}
		AbstrGameRequest packet = message as AbstrGameRequest;
		packet.DestServerInstance = this.destInstanceId;

		if (this.Session.Send (packet)) {
			RushServer.Inst.State = RushServerState.RELAY_WAIT;
		}
	}

	/// <summary>
	/// The first message on each new session is a system login carrying LoginManager's user id and
	/// token. Its reply is handled in Decoder.handleSysLogin, not by the dispatcher.
	/// </summary>
	public override void SessionOpened (ISession session)
	{
		Log.Logger.Info ("{0}", "CONN SESSION OPENED");
		SysLoginRequest loginRequest = new SysLoginRequest ();
		loginRequest.UserId = LoginManager.Instance.UserId;
		loginRequest.Token = LoginManager.Instance.Token;
		this.Send (loginRequest);
	}

	public override void SessionClosed (ISession session)
	{
		Log.Logger.Info ("{0}", "CONN SESSION CLOSED");
		// 65535 is the same value Deserialize treats as a system source. A login sent on the next
		// session carries it until handleSysLogin succeeds again.
		this.destInstanceId = 65535;
	}

	public override void SessionException (ISession session, Exception e)
	{
		// Any session error marks both the server and the network process as not available;
		// nothing here reconnects.
		Log.Logger.Error ("{0}", "CONN SESSION EXCEPTION" + e.ToString ());
		RushServer.Inst.State = RushServerState.NOT_AVAILABLE;
		RushNetworkManager.Inst.NetworkProcess = RushNetworkManager.NetProcType.NET_PROC_NOT_AVAILABLE;
	}

	/// <summary>
	/// Wires a new TCP session to the shared decoder and encoder and sets this node as the
	/// session's service.
	/// </summary>
	public override ISession CreateSession(string address, int port) {
		ISession session = new DefaultTcpSession (address, port);
		session.SetDecoder (this.decoder);
		session.SetEncoder (this.encoder);
		session.SetService (this);
		return session;
	}

	public override ServerNode Type() {
		return ServerNode.CONN;
	}

	/// <summary>
	/// Turns one received frame into a response object or handles it as a system message. Two
	/// id-to-type tables are built from the type lists at construction; Deserialize consults only
	/// the response table.
	/// </summary>
	public class Decoder : AbstrTcpDecoder
	{
		/// <summary>
		/// Every listed type needs a parameterless constructor and a MessageId unique within this
		/// list, because the constructor creates one instance of each to read its id.
		/// </summary>
		private Type[] reqTypes = {			
			typeof(UpdatePidRequest),
			typeof(TestRequest),
			typeof(LoginRequest),
			typeof(GameLoginRequest),
			typeof(TrackChangeRequest),
			typeof(RoomInRequest),
			typeof(RoomOutRequest),
			typeof(RoomReadyChangeRequest),
			typeof(RoomGameStartRequest),
			typeof(FightControlRequest),
			typeof(FightSynRequest),
			typeof(FightPvpEventRequest),
			typeof(GameEndRequest),
			typeof(PvpResultRequest),
			typeof(OilRequest),
			typeof(MarkRequest),
			typeof(GetFirstChargeRequest),
			typeof(BuyOilMoneyRequest),
			typeof(ConfigRequest),
			typeof(ConfigOilMoneyRequest),
			typeof(ConfigTConfConstRequest),
			typeof(ConfigLoginRewardRequest),
			typeof(ConfigTConfSportRequest),
			typeof(ConfigTConfMallRequest),
			typeof(ConfigTConfMallPackageRequest),
			typeof(ConfigTConfTreasureRequest),
			typeof(SportRequest),
			typeof(CouponUsingRequest),
			typeof(BuyDiamondRequest),

			//chat
			typeof(ChatNLoginChatProtocolReq),
			typeof(ChatPacketProtocolReq),
			typeof(LottoDoProtocolReq),
			typeof(LottoProtocolReq),

			//Email
			typeof(AcceptAttachmentReqProtocol),
			typeof(ChallengeReqProtocol),
			typeof(DeleteMailReqProtocol),
			typeof(GetMailListReqProtocol),
			typeof(GetNewMailCountReqProtocol),
			typeof(ReadMailReqProtocol),

			typeof(ChallengeEndReqProtocol),

			//game Heart
			typeof(HeartBeatRequest),

			//Friend
			typeof(FriendAgreeReqProtocol),
			typeof(FriendAskReqProtocol),
			typeof(FriendDeleteReqProtocol),
			typeof(FriendRefuseReqProtocol),
			typeof(GetFriendAskCountReqProtocol),
			typeof(GetFriendInfoReqProtocol),
			typeof(GetFriendListReqProtocol),
			typeof(SearchUserReqProtocol),
			typeof(SendPowerReqProtocol),
			typeof(NApplyPacketReqProtocol),

			typeof(ItemRequest),
			typeof(SaleItemRequest),

			typeof(GetInfoRequest),
			typeof(UpdateNameRequest),

			typeof(RankRequest),
			typeof(FaceRequest),


			typeof(BuyItemCountRequest),
			typeof(ChangeKartRequest),
			typeof(ExchangeKartRequest),
			typeof(GetPartnerListRequest),
			typeof(KartPortRequest),
			typeof(PveAwardRequest),
			typeof(PveBeginRequest),
			typeof(PveEndRequest),
			typeof(PveRankingRequest),
			typeof(PveStarAwardRequest),
			typeof(PveUnlockRequest),
			typeof(UpgradePACRequest),
			typeof(UpgradeStarRequest),
			typeof(UseGameItemRequest),
			typeof(UseItemRequest),

			typeof(CupRankRequest),

			//mission
			typeof(MissionRequest),
			typeof(MissionDoRequest),
			typeof(AchievementRequest),
			typeof(AchievementDoRequest),

			//mall
			typeof(MallOpenRequest),
			typeof(MallDoRequest),

			typeof(LoginSetRequest),

			typeof(RoomSendMessageRequest),
			typeof(RoomInviteFriendRequest),
			typeof(RoomAcceptFreindRequest),

			typeof(RoomSendTeamRequest),
			typeof(RoomJoinTeamRequest),

			typeof(RoomGameEndInRequest),

			typeof(PvpTeamResultRequest),
			typeof(PvpUseItemRequest),
			typeof(UseGuardRequest),
			typeof(UseShieldRequest),

			typeof(RoomTeamMatchRequest),
			typeof(UseTeamBonusRequest),
			typeof(TeamBonusEngageRequest),

			typeof(FightRankValueRequest),

			typeof(RoomChangeCarRequest),

		};

		/// <summary>
		/// Same rule as the request list. A received message id that matches none of these types is
		/// logged and yields null in Deserialize.
		/// </summary>
		private Type[] respTypes = {
			typeof(UpdatePidResponse),
			typeof(TestResponse),
			typeof(LoginResponse),
			typeof(GameLoginResponse),
			typeof(TrackChangeResponse),
			typeof(RoomInResponse),
			typeof(RoomIn2Response),
			typeof(RoomOutResponse),
            typeof(RoomOutResponse2),
			typeof(RoomReadyChangeResponse),
			typeof(RoomGameStartResponse),
			typeof(FightControlResponse),
			typeof(FightSynResponse),
			typeof(FightPvpEventResponse),
			typeof(GameEndResponse),
			typeof(PvpResultResponse),
			typeof(OilResponse),
			typeof(MarkResponse),
			typeof(GetFirstChargeResponse),
			typeof(BuyOilMoneyResponse),
			typeof(ConfigResponse),
            typeof(BroadCastResponse),
			typeof(ConfigOilMoneyResponse),
			typeof(ConfigTConfConstResponse),
			typeof(ConfigLoginRewardResponse),
			typeof(ConfigTConfSportResponse),
			typeof(ConfigTConfMallResponse),
			typeof(ConfigTConfMallPackageResponse),
			typeof(ConfigTConfTreasureResponse),
			typeof(SportResponse),
			typeof(CouponUsingRepesponse),
			typeof(LottoDoProtocolRep),
			typeof(LottoProtocolRep),

			//chat
			typeof(ChatNLoginChatProtocolRep),
			typeof(ChatPacketProtocolRep),
			typeof(ChatReceiveMessageProtocolRep),

			//Email
			typeof(ChallengeEndRepProtocol),
			typeof(AcceptAttachmentRepProtocol),
			typeof(ChallengeRepProtocol),
			typeof(DeleteMailRepProtocol),
			typeof(GetMailListRepProtocol),
			typeof(GetNewMailCountRepProtocol),
			typeof(ReadMailRepProtocol),
			typeof(MailListPacketProtocol),

			typeof(HeartBeatResponse),

			//Friend
			typeof(FriendAgreeRepProtocol),
			typeof(FriendAskRepProtocol),
			typeof(FriendDeleteRepProtocol),
			typeof(FriendRefuseRepProtocol),

			typeof(GetFriendAskCountRepProtocol),
			typeof(GetFriendInfoRepProtocol),
			typeof(GetFriendListRepProtocol),
			typeof(SearchUserRepProtocol),
			typeof(SendPowerRepProtocol),
			typeof(NApplyPacketRepProtocol),

			typeof(ItemResponse),
			typeof(SaleItemResponse),
			typeof(GetInfoResponse),
			typeof(UpdateNameResponse),

			typeof(RankResponse),
			typeof(FaceResponse),

			//kart
			typeof(BuyItemCountResponse),
			typeof(ChangeKartResponse),
			typeof(ExchangeKartResponse),
			typeof(GetPartnerListResponse),
			typeof(KartPortResponse),
			typeof(PveAwardResponse),
			typeof(PveBeginResponse),
			typeof(PveEndResponse),
			typeof(PveRankingResponse),
			typeof(PveStarAwardResponse),
			typeof(PveUnlockResponse),
			typeof(UpgradePACResponse),
			typeof(UpgradeStarResponse),
			typeof(UseGameItemResponse),
			typeof(UseItemResponse),

			typeof(CupRankResponse),

			//mission
			typeof(MissionResponse),
			typeof(MissionDoResponse),
			typeof(AchievementResponse),
			typeof(AchievementDoResponse),

			//mall
			typeof(MallOpenResponse),
			typeof(MallDoResponse),

			//room
			typeof(RoomSendMessageResponse),
			typeof(RoomReceiveMessageResponse),
			typeof(RoomReceiveFriendInviteSingleResponse),
			typeof(RoomSendTeamResponse),
			typeof(RoomInviteFriendResponse),
			typeof(RoomJoinTeamResponse),

			typeof(RoomGameEndInResponse),

			//pvp
			typeof(PvpTeamResultRespose),
			typeof(PvpUseItemResponse),
			typeof(PvpUseItemSuccessResponse),
			typeof(UseGuardResponse),
            typeof(UseShieldResponse),

			typeof(RoomReceiveInviteFriend),
			typeof(RoomAcceptFriendResponse),

			typeof(RoomTeamMatchResponse),

			typeof(UseTeamBonusResponse),
			typeof(TeamBonusEngageResponse),
				
			typeof(RoomChangeCarResponse),
        };

		Dictionary<int, Type> idToRespMap = new Dictionary<int, Type>(); 
		Dictionary<int, Type> idToReqMap = new Dictionary<int, Type>(); 

		public Decoder(IProtocolDispatcher dispatcher) : base(dispatcher)
		{
			// Reads each type's MessageId from a throwaway instance. On a duplicate id, Add throws
			// and the catch logs both the new type and the type already stored. The first type
			// registered keeps the id.
			for (int i = 0; i < reqTypes.Length; i++) {
				AbstrGameProtocol req = Activator.CreateInstance(reqTypes[i]) as AbstrGameProtocol;
				try {
					idToReqMap.Add (req.MessageId, reqTypes[i]);
				} catch (Exception ) {
					Log.Logger.Error("{0}", (req.MessageId + "   " + reqTypes[i] + "   in Dic"));
					Log.Logger.Error("{0}", (idToReqMap[req.MessageId] + "   in Dic"));
				}
			}

			for (int i = 0; i < respTypes.Length; i++) {
				AbstrGameProtocol resp = Activator.CreateInstance(respTypes[i]) as AbstrGameProtocol;
				try {
					idToRespMap.Add(resp.MessageId, respTypes[i]);
				} catch (Exception ) {
					Log.Logger.Error("{0}", (resp.MessageId + "   " + respTypes[i] + "   in Dic"));
					Log.Logger.Error("{0}", (idToRespMap[resp.MessageId] + "   in Dic"));
				}
			}
		}


		/// <summary>
		/// Header fields read here: a 4-byte prefix, a marker byte at offset 4, the destination
		/// instance at 5, the source instance at 9 and the message id at 25; bytes 13 to 24 are
		/// skipped. Any read error is logged and yields null.
		/// </summary>
		protected override AbstrProtocol Deserialize(byte[] data) 
		{
			using (MemoryStream inBuffer = new MemoryStream(data))
			using (DataStreamReader reader = new DataStreamReader(inBuffer, true))
			{
				try {
					AbstrGameResponse packet = null;
					inBuffer.Seek(4, SeekOrigin.Begin);
					byte mark = reader.ReadByte();
					int destInstance = reader.ReadInt32();
					int srcInstance = reader.ReadInt32();
					inBuffer.Seek(25, SeekOrigin.Begin);
					int messageId = reader.ReadInt32();

					Log.Logger.Info("{0}", ("_____#\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t \t\t\tR (" + messageId + ") (src:" + srcInstance + ")begin"));

					// Frames from source 65535 are system messages handled inline. Null is
					// returned so they never reach the dispatcher.
					if (srcInstance == 65535) {
						// Rewinds to the marker byte so the system response's ReadFrom parses the
						// same header that normal responses read.
						inBuffer.Seek( 4 , SeekOrigin.Begin );
						this.handleSysProtocol( messageId , reader );						
						return null;
					}

					// Normal responses also parse their own header, starting from offset 4.
					inBuffer.Seek(4, SeekOrigin.Begin);

					Type type;
					if (!this.idToRespMap.TryGetValue (messageId, out type)) {
						Log.Logger.Error("{0}", "ERROR MSG : " + messageId);
						return null;
					}

					Log.Logger.Info("{0}", "packet size:" + data.Length);

					packet = Activator.CreateInstance(this.idToRespMap [messageId]) as AbstrGameResponse;
					packet.ReadFrom(reader);
					return packet;
				} catch (Exception e) {
					Log.Logger.Error("{0}", "ERROR : " + e.ToString ());
					return null;
				}
			}
		}

		/// <summary>
		/// 0x0003 is the system login reply and 0x0005 is only logged. Any other id is logged as an
		/// error and ignored.
		/// </summary>
		private void handleSysProtocol( int messageId , DataStreamReader reader ){
			switch (messageId) 
			{
			case 0x0003:
				SysLoginResponse resp = new SysLoginResponse();
				resp.ReadFrom( reader );
				this.handleSysLogin(resp);
				break;
			case 0x0005:	
				Log.Logger.Info("{0}", "==============================RECEIVE SYS KICK RESP==============================");
				break;
			default:
				Log.Logger.Error("{0}", "RECEIVE ERROR SYS PROTOCOL:" + messageId);
				break;
			}
		}



		/// <summary>
		/// A nonzero Result counts as failure: the RLogin loading indicator stops, a message box
		/// shows the CANT_ENTER_ROOM text, and the relay-login flag is cleared. On zero, later
		/// requests are routed to the game instance before LoginManager continues with the game
		/// login.
		/// </summary>
		private void handleSysLogin( SysLoginResponse resp )
		{
			if (resp.Result != 0) {
				RushUIManager.Instance.StopLoading ("RLogin");
				Core.EventSystem.RaiseMessageBox (AssetSysTextManager.Inst.GetText("CANT_ENTER_ROOM"), POPUP_MSG_TYPE.OK, 0f, null, null);
				Logic_Manager.Instance.isLoggingRelay = false;
				Log.Logger.Error("{0}", "LOGIN CONN SVR FAILURE ===============");
				return;
			}
			ServerNodeConn.instance.destInstanceId = LoginManager.GAME_INSTANCE_ID;
			Log.Logger.Info("{0}", "LOGIN CONN SVR SUCC =============== instanceId:" + LoginManager.GAME_INSTANCE_ID );
			LoginManager.Instance.loginGame ();
		}
	}

	/// <summary>
	/// Frames a request as a 4-byte length prefix followed by whatever the packet writes.
	/// </summary>
	public class Encoder : ISessionEncoder
	{
		public Encoder( )
		{
		}

		public byte[] Encode(AbstrProtocol message) 
		{
			AbstrGameRequest packet = message as AbstrGameRequest;
			using (MemoryStream outBuffer = new MemoryStream(1024))
			using (DataStreamWriter writer = new DataStreamWriter(outBuffer, true))
			{			
				Log.Logger.Info("{0}", "_____#\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t \t\t\tS (" + packet.MessageId + ") : [ " + packet.GetType() + " ]");

				// Skips 4 bytes, writes the packet, then goes back and stores the payload length
				// in the gap. For a packet writing 30 bytes the position ends at 34, so 30 goes
				// into the prefix; the prefix never counts itself.
				outBuffer.Seek(4, SeekOrigin.Begin);
				packet.WriteTo(writer);
				long newPs = outBuffer.Position - 4;
				outBuffer.Seek(0, SeekOrigin.Begin);
				writer.Write((int)newPs);//写入包大小
				writer.Flush();

				byte[] data = outBuffer.ToArray();
				return data;
			}
		}
	}


	/// <summary>
	/// Routes each decoded response to a module handler chosen by the high byte of its message id.
	/// </summary>
	public class Dispatcher : IProtocolDispatcher
	{
		private Dictionary<int, IProtocolHandler> modToHandlers = new Dictionary<int, IProtocolHandler> ();
		public Dispatcher()
		{
		}

		public void Dispatch(AbstrProtocol message) 
		{
			AbstrGameResponse mp = message as AbstrGameResponse;
			// Clears the low byte, so message id 0x0305 gives 0x0300, which the constructor maps
			// to FightModHandler.
			int modId = mp.MessageId & (0xFF << 8);

			IProtocolHandler h;

			// A module with no registered handler, or with a null one, is only logged.
			if (!this.modToHandlers.TryGetValue (modId, out h) || h == null) {
				Log.Logger.Info("{0}", "dispatch message:[" + mp.SrcServerInstance + "," + mp.MessageId + "] to error mod:" + modId);
				return;
			} 


			// Handler exceptions are caught and logged so they do not leave Dispatch.
			try {
				h.handle(mp);
			} catch (Exception e) {
				Log.Logger.Error("{0}", e.ToString());
			}
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException if the module base is already registered.
		/// </summary>
		public void Regist(int modId, IProtocolHandler handler)
		{
			this.modToHandlers.Add(modId, handler);
		}
	}

	/// <summary>
	/// The first access runs the private constructor, which registers all the module handlers at
	/// that point.
	/// </summary>
	public static ServerNodeConn Instance {
		get { 
			if (instance == null) {
				instance = new ServerNodeConn ();
			}
			return instance;
		}
	}
}
