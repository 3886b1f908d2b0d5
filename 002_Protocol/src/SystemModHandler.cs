/*
 * Lazily created singleton that handles login, configuration and heartbeat responses. handle
 * dispatches by MessageId, and config ids 33 to 45 reach empty methods. Successful logins pass
 * their packets to KartPacketResponse. A successful game login resets the heartbeat clock and then
 * requests either a rejoin or a room entry, depending on the roomIn flag.
 */
using Core;
using Log;
using Protocol;

internal class SystemModHandler : SelriRex.IProtocolHandler
{
	private static SystemModHandler instance;

	private SystemModHandler()
	{
	}

	public static SystemModHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SystemModHandler();
			}
			return instance;
		}
	}

	public void handle(SelriRex.AbstrGameResponse message)
	{
		switch (message.MessageId)
		{
		case 1:
			handleTest((TestResponse)message);
			break;
		case 3:
			handleGameLogin((GameLoginResponse)message);
			break;
		case 6:
			handleHeartBeat((HeartBeatResponse)message);
			break;
		case 12:
			handleRushConfigResponse((ConfigResponse)message);
			break;
		case 17:
			handleLogin((LoginResponse)message);
			break;
		case 33:
			handleConfigTConfTreasurePackage((ConfigTConfTreasureResponse)message);
			break;
		case 35:
			handleConfigTConfMallPackage((ConfigTConfMallPackageResponse)message);
			break;
		case 37:
			handleConfigTConfMall((ConfigTConfMallResponse)message);
			break;
		case 39:
			handleConfigOilMoney((ConfigOilMoneyResponse)message);
			break;
		case 41:
			handleConfigConfConst((ConfigTConfConstResponse)message);
			break;
		case 43:
			handleConfigLoginReward((ConfigLoginRewardResponse)message);
			break;
		case 45:
			handleConfigTConfSport((ConfigTConfSportResponse)message);
			break;
		}
	}

	private void handleRushConfigResponse(ConfigResponse packet)
	{
		KartPacketResponse.RushConfigResponse(packet.Packet);
	}

	private void handleConfigOilMoney(ConfigOilMoneyResponse packet)
	{
	}

	private void handleConfigConfConst(ConfigTConfConstResponse packet)
	{
	}

	private void handleConfigLoginReward(ConfigLoginRewardResponse packet)
	{
	}

	private void handleConfigTConfSport(ConfigTConfSportResponse packet)
	{
	}

	private void handleConfigTConfMall(ConfigTConfMallResponse packet)
	{
	}

	private void handleConfigTConfMallPackage(ConfigTConfMallPackageResponse packet)
	{
	}

	private void handleConfigTConfTreasurePackage(ConfigTConfTreasureResponse packet)
	{
	}

	/// <summary>
	/// On success it sets ResourceLoader.loginOK before handing the packet on. On failure it only
	/// writes an error log entry.
	/// </summary>
	private void handleLogin(LoginResponse packet)
	{
		if (packet.Result == 0)
		{
			ResourceLoader.loginOK = true;
			KartPacketResponse.RushLoginInLoginResponse(packet.Packet);
		}
		else
		{
			Logger.Error("{0}", new object[]
			{
				string.Empty
			});
		}
	}

	/// <summary>
	/// On success it resets RHeatTime to now, resets the login package and stops the RLogin loading
	/// indicator before a room request goes out. isLoggingRelay is cleared only in this branch, so
	/// a failed login leaves it as it was.
	/// </summary>
	private void handleGameLogin(GameLoginResponse response)
	{
		if (response.Result == 0)
		{
			Logger.Info("{0}", new object[]
			{
				"handle game login Response...:" + response.Result
			});
			Logger.Info("{0}", new object[]
			{
				"user:" + response.Reserved1 + " login game succ"
			});
			RushNetworkManager.Inst.RHeatTime = UnityEngine.Time.realtimeSinceStartup;
			RushNetworkManager.Inst.RestLoginPackage();
			RushUIManager.Instance.StopLoading("RLogin");
			// A roomIn value of true sends a join request; otherwise a room-in request is sent.
			if (Pvp.LogicManage.getLogicManage.roomIn)
			{
				KartPacketRequest.RushJoinRequest();
			}
			else
			{
				KartPacketRequest.RushRoomInRequest();
			}
			Logic_Manager.Instance.isLoggingRelay = false;
		}
		else
		{
			Logger.Error("{0}", new object[]
			{
				string.Empty
			});
		}
	}

	private void handleTest(TestResponse response)
	{
		Logger.Info("{0}", new object[]
		{
			"handle Test Response..."
		});
	}

	/// <summary>
	/// Stores the server's TimeTick and then replies. A TimeTick of 0 refreshes NHeatTime and sends
	/// a heartbeat if the notify connection is up. Any other value sends one if the relay
	/// connection is up and then refreshes RHeatTime. Both replies carry CheckHeartTime and the
	/// stored TimeTick, and both go to the CONN node.
	/// </summary>
	private void handleHeartBeat(HeartBeatResponse response)
	{
		KartOptions.Instance.TimeTick = response.Packet.TimeTick;
		if (response.Packet.TimeTick == 0L)
		{
			RushNetworkManager.Inst.NHeatTime = UnityEngine.Time.realtimeSinceStartup;
			if (RushServer.Inst.IsNotifyConn())
			{
				RushRHeartBeatPacket rushRHeartBeatPacket = new RushRHeartBeatPacket();
				rushRHeartBeatPacket.nHeartTime = KartOptions.Instance.CheckHeartTime;
				rushRHeartBeatPacket.TimeTick = KartOptions.Instance.TimeTick;
				HeartBeatRequest heartBeatRequest = new HeartBeatRequest();
				heartBeatRequest.Packet = rushRHeartBeatPacket;
				ServerNodeMgr.Instance.SendTo(ServerNode.CONN, heartBeatRequest);
			}
		}
		else
		{
			if (RushServer.Inst.IsRelayConn())
			{
				RushRHeartBeatPacket rushRHeartBeatPacket2 = new RushRHeartBeatPacket();
				rushRHeartBeatPacket2.nHeartTime = KartOptions.Instance.CheckHeartTime;
				rushRHeartBeatPacket2.TimeTick = KartOptions.Instance.TimeTick;
				HeartBeatRequest heartBeatRequest2 = new HeartBeatRequest();
				heartBeatRequest2.Packet = rushRHeartBeatPacket2;
				ServerNodeMgr.Instance.SendTo(ServerNode.CONN, heartBeatRequest2);
			}
			RushNetworkManager.Inst.RHeatTime = UnityEngine.Time.realtimeSinceStartup;
		}
	}
}
