/*
 * Lazily created singleton that applies room responses to shared state: the slot-keyed player
 * dictionary and wait-room data in userData.Instance, the Pvp.LogicManage flags and the relay
 * node. It then raises EventSystem events so the room view refreshes. handle casts each message to
 * the type for its MessageId and ignores other ids. Entering a room rebuilds the whole dictionary,
 * joins and leaves of other players edit single slots, and leaving yourself clears it.
 */
using System;
using System.Collections.Generic;
using Core;
using Protocol;
using Pvp;
using UnityEngine;

internal class RoomModHandler : SelriRex.IProtocolHandler
{
	private static RoomModHandler instance;

	private RoomModHandler()
	{
	}

	public static RoomModHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new RoomModHandler();
			}
			return instance;
		}
	}

	public void handle(SelriRex.AbstrGameResponse message)
	{
		switch (message.MessageId)
		{
		case 261:
			handleTrackChange((TrackChangeResponse)message);
			break;
		case 263:
			handleRoomIn((RoomInResponse)message);
			break;
		case 264:
			handleRoomIn2((RoomIn2Response)message);
			break;
		case 266:
			handleRoomReadyChange((RoomReadyChangeResponse)message);
			break;
		case 268:
			handleRoomStart((RoomGameStartResponse)message);
			break;
		case 273:
			handleRoomOut((RoomOutResponse)message);
			break;
		case 274:
			handleRoomOut2((RoomOutResponse2)message);
			break;
		case 276:
			handleRoomSendMsg((RoomSendMessageResponse)message);
			break;
		case 277:
			handleRoomReceiveMsg((RoomReceiveMessageResponse)message);
			break;
		case 279:
			handleRoomInviteFriend((RoomInviteFriendResponse)message);
			break;
		case 281:
			handleRoomReceiveFriendInviteSingle((RoomReceiveFriendInviteSingleResponse)message);
			break;
		case 285:
			handleRoomJoinTeam((RoomJoinTeamResponse)message);
			break;
		case 287:
			handleRoomEndIn((RoomGameEndInResponse)message);
			break;
		case 288:
			handleInviteFriend((RoomReceiveInviteFriend)message);
			break;
		}
	}

	/// <summary>
	/// Copies the relay server address and port carried by the invite into LoginManager's static
	/// fields, then passes the packet on; message 281 does the same.
	/// </summary>
	private void handleInviteFriend(RoomReceiveInviteFriend message)
	{
		SelriRex.LoginManager.RELAY_SERVER_IP = message.Packet.relayServerIp;
		SelriRex.LoginManager.RELAY_SERVER_PORT = message.Packet.relayServerPort;
		KartPacketResponse.RushInviteListResponse(message.Packet);
	}

	private void handleRoomEndIn(RoomGameEndInResponse message)
	{
		KartPacketResponse.RushRoomInforResponse(message.Packet);
	}

	private void handleRoomJoinTeam(RoomJoinTeamResponse message)
	{
		KartPacketResponse.RushRoomJoinResponse(message.Packet);
	}

	private void handleRoomReceiveFriendInviteSingle(RoomReceiveFriendInviteSingleResponse message)
	{
		SelriRex.LoginManager.RELAY_SERVER_IP = message.Packet.relayServerIp;
		SelriRex.LoginManager.RELAY_SERVER_PORT = message.Packet.relayServerPort;
		KartPacketResponse.RushInviteResponse(message.Packet);
	}

	private void handleRoomInviteFriend(RoomInviteFriendResponse message)
	{
	}

	private void handleRoomSendMsg(RoomSendMessageResponse message)
	{
	}

	private void handleRoomReceiveMsg(RoomReceiveMessageResponse message)
	{
		EventSystem.onReciveChatMassageInRoom.Invoke(message.Packet);
	}

	/// <summary>
	/// Only a Result of 0 marks the room as in a game and stores the track, the mode and a start
	/// time taken from Time.time. Any other result is ignored.
	/// </summary>
	private void handleRoomStart(RoomGameStartResponse packet2)
	{
		if (packet2.Result == 0)
		{
			Logic_Manager.Instance.isnetWaiting = true;
			userData.Instance.mWaitRoomData.bInGame = true;
			userData.Instance.mWaitRoomData.TrackIndex = packet2.Track;
			userData.Instance.mWaitRoomData.GameMode = packet2.Mode;
			EventSystem.MacthStart();
			Pvp.LogicManage.getLogicManage.needUpdateMatchState = false;
			userData.Instance.mWaitRoomData.StartTime = Time.time;
			return;
		}
	}

	/// <summary>
	/// Sets Ready on every entry whose UserID matches the packet's, compared without case, then
	/// refreshes the player list. A nonzero Result changes nothing.
	/// </summary>
	private void handleRoomReadyChange(RoomReadyChangeResponse packet2)
	{
		if (packet2.Result == 0)
		{
			foreach (MultiUserData multiUserData in userData.Instance.mUserDataDict.Values)
			{
				if (string.Compare(multiUserData.UserID, packet2.UserID, true) == 0)
				{
					multiUserData.Ready = packet2.Ready;
				}
			}
			EventSystem.RaiseSetRoomPlayerInfoLst();
			return;
		}
	}

	/// <summary>
	/// The dictionary is cleared before Result is checked, so a refused entry also leaves the
	/// player list empty.
	/// </summary>
	private void handleRoomIn(RoomInResponse packet2)
	{
		userData.Instance.mUserDataDict.Clear();
		Log.Logger.Info("{0}", new object[]
		{
			"moderatorsID:" + packet2.ModeratorsID
		});
		if (packet2.Result == 0)
		{
			// Response 0 means the player entered. 2055, 1 to 9, and any other value each show a
			// different message box, and then fall through to the relay close at the end.
			if (packet2.Response == 0)
			{
				KartManager.Instance.parameter_.gameType_ = GameType.MULTI;
				if (packet2.IsMatch == 1)
				{
					KartOptions.Instance.m_bNoMatching = false;
				}
				else
				{
					KartOptions.Instance.m_bNoMatching = true;
				}
				// Adds one entry per user, keyed by Slot, and a duplicate slot in the packet makes
				// Add throw. MyLocation is the array index, not the slot. For example, if the
				// local user is third in the arrays and sits in slot 5, MyLocation is 2 and the
				// key is 5.
				for (int i = 0; i < packet2.UserCount; i++)
				{
					if (KartOptions.Instance.DefaultUserSN.Equals(packet2.UserID[i]))
					{
						userData.Instance.mWaitRoomData.MyLocation = i;
					}
					int num;
					if (packet2.ModeratorsID.CompareTo(packet2.UserID[i]) == 0)
					{
						num = 1;
					}
					else
					{
						num = 0;
					}
					int num2 = 255;
					int num3 = 255;
					int num4 = 255;
					int num5 = 255;
					// teamMember is false when the local user is the moderator and true otherwise.
					// It does not depend on i, so each pass sets the same value.
					if (packet2.ModeratorsID == KartOptions.Instance.DefaultUserSN)
					{
						Pvp.LogicManage.getLogicManage.teamMember = false;
					}
					else
					{
						Pvp.LogicManage.getLogicManage.teamMember = true;
					}
					MultiUserData multiUserData = new MultiUserData(false, packet2.UserID[i], packet2.Name[i], packet2.Character[i], packet2.Kart[i], 0, 0, num2, num3, num5, num4, (int)packet2.Ready[i], packet2.RushPoint[i], (int)packet2.Slot[i], num, packet2.Lucci[i], packet2.RecentGrade[i], packet2.VipLevel[i])
					{
						info = packet2.Infos[i]
					};
					Log.Logger.Info("{0}", new object[]
					{
						"ADD [userId:" + multiUserData.UserID+ ",name:" + multiUserData.Name + ",character:" + multiUserData.Character + ",kart:" + multiUserData.Kart + ",slot:" + multiUserData.Slot + "]"
					});
					userData.Instance.mUserDataDict.Add((int)packet2.Slot[i], multiUserData);
				}
				userData.Instance.mWaitRoomData.TrackIndex = packet2.Track;
				userData.Instance.mWaitRoomData.GameMode = packet2.GameMode;
				userData.Instance.mWaitRoomData.RoomNumber = packet2.RoomNumberServer;
				userData.Instance.mWaitRoomData.RoomTicket = packet2.RoomTicketServer;
				RushNetworkManager.Inst.RushServer.Mode = RushSessionMode.CLIENT;
				RushNetworkManager.Inst.RushServer.Id = KartOptions.Instance.DefaultUserSN;
				// A positive inviting value is sent once as an invite notification and then reset
				// to -1, so a later entry does not send it again.
				if (Pvp.LogicManage.getLogicManage.inviting > 0)
				{
					KartPacketRequest.RushInviteNotifyRequest(Pvp.LogicManage.getLogicManage.inviting);
					Pvp.LogicManage.getLogicManage.inviting = -1;
				}
				KartPacketResponse.QuickStartRoom();
				EventSystem.RaiseOnRoomInReceived();
				Pvp.LogicManage.getLogicManage.gameRestart = true;
				EventSystem.RaiseSetRoomPlayerInfoLst();
				Pvp.LogicManage.getLogicManage.needUpdateBtnState = true;
				Pvp.LogicManage.getLogicManage.teamCBtnState = false;
				Pvp.LogicManage.getLogicManage.teamMBtnState = true;
				return;
			}
			else if (packet2.Response == 2055)
			{
				EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("RP_NOT_OPEN"), POPUP_MSG_TYPE.Tip, 0f, null, null);
			}
			else if (packet2.Response >= 1 && packet2.Response < 10)
			{
				EventSystem.RaiseMessageBox(string.Format(AssetSysTextManager.Inst.GetText("NOT_QUALIFIED_FOR_PVP"), Item.RankToString(packet2.Response)), POPUP_MSG_TYPE.Tip, 1f, null, null);
			}
			else
			{
				EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("CANT_ENTER_ROOM"), POPUP_MSG_TYPE.OK, 0f, null, null);
			}
		}
		// Reached only when entry did not succeed, because the success branch returns. It closes
		// the relay and hides the network loading state.
		RushServer.Inst.RelayClose(false);
		ServerNodeMgr.Instance.Close(ServerNode.RELAY);
		Logic_Manager.Instance.showNetLoading(false);
		KartManager.Instance.SetNetworkProc(false);
	}

	/// <summary>
	/// Handles another player joining. Any entry with the same UserID is removed first, so a player
	/// who changes slot is not listed twice. A non-moderator entry is then added at Slot, and Add
	/// throws if a different user still holds that slot.
	/// </summary>
	private void handleRoomIn2(RoomIn2Response packet2)
	{
		int num = 255;
		int num2 = 255;
		int num3 = 255;
		int num4 = 255;
		Log.Logger.Info("{0}", new object[]
		{
			"in slot:" + packet2.Slot + " userID:" + packet2.UserID
		});
		foreach (KeyValuePair<int, MultiUserData> keyValuePair in userData.Instance.mUserDataDict)
		{
			if (keyValuePair.Value.UserID == packet2.UserID)
			{
				userData.Instance.mUserDataDict.Remove(keyValuePair.Key);
				break;
			}
		}
		MultiUserData multiUserData = new MultiUserData(false, packet2.UserID, packet2.Name, packet2.Character, packet2.Kart, 0, 0, num, num2, num4, num3, (int)packet2.Ready, packet2.RushPoint, (int)packet2.Slot, 0, packet2.Lucci, packet2.RecentGrade, packet2.VipLevel)
		{
			info = packet2.Info
		};
		userData.Instance.mUserDataDict.Add((int)packet2.Slot, multiUserData);
		EventSystem.RaiseSetRoomPlayerInfoLst();
		Pvp.LogicManage.getLogicManage.needUpdateBtnState = true;
		Pvp.LogicManage.getLogicManage.teamCBtnState = false;
		Pvp.LogicManage.getLogicManage.teamMBtnState = true;
		// Convert.ToUInt64 throws if UserID is not a decimal number that fits in 64 bits.
		ServerNodeMgr.Instance.RelayLink(Convert.ToUInt64(multiUserData.UserID));
	}

	/// <summary>
	/// Only a Result of 0 clears the player list, room number, ticket, in-game flag and race
	/// selection, and closes the relay node.
	/// </summary>
	private void handleRoomOut(RoomOutResponse packet2)
	{
		if (packet2.Result != 0)
		{
			return;
		}
		userData.Instance.mUserDataDict.Clear();
		userData.Instance.mWaitRoomData.RoomNumber = 0L;
		userData.Instance.mWaitRoomData.bInGame = false;
		ServerNodeMgr.Instance.Close(ServerNode.RELAY);
		Pvp.LogicManage.getLogicManage.selectType = Pvp.RaceType.None;
		userData.Instance.mWaitRoomData.RoomNumber = 0L;
		userData.Instance.mWaitRoomData.RoomTicket = 0L;
	}

	/// <summary>
	/// Handles another player leaving. Slots 0 to PLAYER_MAX_KART-1 are scanned. num keeps the last
	/// slot whose entry was already moderator, and num2 keeps the slot of the moderator named in
	/// the packet.
	/// </summary>
	private void handleRoomOut2(RoomOutResponse2 packet2)
	{
		int num = -1;
		int num2 = -1;
		bool flag = false;
		if (packet2.ModeratorsUserID.CompareTo(KartOptions.Instance.DefaultUserSN) == 0)
		{
			flag = true;
			Pvp.LogicManage.getLogicManage.teamMember = false;
		}
		else
		{
			Pvp.LogicManage.getLogicManage.teamMember = true;
		}
		for (int i = 0; i < KartManager.PLAYER_MAX_KART; i++)
		{
			if (userData.Instance.mUserDataDict.ContainsKey(i))
			{
				if (userData.Instance.mUserDataDict[i].Moderators == 1)
				{
					num = i;
				}
				if (packet2.OutUserID.CompareTo(userData.Instance.mUserDataDict[i].UserID) == 0)
				{
					// During a game the leaver's entry stays but is marked disconnected; before a
					// game it is removed.
					if (userData.Instance.mWaitRoomData.bInGame)
					{
						userData.Instance.mUserDataDict[i].IsDisconnect = true;
					}
					else
					{
						userData.Instance.mUserDataDict.Remove(i);
					}
				}
				else if (packet2.ModeratorsUserID.CompareTo(userData.Instance.mUserDataDict[i].UserID) == 0)
				{
					// The named moderator is flagged as moderator and forced to ready.
					userData.Instance.mUserDataDict[i].Moderators = 1;
					userData.Instance.mUserDataDict[i].Ready = 1;
					num2 = i;
				}
			}
		}
		// Switches to host only when the local player is the named moderator and the moderator
		// slot changed. For example, if the old moderator in slot 0 leaves and the local player in
		// slot 2 is named, num is 0, num2 is 2 and the mode becomes HOST.
		if (num != num2 && flag)
		{
			RushNetworkManager.Inst.RushServer.Mode = RushSessionMode.HOST;
		}
		EventSystem.RaiseSetRoomPlayerInfoLst();
		Pvp.LogicManage.getLogicManage.needUpdateBtnState = true;
		Pvp.LogicManage.getLogicManage.teamCBtnState = false;
		Pvp.LogicManage.getLogicManage.teamMBtnState = true;
	}

	/// <summary>
	/// Only a successful change stores the track, stops the TrackChange loading indicator and
	/// raises the track-change event.
	/// </summary>
	private void handleTrackChange(TrackChangeResponse packet)
	{
		if (packet.Result != 0)
		{
			return;
		}
		userData.Instance.mWaitRoomData.TrackIndex = packet.Track;
		RushUIManager.Instance.StopLoading("TrackChange");
		EventSystem.MacthTracChange();
	}
}
