/*
 * Routes friend-related server responses to static KartPacketResponse methods. handle switches on
 * the response's MessageId, casts the message to the matching response type and passes that type's
 * Packet field on. Ids it does not list fall to the default branch and are dropped. Callers reach
 * the single handler through Instance, which creates it on first use.
 */
using SelriRex;
using UnityEngine;

public class FriendHandler : IProtocolHandler
{
    /// <summary>
    /// Held once and created lazily by Instance; the private constructor keeps other code from
    /// making more.
    /// </summary>
    private static FriendHandler instance;
	private FriendHandler()
	{
	}

    /// <summary>
    /// Entry point through IProtocolHandler; it returns nothing, and its whole effect is the one
    /// KartPacketResponse call that the matching case makes.
    /// </summary>
    public void handle(AbstrGameResponse message)
    {
		// Each case relies on the id matching the concrete class; a message whose id and type
		// disagree throws InvalidCastException at the cast.
		switch (message.MessageId)
		{
		case GameRequestProtocol.PacketID.FRIEND_AGRREP:
			handleFriendAgreeRep((FriendAgreeRepProtocol)message);
			break;
		case GameRequestProtocol.PacketID.FRIEND_ASKREP:
			handleFriendAskRep((FriendAskRepProtocol)message);
			break;
		case GameRequestProtocol.PacketID.FRIEND_DELETEREP:
			handleFriendDeleteRep((FriendDeleteRepProtocol)message);
			break;
		case GameRequestProtocol.PacketID.FRIEND_REFUSEREP:
			handleFriendRefuseRep((FriendRefuseRepProtocol)message);
			break;
		case GameRequestProtocol.PacketID.GET_FRIEND_ASKCOUNTREP:
			handleGetFriendAskCountRep((GetFriendAskCountRepProtocol)message);
			break;
		case GameRequestProtocol.PacketID.GETFRIEND_INFOREP:
			handleGetFriendInfoRep((GetFriendInfoRepProtocol)message);
			break;
		case GameRequestProtocol.PacketID.GETFRIENDLISTREP:
			handleGetFriendListRep((GetFriendListRepProtocol)message);
			break;
		case GameRequestProtocol.PacketID.SEARCHUSERREP:
			handleSearchUserRep((SearchUserRepProtocol)message);
			break;
		case GameRequestProtocol.PacketID.SENDPOWERREP:
			handleSendPowerRep((SendPowerRepProtocol)message);
			break;
        case GameRequestProtocol.PacketID.IN_NOTIFICATION_APPLY_REP:
            handleApplyPacket((NApplyPacketRepProtocol)message);
            break;

		default:
			break;
		}
    }

	private void handleFriendAgreeRep(FriendAgreeRepProtocol packet)
	{
		KartPacketResponse.RushAcceptFriend(packet.Packet);
	}
	private void handleFriendAskRep(FriendAskRepProtocol packet)
	{
		KartPacketResponse.RushApplyFriend(packet.Packet);
	}

	private void handleFriendDeleteRep(FriendDeleteRepProtocol packet)
	{
		KartPacketResponse.RushDeleteFriend(packet.Packet);
	}

	private void handleFriendRefuseRep(FriendRefuseRepProtocol packet)
	{
		KartPacketResponse.RushRefuseFriend(packet.Packet);
	}

	private void handleGetFriendAskCountRep(GetFriendAskCountRepProtocol packet)
	{
		KartPacketResponse.RushGetNewFriendCount(packet.Packet);
	}

	private void handleGetFriendInfoRep(GetFriendInfoRepProtocol packet)
	{
		KartPacketResponse.RunshGetFriendInfo(packet.Packet);
	}

	private void handleGetFriendListRep(GetFriendListRepProtocol packet)
	{
		KartPacketResponse.RushGetFriend(packet.Packet);
	}

	private void handleSearchUserRep(SearchUserRepProtocol packet)
	{
		KartPacketResponse.RushSearchFriend(packet.Packet);
	}

	private void handleSendPowerRep(SendPowerRepProtocol packet)
	{
		KartPacketResponse.RushSendPower(packet.Packet);
	}

    private void handleApplyPacket(NApplyPacketRepProtocol packet) {
        KartPacketResponse.RushApplyInNotifyResponse(packet.Packet);
    }

    public static FriendHandler Instance
	{
		get
		{
			// The first access creates the handler, and later accesses return the stored one.
			if (instance == null)
			{
				instance = new FriendHandler();
			}
			return instance;
		}
	}
}
