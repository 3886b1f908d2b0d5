/*
 * Connects to the gateway that assigns a relay server and stores the relay address it redirects
 * to. As on the plain gateway node, each session gets its own dispatcher, decoder and encoder. The
 * decoder accepts only a frame whose marker byte at offset 4 is 255, read as RedirectProtocol.
 * Instead of opening a connection, the dispatcher closes this node, stores the address and port in
 * LoginManager.RELAY_SERVER_IP and RELAY_SERVER_PORT, and raises RelayServerUpdated with false.
 * Session errors mark the server and the network process as not available.
 */
using System;
using System.IO;
using SelriRex;

/// <summary>
/// gateway node
/// 该节点接入服务器上的gw，并完成重定向功能
/// </summary>
internal class ServerNodeGatewayRelay : AbstrServerNode
{
	private static ServerNodeGatewayRelay instance;
	public ServerNodeGatewayRelay()
	{
	}

	public override ISession CreateSession(string address, int port) {
		ISession session = new DefaultTcpSession (address, port);
		IProtocolDispatcher dispatcher = new ServerNodeGatewayRelay.Dispatcher();
		ISessionDecoder decoder = new ServerNodeGatewayRelay.Decoder(dispatcher);
		session.SetDecoder (decoder);
		ISessionEncoder encoder = new ServerNodeGatewayRelay.Encoder ();
		session.SetEncoder (encoder);
		session.SetService (this);
		return session;
	}

	public override void SessionOpened (ISession session)
	{
		Log.Logger.Info("{0}", "GATEWAY RELAY SESSION OPENED");
	}

	public override void SessionClosed (ISession session)
	{
		Log.Logger.Info("{0}", "GATEWAY RELAY SESSION CLOSED");
	}

	public override void SessionException (ISession session, Exception e)
	{

		Log.Logger.Error("{0}", "GATEWAY RELAY SESSION EXCEPTION" +  e.ToString ());
		RushServer.Inst.State = RushServerState.NOT_AVAILABLE;
		RushNetworkManager.Inst.NetworkProcess = RushNetworkManager.NetProcType.NET_PROC_NOT_AVAILABLE;
	}

	public class Encoder : ISessionEncoder
	{
		public Encoder()
		{
		}

		public byte[] Encode(AbstrProtocol message) 
		{
			// Returns null for every message, so no bytes are built for this node.
			return null;
		}
	}

	public class Decoder : AbstrTcpDecoder
	{
		public Decoder(IProtocolDispatcher dispatcher) : base(dispatcher)
		{
		}

		protected override AbstrProtocol Deserialize(byte[] data) 
		{
			using (MemoryStream inBuffer = new MemoryStream(data))
			using (DataStreamReader reader = new DataStreamReader(inBuffer, true))
			{
				try {
					// The marker byte follows the 4-byte prefix; any value other than 255 makes
					// the frame yield null.
					inBuffer.Seek (4, SeekOrigin.Begin);
					byte redirect = reader.ReadByte ();
					if (redirect != 255) {
						return null;
					}
					// Rewinds so RedirectProtocol reads from the marker byte itself.
					inBuffer.Seek (4, SeekOrigin.Begin);
					RedirectProtocol proto = new RedirectProtocol ();
					proto.ReadFrom (reader);
					return proto;
				} catch (Exception e) {
					Log.Logger.Error("{0}", "ERROR : " + e.ToString ());
					return null;
				}
			}
		}
	}

	public class Dispatcher : IProtocolDispatcher
	{
		public Dispatcher()
		{
		}

		/// <summary>
		/// gateway session的解析dispatcher，只知道收到一个重定向信令
		/// </summary>
		/// <param name="packet">Packet.</param>
		public void Dispatch(AbstrProtocol packet) 
		{	
			// Closes the node through the singleton field. The address and port are stored before
			// RelayServerUpdated is raised, so its handlers already see the new values.
			RedirectProtocol proto = packet as RedirectProtocol;
			String address = proto.Address;
			int port = proto.Port;

			Log.Logger.Info("{0}", "Redirect Relay Server[address:" + address + ",port:" + port + "]");
			ServerNodeGatewayRelay.instance.Close();
			LoginManager.RELAY_SERVER_IP = address;
			LoginManager.RELAY_SERVER_PORT = port;

			Core.EventSystem.RaiseRelayServerUpdated(false);

		}

	}


	public override ServerNode Type() {
		return ServerNode.GATEWAY_RELAY;
	}

	/// <summary>
	/// Created on first access; the nested Dispatcher closes the connection through this field.
	/// </summary>
	public static ServerNodeGatewayRelay Instance {
		get { 
			if (instance == null) {
				instance = new ServerNodeGatewayRelay ();
			}
			return instance;
		}
	}
}
