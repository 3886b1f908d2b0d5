/*
 * Client-side front for four server connections: gateway, relay gateway, business (CONN) and
 * relay. The field initializers fetch each node's singleton when the manager is first created, so
 * all the nodes are built then; ServerNodeConn registers its module handlers at that moment.
 * IsAvailable, Connect, Close and SendTo each switch on the ServerNode value and forward the call
 * to the matching node. The Relay helpers build one request each and send it on the relay node,
 * and Update ticks all four nodes on each call.
 */
using SelriRex;

/// <summary>
/// 客户端网络管理器
/// </summary>
internal class ServerNodeMgr
{
	private static ServerNodeMgr instance;
	private ServerNodeMgr()
	{
	}

	public static ServerNodeMgr Instance {
		get { 
			if (instance == null) {
				instance = new ServerNodeMgr ();
			}
			return instance;
		}
	}
	/// <summary>
	/// Instance field initializers, so each node's Instance getter runs once, when the manager's
	/// singleton is constructed.
	/// </summary>
	private ServerNodeGateway serverNodeGateway = ServerNodeGateway.Instance;

	private ServerNodeConn serverNodeConn = ServerNodeConn.Instance;

	private ServerNodeRelay serverNodeRelay = ServerNodeRelay.Instance;

	private ServerNodeGatewayRelay serverNodeGatewayRelay = ServerNodeGatewayRelay.Instance;

	/// <summary>
	/// False when the node has no session yet, or for a ServerNode value not listed here. Otherwise
	/// the result is the session's own availability.
	/// </summary>
	public bool IsAvailable(ServerNode node) {
		switch (node) 
		{
		case ServerNode.GATEWAY:
			if (this.serverNodeGateway.Session == null) {
				return false;
			}
			return this.serverNodeGateway.Session.IsAvailable ();
		case ServerNode.GATEWAY_RELAY:
			if (this.serverNodeGatewayRelay.Session == null) {
				return false;
			}
			return this.serverNodeGatewayRelay.Session.IsAvailable ();
		case ServerNode.CONN:
			if (this.serverNodeConn.Session == null) {
				return false;
			}
			return this.serverNodeConn.Session.IsAvailable ();	
		case ServerNode.RELAY:
			if (this.serverNodeRelay.Session == null) {
				return false;
			}
			return this.serverNodeRelay.Session.IsAvailable ();		
		default:
			return false;
		}
	}



	/// <summary>
	/// A ServerNode value other than the four listed does nothing here, and the same holds for
	/// Close and SendTo.
	/// </summary>
	public void Connect(ServerNode node, string address, int port) {
		switch (node) 
		{
		case ServerNode.GATEWAY:
			this.serverNodeGateway.Connect (address, port);
			break;
		case ServerNode.GATEWAY_RELAY:
			this.serverNodeGatewayRelay.Connect (address, port);
			break;
		case ServerNode.CONN:
			this.serverNodeConn.Connect (address, port);
			break;	
		case ServerNode.RELAY:
			this.serverNodeRelay.Connect (address, port);
			break;
		}
	}

	public void Close(ServerNode node)
	{
		switch (node) 
		{
		case ServerNode.GATEWAY:
			this.serverNodeGateway.Close();
			break;
		case ServerNode.GATEWAY_RELAY:
			this.serverNodeGatewayRelay.Close();
			break;
		case ServerNode.CONN:
			this.serverNodeConn.Close();
			break;	
		case ServerNode.RELAY:
			this.serverNodeRelay.Close();
			break;
		}
	}

	/// <summary>
	/// Forwards to the node's Send. For CONN, that Send returns silently when there is no session.
	/// </summary>
	public void SendTo(ServerNode node, AbstrProtocol protocol)
	{
		switch (node) 
		{
		case ServerNode.GATEWAY:
			this.serverNodeGateway.Send(protocol);
			break;
		case ServerNode.GATEWAY_RELAY:
			this.serverNodeGatewayRelay.Send(protocol);
			break;
		case ServerNode.CONN:
			this.serverNodeConn.Send(protocol);
			break;	
		case ServerNode.RELAY:
			this.serverNodeRelay.Send(protocol);
			break;
		}
	}

	/// <summary>
	/// Each Relay helper fills one request type and always sends it to ServerNode.RELAY.
	/// </summary>
	public void RelayHeart( )
	{
		var req = new RelayHeartRequest ();
		this.SendTo (ServerNode.RELAY, req);
	}

	public void RelayBoardcast(int payloadId, LtSerializable payload)
	{
		var req = new RelayDispatchRequest ();
		req.PayloadId = payloadId;
		req.Payload = payload;
		this.SendTo (ServerNode.RELAY, req);
	}

	public void RelayLink(ulong destUid)
	{
		var req = new RelayLinkRequest ();
		req.DestUid = destUid;
		this.SendTo (ServerNode.RELAY, req);
	}

	public void RelayRegist(ulong uid)
	{
		var req = new RelayRegistRequest ();
		req.Uid = uid;
		this.SendTo (ServerNode.RELAY, req);
	}



	/// <summary>
	/// Ticks gateway, relay gateway, CONN and relay, in that order, once per call.
	/// </summary>
	public void Update()
	{
		this.serverNodeGateway.Update ();
		this.serverNodeGatewayRelay.Update ();
		this.serverNodeConn.Update();
		this.serverNodeRelay.Update ();
	}
}
