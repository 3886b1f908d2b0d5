/*
 * Builds and sends the client's outbound requests, one static method per request, and keeps no
 * state of its own. Most methods fill a packet with the player's CharID and session key from
 * KartOptions.Instance, wrap it in a matching request object through its Packet property, and hand
 * it to ServerNodeMgr on the CONN node. Other methods use one of two other paths: they pass the
 * bare packet to RushHttpController.SendPackage, or they pass a field-filled packet to
 * RushNetworkManager.SendPacket with a server type such as TYPE_GAME, TYPE_NOTIFY or TYPE_RELAY.
 * Values beyond the arguments come from shared singletons read at call time: KartOptions for
 * identity and worn items, userData.Instance.mWaitRoomData for the current room,
 * Pvp.LogicManage.getLogicManage for the chosen match settings, and KartManager for race results.
 * No method here reads a reply, and several send only when the relay is connected or the server is
 * in a given state.
 */
using System;
using System.Collections.Generic;
using Log;
using UnityEngine;
using SelriRex;
using Core;
using Protocol;

/// <summary>
/// Has no fields, so calls share nothing except the singletons they read. Every call reads CharID
/// and sessionKey afresh, so a change to either takes effect on the next request built.
/// </summary>
public sealed class KartPacketRequest
{
    /// <summary>
    /// Raises the network-loading event before it builds the packet, and nothing in this method
    /// turns the event off again. The oil-money index is the only caller value; the rest comes from
    /// KartOptions and RushServerInfo.
    /// </summary>
    public static void BuyOilMoneyReq(int idx)
    {
        Core.EventSystem.RaiseNetLoadingHandle(true);
        BuyOilMoneyReq packet = new BuyOilMoneyReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetOilMoneyIdx(idx);
        // The ip and the port are both read at index 3, so they come from the same entry. The m_ip
        // and m_port collections must each hold at least four elements, or the indexer throws
        // before anything is sent.
        packet.SetGameServerIp(RushServerInfo.serverInfo.m_ip[3]);
        packet.SetGameServerPort(RushServerInfo.serverInfo.m_port[3]);
        BuyOilMoneyRequest request = new BuyOilMoneyRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// isInitiator is sent as the packet's IsApply flag and mailIndex as MailIdx; all three
    /// arguments pass through without checks. Unlike BuyOilMoneyReq, this method raises no loading
    /// event.
    /// </summary>
    public static void FriendChallengeReq(int friendIndex, bool isInitiator, int mailIndex)
    {
        ChallengeReq packet = new ChallengeReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetFriendIdx(friendIndex);
        packet.SetIsApply(isInitiator);
        packet.SetMailIdx(mailIndex);
        ChallengeReqProtocol request = new ChallengeReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// The caller supplies only the two times and the gold. The initiator flag and the friend index
    /// are read from KartManager.Instance.parameter_, so call this while that parameter still
    /// describes the finished challenge. Otherwise the result is reported against whatever friend
    /// the parameter holds at that moment.
    /// </summary>
    public static void PveFriendResultReq(int myTime, int friendTime, int gameGold)
    {
        ChallengeEndReq packet = new ChallengeEndReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetIsApply(KartManager.Instance.parameter_.IsInitiator);
        packet.SetFriendIdx(KartManager.Instance.parameter_.friendIdx);
        // The argument order is mine first, friend second, but the setters are called friend
        // first. Each value still goes to its own field: PveFriendResultReq(90, 95, 10) sends
        // ScoreSelf 90, ScoreFriend 95 and GameLucci 10.
        packet.SetScoreFriend(friendTime);
        packet.SetScoreSelf(myTime);
        packet.SetGameLucci(gameGold);
        ChallengeEndReqProtocol request = new ChallengeEndReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// ItemNum is fixed at 1, so each call asks for exactly one unit of the item at idx. Buying
    /// several units takes one call per unit.
    /// </summary>
    public static void BuyItemCountRequest(int idx)
    {
        BuyItemCountReq packet = new BuyItemCountReq();
        packet.SetItemIdx(idx);
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetItemNum(1);

        BuyItemCountRequest request = new BuyItemCountRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Goes over HTTP rather than the CONN node and carries no CharID or session key. The anonymous
    /// account is named by KartOptions.Instance.DefaultUserSN together with the caller's token.
    /// </summary>
    public static void AnonymousBindRepReq(string token)
    {
        AnonymousBindReq packet = new AnonymousBindReq();
        // Convert.ToSByte throws an OverflowException when the platform id does not fit in -128 to
        // 127, and that happens before the packet is sent.
        packet.SetPlatformId(Convert.ToSByte(iOSEvent.getPlatformId()));
        packet.SetAnonymousUid(KartOptions.Instance.DefaultUserSN);
        packet.SetToken(token);
        RushHttpController.Instance.SendPackage(packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    /// <summary>
    /// isGold is written into the lotto Idx field and isContinue into IsContinuous. Both are plain
    /// ints and neither is range-checked here.
    /// </summary>
    public static void RushErnieLotto(int isGold, int isContinue)
    {
        LottoDoReq packet = new LottoDoReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetIdx(isGold);
        packet.SetIsContinuous(isContinue);
        LottoDoProtocolReq request = new LottoDoProtocolReq();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// The bare BuyGameItemReq goes through RushHttpController, not wrapped in a request object.
    /// index is written as the shop Position, not as an item id.
    /// </summary>
    public static void BuyGameItemRequest(int index)
    {
        BuyGameItemReq packet = new BuyGameItemReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetPosition(index);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        RushHttpController.Instance.SendPackage(packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    /// <summary>
    /// The receipt string is passed through unchanged on the HTTP path, together with the identity
    /// fields. This method does not reject an empty receipt.
    /// </summary>
    public static void GetAppleReceiptProductReq(string receipt)
    {
        GetAppleReceiptProductReq packet = new GetAppleReceiptProductReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetReceipt(receipt);
        RushHttpController.Instance.SendPackage(packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    /// <summary>
    /// Reads only the first pending id in KartOptions.Instance.needgetphotoid and leaves the list
    /// unchanged. With an empty list nothing is sent; with ids [7, 9], only 7 is requested on this
    /// call, and a second call would request 7 again unless something else changes the list.
    /// </summary>
    public static void GetHeadPhoto()
    {
        if (KartOptions.Instance.needgetphotoid.Count > 0)
        {
            RushNetworkController.RushAddFriendInfoRequest(KartOptions.Instance.needgetphotoid[0]);
        }
    }

    /// <summary>
    /// Shows the RLogin loading screen and then opens the RELAY node at LoginManager's relay ip and
    /// port. It only connects and builds no packet, so any exchange over the relay has to be
    /// started separately.
    /// </summary>
    public static void RushLoginInRelayRequest()
    {
        Log.Logger.Info("START CONNECT RELAY SERVER");
        RushUIManager.Instance.StartLoading("RLogin", 10);
        ServerNodeMgr.Instance.Connect(ServerNode.RELAY, LoginManager.RELAY_SERVER_IP, LoginManager.RELAY_SERVER_PORT);
    }

    /// <summary>
    /// Opens the GATEWAY_RELAY node, which is a separate node from RELAY with its own address
    /// fields in LoginManager. Unlike RushLoginInRelayRequest, this method starts no loading
    /// screen.
    /// </summary>
    public static void RelayServerRequest()
    {
        ServerNodeMgr.Instance.Connect(ServerNode.GATEWAY_RELAY, LoginManager.GATEWAY_RELAY_SERVER_IP, LoginManager.GATEWAY_RELAY_SERVER_PORT);
    }

    /// <summary>
    /// Like BuyOilMoneyReq, this raises the loading event before building the packet, but it sends
    /// the bare packet over HTTP instead of CONN. The order id is a string and goes straight into
    /// OrderIdx.
    /// </summary>
    public static void TestChargeReq(string idx)
    {
        Core.EventSystem.RaiseNetLoadingHandle(true);
        TestChargeReq tPacket = new TestChargeReq();
        tPacket.SetUserIdx(KartOptions.Instance.CharID);
        tPacket.SetSessionKey(KartOptions.Instance.sessionKey);
        tPacket.SetOrderIdx(idx);
        RushHttpController.Instance.SendPackage(tPacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    /// <summary>
    /// Sent as an ExchangeKartReq in which itemIdx is the only value added to the identity fields.
    /// </summary>
    public static void RushComposeRequest(int itemIdx)
    {
        ExchangeKartReq packet = new ExchangeKartReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetItemIdx(itemIdx);
        ExchangeKartRequest request = new ExchangeKartRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// A MarkReq that carries nothing but CharID and the session key.
    /// </summary>
    public static void DayAwardReq()
    {
        MarkReq packet = new MarkReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        MarkRequest request = new MarkRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// The request is sent exactly as constructed. This method sets no packet, CharID or session
    /// key on it.
    /// </summary>
    public static void OilUpdateRequest()
    {
        OilRequest request = new OilRequest();
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Mission ids are strings here, and so are achievement, sport and charge order ids in this
    /// class, while most other indices are ints.
    /// </summary>
    public static void MissionDoRequest(string missionIdx)
    {
        MissionDoReq missionDo = new MissionDoReq();
        missionDo.SetUserIdx(KartOptions.Instance.CharID);
        missionDo.SetSessionKey(KartOptions.Instance.sessionKey);
        missionDo.SetMissionIdx(missionIdx);
        MissionDoRequest request = new MissionDoRequest();
        request.Packet = missionDo;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// A MissionReq with only the identity fields, which asks for the whole mission list.
    /// </summary>
    public static void MissionListRequest()
    {
        MissionReq missionReq = new MissionReq();
        missionReq.SetUserIdx(KartOptions.Instance.CharID);
        missionReq.SetSessionKey(KartOptions.Instance.sessionKey);
        MissionRequest request = new MissionRequest();
        request.Packet = missionReq;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// An AchievementReq with only the identity fields, the list counterpart of
    /// AchievementDoRequest.
    /// </summary>
    public static void AchievementListRequest()
    {
        AchievementReq achieveReq = new AchievementReq();
        achieveReq.SetUserIdx(KartOptions.Instance.CharID);
        achieveReq.SetSessionKey(KartOptions.Instance.sessionKey);
        AchievementRequest request = new AchievementRequest();
        request.Packet = achieveReq;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// The achievement id is a string and is passed through unchanged into AchievementIdx.
    /// </summary>
    public static void AchievementDoRequest(string idx)
    {
        AchievementDoReq achieveDo = new AchievementDoReq();
        achieveDo.SetUserIdx(KartOptions.Instance.CharID);
        achieveDo.SetSessionKey(KartOptions.Instance.sessionKey);
        achieveDo.SetAchievementIdx(idx);
        AchievementDoRequest request = new AchievementDoRequest();
        request.Packet = achieveDo;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// The difficulty is cast to sbyte for LevelNum. In the default unchecked context, an enum
    /// value outside -128 to 127 wraps instead of throwing. The chapter id goes to PveIdx.
    /// </summary>
    public static void RushGetPveProgressAward(int charpterId, PVE_DIFFICULTY difficulty)
    {
        PveAwardReq pveAward = new PveAwardReq();
        pveAward.SetUserIdx(KartOptions.Instance.CharID);
        pveAward.SetSessionKey(KartOptions.Instance.sessionKey);
        pveAward.SetLevelNum((sbyte)difficulty);
        pveAward.SetPveIdx(charpterId);
        PveAwardRequest request = new PveAwardRequest();
        request.Packet = pveAward;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Same shape as RushGetPveProgressAward; only the packet and request types differ.
    /// </summary>
    public static void RushGetPveStarAward(int chapterId, PVE_DIFFICULTY difficulty)
    {
        PveStarAwardReq starAward = new PveStarAwardReq();
        starAward.SetUserIdx(KartOptions.Instance.CharID);
        starAward.SetSessionKey(KartOptions.Instance.sessionKey);
        starAward.SetLevelNum((sbyte)difficulty);
        starAward.SetPveIdx(chapterId);
        PveStarAwardRequest request = new PveStarAwardRequest();
        request.Packet = starAward;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// API 发送更改NAME
    /// </summary>
    public static void UpdateNameReq(bool gender, string name)
    {
        // The gender flag travels with the name in the same request, so a rename always resends
        // the gender value as well.
        UpdateNameReq updateName = new UpdateNameReq();
        updateName.SetUserIdx(KartOptions.Instance.CharID);
        updateName.SetSessionKey(KartOptions.Instance.sessionKey);
        updateName.SetGender(gender);
        updateName.SetName(name);
        UpdateNameRequest request = new UpdateNameRequest();
        request.Packet = updateName;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// 使用所选道具请求
    /// </summary>
    public static void UseItemReq(int itemidx)
    {
        // This overload sets only ItemIdx on top of the identity fields. ItemCount and UserItemIdx
        // are not set here.
        UseItemReq packet = new UseItemReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetItemIdx(itemidx);
        UseItemRequest request = new UseItemRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// 装备所选道具请求
    /// </summary>
    public static void UseItemReq(int itemidx, long caruid, int count)
    {
        // Also fills ItemCount from count and UserItemIdx from caruid. caruid is a long unique id,
        // while itemidx is the int item index.
        UseItemReq packet = new UseItemReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetItemIdx(itemidx);
        packet.SetItemCount(count);
        packet.SetUserItemIdx(caruid);
        UseItemRequest request = new UseItemRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// 使用道具卸载道具请求
    /// </summary>
    public static void UseGameItemRequest(int index)
    {
        // index is sent as the ItemIdx of a UseGameItemReq. No count or unique id is attached.
        UseGameItemReq packet = new UseGameItemReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetItemIdx(index);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        UseGameItemRequest request = new UseGameItemRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// 获取道具列表信息请求
    /// </summary>
    public static void ItemReq()
    {
        // Takes no arguments; it asks for the item list of the current CharID.
        ItemReq packet = new ItemReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        ItemRequest request = new ItemRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Gold is read from the current kart by casting KartManager.Instance.goPlayKart_.controller_
    /// to RigidbodyFPSWalker. The cast throws InvalidCastException for any other controller type,
    /// and a null goPlayKart_ throws before the packet is sent. Call this only while the race kart
    /// still exists.
    /// </summary>
    public static void PvpResultRequest(int id)
    {
        PvpResultReq packet = new PvpResultReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetGameIdx(id);
        packet.SetGetGameLucci(((RigidbodyFPSWalker)KartManager.Instance.goPlayKart_.controller_).GetGold());
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        PvpResultRequest request = new PvpResultRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Builds the packet in place through request.Packet instead of a local variable. It sets the
    /// same fields and makes the same controller cast as PvpResultRequest, so the same
    /// preconditions apply.
    /// </summary>
    public static void PvpTeamResultRequest(int id)
    {
        PvpTeamResultRequest request = new PvpTeamResultRequest();
        request.Packet = new PvpTeamResultReq();
        request.Packet.SetUserIdx(KartOptions.Instance.CharID);
        request.Packet.SetGameIdx(id);
        request.Packet.SetGetGameLucci(((RigidbodyFPSWalker)KartManager.Instance.goPlayKart_.controller_).GetGold());
        request.Packet.SetSessionKey(KartOptions.Instance.sessionKey);
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// 使用优惠券请求
    /// </summary>
    public static void CouponUsingReq(string code)
    {
        // The coupon code string is sent as given; this method does no trimming and no empty
        // check.
        CouponUsingReq packet = new CouponUsingReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetCouponCode(code);
        CouponUsingRequest request = new CouponUsingRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Sells one bag item by index, wrapped in SaleItemRequest; there is no count argument.
    /// </summary>
    public static void SaleBagItem(int itemidx)
    {
        SaleItemReq packet = new SaleItemReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetItemIdx(itemidx);
        SaleItemRequest request = new SaleItemRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushGetFriends()
    {
        // A friend-list query with only the identity fields.
        GetFriendListReq packet = new GetFriendListReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        GetFriendListReqProtocol request = new GetFriendListReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushGetFriendsCount()
    {
        // Asks for the friend-request count, separately from the list itself.
        GetFriendAskCountReq packet = new GetFriendAskCountReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        GetFriendAskCountReqProtocol request = new GetFriendAskCountReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// The friend methods from here to RushRefuseFriend share one shape: identity fields, then the
    /// single friend index, then their own wrapper type on CONN.
    /// </summary>
    public static void RushDeleteFriend(int fidx)
    {
        FriendDeleteReq packet = new FriendDeleteReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);

        packet.SetFriendIdx(fidx);
        FriendDeleteReqProtocol request = new FriendDeleteReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushApplyFriend(int fidx)
    {
        // fidx names the user being asked to become a friend.
        FriendAskReq packet = new FriendAskReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);

        packet.SetFriendIdx(fidx);
        FriendAskReqProtocol request = new FriendAskReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushAcceptFriend(int fidx)
    {
        // fidx names the user whose friend request is accepted.
        FriendAgreeReq packet = new FriendAgreeReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);

        packet.SetFriendIdx(fidx);
        FriendAgreeReqProtocol request = new FriendAgreeReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Sends a GetFriendInfoReq with uid as FriendIdx. Nothing about a mail is attached to the
    /// packet.
    /// </summary>
    public static void RushAcceptFightMail(int uid)
    {
        GetFriendInfoReq packet = new GetFriendInfoReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);

        packet.SetFriendIdx(uid);
        GetFriendInfoReqProtocol request = new GetFriendInfoReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// fidx names the friend who receives the power.
    /// </summary>
    public static void RushSendPower(int fidx)
    {
        SendPowerReq packet = new SendPowerReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);

        packet.SetFriendIdx(fidx);
        SendPowerReqProtocol request = new SendPowerReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Same shape as RushAcceptFriend but with the refuse packet types.
    /// </summary>
    public static void RushRefuseFriend(int fidx)
    {
        FriendRefuseReq packet = new FriendRefuseReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);

        packet.SetFriendIdx(fidx);
        FriendRefuseReqProtocol request = new FriendRefuseReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// Shows the RLogin loading screen, then starts LoginManager.Instance.LoginHttp as a coroutine
    /// on BackgroundWorker. The login therefore runs over later frames instead of finishing inside
    /// this call.
    /// </summary>
    public static void RushLoginRequest(int bIsMPLogin)
    {
        RushUIManager.Instance.StartLoading("RLogin", 10);
        BackgroundWorker.Instance.StartCoroutine(LoginManager.Instance.LoginHttp());
    }

    /// <summary>
    /// 好友邀请相关接口=================================================================================================
    /// </summary>
    /// 
    public static void RushNotifyApplyFriendRequest(int userId)
    {
        // Only the target user id is set, in the packet's public userID field. Unlike the friend
        // requests above, this method sets no CharID or session key.
        NApplyPacket pkt = new NApplyPacket();
        pkt.userID = userId;
        NApplyPacketReqProtocol rush = new NApplyPacketReqProtocol();
        rush.Packet = pkt;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, rush);
    }

    /// <summary>
    /// Sends one packet for the whole list of user ids, together with the waiting room's number and
    /// ticket from userData.Instance.mWaitRoomData. A current waiting room should exist when this
    /// is called.
    /// </summary>
    public static void RushInviteListNotifyRequest(List<int> userId)
    {
        RoomInviteFriendRequest rush = new RoomInviteFriendRequest();
        NInviteListPacket pkt = new NInviteListPacket(userId, userData.Instance.mWaitRoomData.RoomNumber, userData.Instance.mWaitRoomData.RoomTicket);
        // Adds LoginManager's relay ip and port to the packet after construction, next to the room
        // number and ticket.
        pkt.relayServerIp = LoginManager.RELAY_SERVER_IP;
        pkt.relayServerPort = LoginManager.RELAY_SERVER_PORT;
        rush.Packet = pkt;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, rush);
    }

    /// <summary>
    /// Single-user form of RushInviteListNotifyRequest, with the same room and relay fields. It is
    /// wrapped in RoomSendTeamRequest instead of RoomInviteFriendRequest.
    /// </summary>
    public static void RushInviteNotifyRequest(int userId)
    {
        RoomSendTeamRequest rush = new RoomSendTeamRequest();
        NInvitePacket pkt = new NInvitePacket(userId, userData.Instance.mWaitRoomData.RoomNumber, userData.Instance.mWaitRoomData.RoomTicket);
        pkt.relayServerIp = LoginManager.RELAY_SERVER_IP;
        pkt.relayServerPort = LoginManager.RELAY_SERVER_PORT;
        rush.Packet = pkt;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, rush);
    }
    /// <summary>
    /// Goes to the game server type through RushNetworkManager instead of CONN. It carries only the
    /// room number, with no ticket or relay address.
    /// </summary>
    public static void RushInviteMathcFriendRequest(int userId)
    {
        InviteMatchFriendPacket pkt = new InviteMatchFriendPacket();
        pkt.m_UserId = userId;
        pkt.m_RoomKey = userData.Instance.mWaitRoomData.RoomNumber;

        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }
    /// <summary>
    /// Answers an invite: userId and the accept flag go into the NInviteResPacket constructor, and
    /// no room data is attached.
    /// </summary>
    public static void RushInviteResponseRequest(int userId, bool accept)
    {
        RoomAcceptFreindRequest rush = new RoomAcceptFreindRequest();
        NInviteResPacket pkt = new NInviteResPacket(userId, accept);
        rush.Packet = pkt;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, rush);
    }

    /// <summary>
    /// Sends only the room key, in RELIABLE mode, to the game server type.
    /// </summary>
    public static void RushCheckInRoomRequest(long roomKey)
    {
        GCheckInPacket pkt = new GCheckInPacket();
        pkt.RoomKey = roomKey;

        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }
    /// <summary>
    /// Both values are copied into public fields unchanged; type is a raw byte that this method
    /// does not check.
    /// </summary>
    public static void RushRejectCheckInRoomRequest(int userid, byte type)
    {
        GRejectCheckInPacket pkt = new GRejectCheckInPacket();
        pkt.userid = userid;
        pkt.type = type;

        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    /// <summary>
    /// Sends an empty RushChangeKartCharacter packet. No kart or character id is set on it here.
    /// </summary>
    public static void RushChangeKartCharacterRequest()
    {
        RushChangeKartCharacter pkt = new RushChangeKartCharacter();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    /// <summary>
    /// 踩到神龙果冻的数据
    /// </summary>
    public static void RushElephantTriggerRequest(int slot)
    {
        // Sent only while the relay is connected; otherwise the event is dropped without a retry.
        // The inner packet is wrapped in RushPVPEventPacket and sent in UNRELIABLE mode, unlike
        // most requests in this class, which use RELIABLE.
        if (RushServer.Inst.IsRelayConn())
        {
            RushElephantTriggerPacket pkt = new RushElephantTriggerPacket(slot);
            RushNetworkManager.Inst.SendPacketToServer(new RushPVPEventPacket(pkt), RushSendDataMode.UNRELIABLE);
        }
    }

    /// <summary>
    /// 踩到香蕉皮的数据
    /// </summary>
    public static void RushMonkeyFallenRequest(int slot)
    {
        // Same relay guard, wrapper and UNRELIABLE mode as RushElephantTriggerRequest; only the
        // inner packet type differs.
        if (RushServer.Inst.IsRelayConn())
        {
            RushMonkeyFallenPacket pkt = new RushMonkeyFallenPacket(slot);
            RushNetworkManager.Inst.SendPacketToServer(new RushPVPEventPacket(pkt), RushSendDataMode.UNRELIABLE);
        }
    }

    /// <summary>
    /// API 获取Config列表
    /// </summary>
    public static void RushConfigOilMoneyRequest()
    {
        // The Config* requests set UserIdx and SessionKey as properties on the request object
        // itself and send it directly, with no separate packet and no Packet assignment.
        ConfigOilMoneyRequest packet = new ConfigOilMoneyRequest();
        packet.UserIdx = KartOptions.Instance.CharID;
        packet.SessionKey = KartOptions.Instance.sessionKey;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }

    public static void RushConfigTConfConstRequest()
    {
        // Same pattern as RushConfigOilMoneyRequest, for the TConfConst table.
        ConfigTConfConstRequest packet = new ConfigTConfConstRequest();
        packet.UserIdx = KartOptions.Instance.CharID;
        packet.SessionKey = KartOptions.Instance.sessionKey;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }

    public static void RushConfigLoginRewardRequest()
    {
        // Same pattern, for the login-reward table.
        ConfigLoginRewardRequest packet = new ConfigLoginRewardRequest();
        packet.UserIdx = KartOptions.Instance.CharID;
        packet.SessionKey = KartOptions.Instance.sessionKey;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }

    public static void RushConfigTConfSportRequest()
    {
        // Same pattern, for the TConfSport table.
        ConfigTConfSportRequest packet = new ConfigTConfSportRequest();
        packet.UserIdx = KartOptions.Instance.CharID;
        packet.SessionKey = KartOptions.Instance.sessionKey;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }

    public static void RushConfigTConfMallRequest()
    {
        // Same pattern, for the TConfMall table.
        ConfigTConfMallRequest packet = new ConfigTConfMallRequest();
        packet.UserIdx = KartOptions.Instance.CharID;
        packet.SessionKey = KartOptions.Instance.sessionKey;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }

    public static void RushConfigTConfMallPackageRequest()
    {
        // Same pattern, for the TConfMallPackage table.
        ConfigTConfMallPackageRequest packet = new ConfigTConfMallPackageRequest();
        packet.UserIdx = KartOptions.Instance.CharID;
        packet.SessionKey = KartOptions.Instance.sessionKey;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }

    public static void RushConfigTConfTreasureRequest()
    {
        // Same pattern, for the TConfTreasure table.
        ConfigTConfTreasureRequest packet = new ConfigTConfTreasureRequest();
        packet.UserIdx = KartOptions.Instance.CharID;
        packet.SessionKey = KartOptions.Instance.sessionKey;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }
    
    public static void RushConfigRequest()
    {
        // Unlike the Config* requests above, this one uses the packet-plus-wrapper pattern, with a
        // ConfigReq set through its setters.
        ConfigReq configReq = new ConfigReq();
        configReq.SetUserIdx(KartOptions.Instance.CharID);
        configReq.SetSessionKey(KartOptions.Instance.sessionKey);
        ConfigRequest request = new ConfigRequest();
        request.Packet = configReq;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushGetMessagesRequest()
    {
        // Sent only while RushServer.Inst.State is GAME_WAIT. In any other state the call does
        // nothing and nothing is queued for later.
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            GetMessagesPacket pkt = new GetMessagesPacket();
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    public static void RushRefreshTopMsgRequest()
    {
        // An empty TopMsgPacket; the request carries no arguments or identity fields.
        TopMsgPacket pkt = new TopMsgPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushStrengthItemRequest(long Uniqueid)
    {
        // Uniqueid is the long unique id of the item; the packet carries nothing else.
        ItemStrengthPacket pkt = new ItemStrengthPacket();
        pkt.Uid = Uniqueid;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushAddItemAttrPointRequest(long id, int speed, int attack, int defence)
    {
        // The argument order is speed, attack, defence, while the fields are set attack, speed,
        // defense. Each value still lands in its own field, so RushAddItemAttrPointRequest(id, 1,
        // 2, 3) sends speed_add 1, attack_add 2 and defense_add 3.
        AddItemAttrPointPacket pkt = new AddItemAttrPointPacket();
        pkt.item_idx = id;
        pkt.attack_add = attack;
        pkt.speed_add = speed;
        pkt.defense_add = defence;

        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushRankUpItemRequest(long srcCar, long subCar)
    {
        // srcCar goes to srcCarUid and subCar to subCarUid. This method does not check that the
        // two ids differ.
        GRankUpItemPacket pkt = new GRankUpItemPacket();
        pkt.srcCarUid = srcCar;
        pkt.subCarUid = subCar;

        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushPVEMatchItemRequest(List<int> matchItemList)
    {
        // Assigns the caller's list instance itself to itemList; no copy is made here.
        PVEMatchItemPacket pkt = new PVEMatchItemPacket();
        pkt.itemList = matchItemList;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushPVERandomItemRequest()
    {
        // An empty PVERandomItemPacket; there is no argument to send.
        PVERandomItemPacket pkt = new PVERandomItemPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushGetLottoInfo()
    {
        // A lotto info query with only the identity fields, the read counterpart of
        // RushErnieLotto.
        LottoReq packet = new LottoReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        LottoProtocolReq request = new LottoProtocolReq();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushPveRequest(int pointIdx)
    {
        PveBeginReq tPacket = new PveBeginReq();
        tPacket.SetUserIdx(KartOptions.Instance.CharID);
        tPacket.SetSessionKey(KartOptions.Instance.sessionKey);
        tPacket.SetPvePointIdx(pointIdx);

        // Reads the current map from pve_map_config and indexes current_points with
        // current_check_point, which throws if that index is out of range. A partner id is added
        // only when that point's match_type is 2 and PveManager.Instance.PartnerId is above zero.
        // For example, PartnerId 0 or a point with another match type adds no partner id from
        // here.
        pve_map_data data = pve_map_config.Instance.current_map;

        if (data.current_points[data.current_check_point].match_type == 2 && PveManager.Instance.PartnerId > 0)
        {
            tPacket.GetPartnerIdx().Add(PveManager.Instance.PartnerId);
        }

        PveBeginRequest request = new PveBeginRequest();
        request.Packet = tPacket;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushPveEnd(int check_point_id, bool main_conditions, bool conditions_1, bool conditions_2, byte _rank,
        int gold, int raceTime)
    {
        // main_conditions, conditions_1 and conditions_2 map to Clear1, Clear2 and Clear3 in that
        // order. gold goes to AddLucci, _rank to Rank and raceTime to CostTime, all unchanged.
        PveEndReq reqPack = new PveEndReq();
        reqPack.SetUserIdx(KartOptions.Instance.CharID);
        reqPack.SetSessionKey(KartOptions.Instance.sessionKey);
        reqPack.SetPvePointIdx(check_point_id);
        reqPack.SetAddLucci(gold);
        reqPack.SetClear1(main_conditions);
        reqPack.SetClear2(conditions_1);
        reqPack.SetClear3(conditions_2);
        reqPack.SetRank(_rank);
        reqPack.SetCostTime(raceTime);
        PveEndRequest request = new PveEndRequest();
        request.Packet = reqPack;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushPveGetPartnersRequest()
    {
        // Asks for the partner list, which supplies the PartnerId that RushPveRequest can attach.
        GetPartnerListReq packet = new GetPartnerListReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        GetPartnerListRequest request = new GetPartnerListRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushPveUnlock(int chapterId)
    {
        // chapterId is written as PveIdx, the same field that the PVE award requests fill.
        PveUnlockReq packet = new PveUnlockReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetPveIdx(chapterId);
        PveUnlockRequest request = new PveUnlockRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
        // Raises the loading event after the send, the reverse of BuyOilMoneyReq and
        // TestChargeReq. If SendTo throws, the loading event is never raised.
        Core.EventSystem.RaiseNetLoadingHandle(true);
    }

    /// <summary>
    /// API 排行榜
    /// </summary>
    public static void RushGetRank(KartRank.RankType type = KartRank.RankType.Weekly)
    {
        // Called with no argument, this asks for the Weekly ranking. The enum's numeric value is
        // what goes out as RankingType.
        CupRankingReq packet = new CupRankingReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetRankingType((int)type);
        CupRankRequest request = new CupRankRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushMapRank(int pointidx)
    {
        // Logs a fixed info line on every call before it builds the request for the given PVE
        // point.
        Log.Logger.Info("pve_in...........");
        PveRankingReq packet = new PveRankingReq();
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetPvePointIdx(pointidx);
        PveRankingRequest request = new PveRankingRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushSearchUser(string name)
    {
        SearchUserReq packet = new SearchUserReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetName(name);
        SearchUserReqProtocol request = new SearchUserReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushRankInfoRequest(int userId)
    {
        // Puts the caller's userId into UserIdx instead of KartOptions.Instance.CharID, while
        // still sending the local session key.
        RankReq packet = new RankReq();
        packet.SetUserIdx(userId);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        RankRequest request = new RankRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushGetShop()
    {
        // Sends a GetFirstChargeReq that carries only the identity fields.
        GetFirstChargeReq packet = new GetFirstChargeReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        GetFirstChargeRequest request = new GetFirstChargeRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void BuyItemRequest(int shopId)
    {
        // shopId is sent as the mall GoodsIdx through MallDoReq on CONN. Compare
        // BuyGameItemRequest, which sends a shop Position over HTTP.
        MallDoReq packet = new MallDoReq();
        packet.SetGoodsIdx(shopId);
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        MallDoRequest request = new MallDoRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushShopSaleItem()
    {
        // Opens the mall listing with a MallReq wrapped in MallOpenRequest.
        MallReq packet = new MallReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        MallOpenRequest request = new MallOpenRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// API 更换头像
    /// </summary>
    public static void RushChangeFace(int faceIdx)
    {
        // faceIdx is sent unchanged as FaceIdx, followed by the identity fields.
        FaceReq packet = new FaceReq();
        packet.SetFaceIdx(faceIdx);
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        FaceRequest request = new FaceRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushGetGarage()
    {
        // A garage query, sent as a KartPortReq with only the identity fields.
        KartPortReq packet = new KartPortReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        KartPortRequest request = new KartPortRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    /// <summary>
    /// API 更换卡片
    /// </summary>
    public static void RushChangeKartRequest(long uuItemIdx, long uuCharIdx)
    {
        // uuItemIdx becomes ItemKart and uuCharIdx becomes ItemChar, both long unique ids; the
        // arguments are kart first, character second.
        ChangeKartReq packet = new ChangeKartReq();
        packet.SetItemKart(uuItemIdx);
        packet.SetItemChar(uuCharIdx);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetUserIdx(KartOptions.Instance.CharID);
        ChangeKartRequest request = new ChangeKartRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushUpgradeSkillRequest(long id, short slot)
    {
        // The long item id and the short skill slot are copied into public fields and sent to the
        // game server type.
        UpgradeSkillPacket pkt = new UpgradeSkillPacket();
        pkt.item_idx = id;
        pkt.slot = slot;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushMoneyShopCheckRequest()
    {
        // Identifies the user by KartOptions.Instance.DefaultUserSN, passed to the packet
        // constructor, rather than by CharID.
        RushMoneyShopCheckPacket pkt = new RushMoneyShopCheckPacket(KartOptions.Instance.DefaultUserSN);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushAttendRequest()
    {
        // An empty RushAttendPacket; attendance carries no data from this side.
        RushAttendPacket pkt = new RushAttendPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushBuyItemLimitRequest(int productId)
    {
        // Only the product id is sent; no count or price is attached.
        GBuyItemLimitPacket pkt = new GBuyItemLimitPacket();
        pkt.productId = productId;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushPaySuccessBackToSever(long orderid)
    {
        // The only send to the NOTIFY server type here that uses UNRELIABLE mode;
        // RushLoginInnotifyRequest uses RELIABLE. The order id goes into the packet's constructor.
        OnPaySuccessPacketBack pkt = new OnPaySuccessPacketBack(orderid);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_NOTIFY, pkt, RushSendDataMode.UNRELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushRoomInRequest()
    {
        // Starts the RRoomIn loading screen before the request and calls
        // Logic_Manager.showNetLoading(true) after the send, so both indicators are on when the
        // method returns.
        RushUIManager.Instance.StartLoading("RRoomIn", 10);
        RoomInRequest packet = new RoomInRequest();
        packet.ItemType = new List<short>();
        packet.ItemID = new List<short>();

        // Match settings are copied from Pvp.LogicManage.getLogicManage at call time. isFriend is
        // true only when its gameType is PVP_FRIEND.
        packet.create = Pvp.LogicManage.getLogicManage.isCreate;
        packet.mode = Pvp.LogicManage.getLogicManage.selectType;
        packet.isRP = Pvp.LogicManage.getLogicManage.isRP;
        packet.isFriend = (Pvp.LogicManage.getLogicManage.gameType == PvpGameType.PVP_FRIEND);

        packet.ItemCount = 0;
        // Collects the four worn slots in the fixed order hand, head, kart, face, each cast to
        // short. A slot equal to 255 is left out and every other slot is appended. With hand 255
        // and head, kart, face set to 10, 20 and 30, ItemType becomes [1, 1, 1], ItemID becomes
        // [10, 20, 30] and ItemCount becomes 3.
        short[] itemIDList = new short[4];
        itemIDList[0] = (short)KartOptions.Instance.ItemHand;
        itemIDList[1] = (short)KartOptions.Instance.ItemHead;
        itemIDList[2] = (short)KartOptions.Instance.ItemKart;
        itemIDList[3] = (short)KartOptions.Instance.ItemFace;
        for (int i = 0; i < 4; i++)
        {
            if (itemIDList[i] != 255)
            {
                // Each included item gets type 1, so ItemType and ItemID stay index-aligned and
                // ItemCount always equals their length.
                short itemType = 1;
                packet.ItemType.Add(itemType);
                packet.ItemID.Add(itemIDList[i]);
                packet.ItemCount++;
            }
        }
        // Sends the request object directly, not through a Packet wrapper, on the CONN node.
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);

        Logic_Manager.Instance.showNetLoading(true);
    }

    public static void RushJoinRequest()
    {
        RoomJoinTeamRequest packet = new RoomJoinTeamRequest();
        // The room number and key come from Pvp.LogicManage.getLogicManage, not from userData's
        // waiting room. The number is then logged at error level after the send.
        packet.Packet = new RJoinRoomPacket(Pvp.LogicManage.getLogicManage.roomNo, Pvp.LogicManage.getLogicManage.roomKey);
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);

        Log.Logger.Error("发送RJoin：" + Pvp.LogicManage.getLogicManage.roomNo);
    }

    public static void RushQuickInRoomRequest(bool create_new_room)
    {
        // Records create_new_room in KartOptions.Instance.m_bNoMatching before anything is sent,
        // so the flag is set whatever happens to the packet.
        KartOptions.Instance.m_bNoMatching = create_new_room;
        GQucikInPacket pkt = new GQucikInPacket();
        pkt.create_new_room = create_new_room;
        // roomType is selectType plus one, cast back to byte: selectType 0 sends 1 and selectType
        // 2 sends 3. A selectType of 255 wraps to 0.
        pkt.roomType = (byte)((byte)Pvp.LogicManage.getLogicManage.selectType + 1);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushReLoginInGameRequest()
    {
        // An empty GReLoginPacket sent to the game server type; no identity fields are set here.
        GReLoginPacket pkt = new GReLoginPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushLoginInnotifyRequest()
    {
        // An empty NLoginPacket sent to the notify server type in RELIABLE mode.
        NLoginPacket pkt = new NLoginPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_NOTIFY, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushCreateRoomInRelayRequest()
    {
        // Does nothing unless the relay is connected. It uses the same hand, head, kart, face
        // order and the same 255 filter as RushRoomInRequest, but fills WearType, Id and ListCount
        // on an RRoomCreatePacket and sends it to the relay server type. Those lists are not
        // created here, so the packet must provide them non-null.
        if (RushServer.Inst.IsRelayConn())
        {
            RRoomCreatePacket pkt = new RRoomCreatePacket();
            short[] itemIDList = new short[4];
            itemIDList[0] = (short)KartOptions.Instance.ItemHand;
            itemIDList[1] = (short)KartOptions.Instance.ItemHead;
            itemIDList[2] = (short)KartOptions.Instance.ItemKart;
            itemIDList[3] = (short)KartOptions.Instance.ItemFace;
            for (int i = 0; i < 4; i++)
            {
                if (itemIDList[i] != 255)
                {
                    short itemType = 1;
                    pkt.WearType.Add(itemType);
                    pkt.Id.Add(itemIDList[i]);
                    pkt.ListCount++;
                }
            }
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_RELAY, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    public static void RushRoomOutRequest()
    {
        // Closes the RELAY node before it sends RoomOutRequest on CONN, so the relay link is
        // already closed by the time the room-out request goes out. The room number is read from
        // mWaitRoomData.
        Log.Logger.Info("CLOSEING RELAY SERVER");
        ServerNodeMgr.Instance.Close(ServerNode.RELAY);
        RoomOutRequest packet = new RoomOutRequest();
        packet.roomNumber = userData.Instance.mWaitRoomData.RoomNumber;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }

    public static void RushTrackChangeRequest()
    {
        TrackChangeRequest packet = new TrackChangeRequest();
        // The track index from the waiting room is cast to short; RushGameStartRequest reads the
        // same value.
        packet.Track = (short)userData.Instance.mWaitRoomData.TrackIndex;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }

    public static void RushRoomInforRequest()
    {
        RoomGameEndInRequest packet = new RoomGameEndInRequest();
        // Wraps the waiting room's number and ticket in a RoomInforPacket, which is sent through
        // RoomGameEndInRequest.
        packet.Packet = new RoomInforPacket(userData.Instance.mWaitRoomData.RoomNumber, userData.Instance.mWaitRoomData.RoomTicket);
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, packet);
    }

    public static void RushGameEndRequest()
    {
        // Results are reported only while the relay is connected. Otherwise a message box reading
        // Relay Error! is shown, and both of its callbacks force a PVP quit.
        if (RushServer.Inst.IsRelayConn())
        {
            GameEndPacket pkt = new GameEndPacket();
            pkt.RoomNumber = userData.Instance.mWaitRoomData.RoomNumber;
            // UserCount is the number of entries in mUserDataDict at this moment, cast to short.
            // Each user adds exactly one entry to UserID, Rank, Character, Kart and Record in
            // dictionary enumeration order, so index i in all five lists refers to the same user.
            pkt.UserCount = (short)userData.Instance.mUserDataDict.Count;
            pkt.UserID = new List<string>();
            pkt.Rank = new List<byte>();
            pkt.Character = new List<short>();
            pkt.Kart = new List<short>();
            pkt.Record = new List<int>();
            pkt.UserItemType = new List<short>();
            pkt.UserItemIndex = new List<short>();
            foreach (var item in userData.Instance.mUserDataDict)
            {
                int userId = item.Key;
                MultiUserData user = item.Value;
                pkt.UserID.Add(user.UserID);
                // When the course returns -1 for a slot, the stored MultiUserData.Rank is sent.
                // Otherwise the zero-based course rank is sent one-based, so course rank 0 becomes
                // 1.
                int rank = KartManager.Instance.goCourse_.GetRank(user.Slot);

                if (rank == -1)
                {
                    pkt.Rank.Add((byte)user.Rank);
                }
                else
                {
                    pkt.Rank.Add((byte)(rank + 1));
                }

                pkt.Character.Add((short)user.Character);
                pkt.Kart.Add((short)user.Kart);

                // Times at or below zero are sent as 0. Positive times are rounded by
                // Convert.ToInt32 to the nearest integer, with halves going to the even value, so
                // 12.5 becomes 12 and 13.5 becomes 14.
                float raceTime = KartManager.Instance.result_.GetRaceTime(user.Slot);

                if (raceTime <= 0)
                {
                    pkt.Record.Add(Convert.ToInt32(0));
                }
                else
                {
                    pkt.Record.Add(Convert.ToInt32(raceTime));
                }

                // Worn items are listed only in MULTI_SINGLE games and only for the entry keyed 0.
                // They are added in the order hand, kart, head, face, which differs from the order
                // used when entering a room. ItemCount is reset only inside this branch, so if no
                // entry is keyed 0 it keeps whatever the packet started with.
                if (KartManager.Instance.parameter_.gameType_ == GameType.MULTI_SINGLE && userId == 0)
                {
                    pkt.ItemCount = 0;
                    if (user.ItemHand != 255)
                    {
                        pkt.UserItemIndex.Add((short)user.ItemHand);
                        pkt.ItemCount++;
                    }
                    if (user.ItemKart != 255)
                    {
                        pkt.UserItemIndex.Add((short)user.ItemKart);
                        pkt.ItemCount++;
                    }
                    if (user.ItemHead != 255)
                    {
                        pkt.UserItemIndex.Add((short)user.ItemHead);
                        pkt.ItemCount++;
                    }
                    if (user.ItemFace != 255)
                    {
                        pkt.UserItemIndex.Add((short)user.ItemFace);
                        pkt.ItemCount++;
                    }
                }
            }

            // The relay check only decides whether the report is made; the report itself travels
            // on the CONN node inside a GameEndRequest.
            GameEndRequest request = new GameEndRequest();
            request.Packet = pkt;
            ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
        }
        else
        {
            Core.EventSystem.RaiseMessageBox("Relay Error!", POPUP_MSG_TYPE.OK, 10, delegate ()
            {
                Core.EventSystem.RaiseForcePvpQuit(true);
            }, delegate ()
            {
                Core.EventSystem.RaiseForcePvpQuit(true);
            });
        }
    }

    public static void RushQuickMatchGameRequest(byte bMatch)
    {
        // bMatch is stored as m_bMatched and sent to the relay server type in RELIABLE mode.
        QuickMatchGamePacket pkt = new QuickMatchGamePacket();
        pkt.m_bMatched = bMatch;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_RELAY, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    /// <summary>
    /// API 社交接口
    /// </summary>
    public static void RushSocialFriendlistRequest() { }
    /// <summary>
    /// API 社交接口
    /// </summary>
    public static void RushSocialSearchFriendRequest() { }

    public static void RushReadyChangeRequest(byte state)
    {
        // state is a byte passed straight into Ready, with no check of its value.
        RoomReadyChangeRequest rush = new RoomReadyChangeRequest();
        rush.Ready = state;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, rush);
    }

    public static void RushKartQARequest(int q1, int r1, int q2, int r2)
    {
        // Carries two question and result pairs: q1 and r1 form pair A, q2 and r2 form pair B.
        RushQAPacket pkt = new RushQAPacket();
        pkt.questIdxA = q1;
        pkt.resultA = r1;
        pkt.questIdxB = q2;
        pkt.resultB = r2;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushLucciItemBuyRequest(int productId)
    {
        // Only the product id is sent to the game server type.
        LucciItemBuyPacket pkt = new LucciItemBuyPacket();
        pkt.productID = productId;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushGameStartRequest()
    {
        // Starts the game on the track index stored in mWaitRoomData, cast to short, which is the
        // same source RushTrackChangeRequest uses.
        RoomGameStartRequest startMsg = new RoomGameStartRequest();
        startMsg.Track = (short)userData.Instance.mWaitRoomData.TrackIndex;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, startMsg);
    }

    public static void RushGetMail()
    {
        // A mail-list query with only the identity fields.
        GetMailListReq packet = new GetMailListReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        GetMailListReqProtocol request = new GetMailListReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushGetMailCount()
    {
        // Asks only for the count of new mail, separately from the list.
        GetNewMailCountReq packet = new GetNewMailCountReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        GetNewMailCountReqProtocol request = new GetNewMailCountReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushDeleteMail(int uid)
    {
        // uid is sent as MailIdx; the read and accept requests below identify mail the same way.
        DeleteMailReq packet = new DeleteMailReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetMailIdx(uid);
        DeleteMailReqProtocol request = new DeleteMailReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushReadMail(int uid)
    {
        // Same shape as RushDeleteMail, with the read packet types.
        ReadMailReq packet = new ReadMailReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetMailIdx(uid);
        ReadMailReqProtocol request = new ReadMailReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushAcceptMail(int uid, int mailtype)
    {
        // mailtype is cast to sbyte. Under the default unchecked context, values above 127 wrap to
        // negative numbers, so 200 becomes -56.
        AcceptAttachmentReq packet = new AcceptAttachmentReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetMailIdx(uid);
        packet.SetMailType((sbyte)mailtype);
        AcceptAttachmentReqProtocol request = new AcceptAttachmentReqProtocol();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushEnhanceRequest(long uuItemIdx)
    {
        // Sends the long unique item id as UserItemIdx in an UpgradeStarReq.
        UpgradeStarReq packet = new UpgradeStarReq();
        packet.SetUserItemIdx(uuItemIdx);
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        UpgradeStarRequest request = new UpgradeStarRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushEnchangeRequest(long uuItemIdx, KartSystemType type)
    {
        // The system type enum is cast to byte for UpgradeType and sent together with the long
        // unique item id.
        UpgradePACReq packet = new UpgradePACReq();
        packet.SetUserItemIdx(uuItemIdx);
        packet.SetUpgradeType((byte)type);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetUserIdx(KartOptions.Instance.CharID);
        UpgradePACRequest request = new UpgradePACRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushDeleteOilRequest()
    {
        // An empty DeleteOilPacket sent to the game server type.
        DeleteOilPacket pkt = new DeleteOilPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, pkt, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushActivityInfoRequest(int userId, string sessionkey)
    {
        // Takes the user id and session key as arguments instead of reading KartOptions, so the
        // caller decides which identity is sent.
        SportReq packet = new SportReq();
        packet.SetUserIdx(userId);
        packet.SetSessionKey(sessionkey);
        SportRequest request = new SportRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }

    public static void RushActivityToGetAward(int userId, string sessionkey, string sportID)
    {
        // Uses the same explicit identity as RushActivityInfoRequest, but the award claim goes
        // over HTTP as a bare SportDoReq instead of on CONN.
        SportDoReq packet = new SportDoReq();
        packet.SetUserIdx(userId);
        packet.SetSessionKey(sessionkey);
        packet.SetSportIdx(sportID);
        RushHttpController.Instance.SendPackage(packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public static void RushLoginGameRequest()
    {
        // Adds KartOptions.Instance.DeviceToken to the identity fields in a GetInfoReq wrapped in
        // GetInfoRequest.
        GetInfoReq packet = new GetInfoReq();
        packet.SetUserIdx(KartOptions.Instance.CharID);
        packet.SetSessionKey(KartOptions.Instance.sessionKey);
        packet.SetDeviceToken(KartOptions.Instance.DeviceToken);
        GetInfoRequest request = new GetInfoRequest();
        request.Packet = packet;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, request);
    }
}
