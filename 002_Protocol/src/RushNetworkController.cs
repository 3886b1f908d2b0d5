using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Protocol;
using UnityEngine;

public class RushNetworkController : MonoBehaviourEx, RushNetStage
{
    private RushNetworkController()
    {
    }

    public void ShowLog(RushPacket packet)
    {
        StartCoroutine(SHOWLOG(packet));
    }

    IEnumerator SHOWLOG(RushPacket packet)
    {
        if (packet.ToString() != string.Empty)
            Log.Logger.Error("{0}", "SendPacket" + packet);

        yield return 1;
    }

    private void Awake()
    {
        RushNetworkManager.Inst.Stage = this;
        RushNetworkManager.Inst.RushServer = RushServer.Inst;
        RushNetworkManager.Inst.RushServer.Id = KartOptions.Instance.DefaultUserSN;

        Core.EventSystem.SingleGameEndEvent += OnSingleGameEnd;
        Core.EventSystem.OnRelayClose += OnRelayClose;
    }

    public bool ProcessPacket(RushPacket packet)
    {
        return true;
    }

    public bool ProcessPacketFailed(int requesttype)
    {
        #region 请求

        if (requesttype == 6026)
            return KartPacketResponse.RushConfigResponse(null);

        if (requesttype == 6002)
            return KartPacketResponse.RushPveStart(null);

        if (requesttype == 6048)
            return KartPacketResponse.RushPveEnd(null);

        if (requesttype == 6056)
            return KartPacketResponse.RushComposeResponse(null);

        if (requesttype == 6058)
            return KartPacketResponse.RushEnhanceResponse(null);

        if (requesttype == 6060)
            return KartPacketResponse.RushExchangeResponse(null);

        if (requesttype == 2096)
            return KartPacketResponse.RushExchangeResponse(null);

        if (requesttype == 6052)
            return KartPacketResponse.RushBuyItemCount(null);

        if (requesttype == 6054)
            return KartPacketResponse.RushUseGameItem(null);

        if (requesttype == 7040)
            return KartPacketResponse.RushPvpResult(null);

        if (requesttype == 6008)
            return KartPacketResponse.RushGetMail(null);

        if (requesttype == 7048)
            return KartPacketResponse.RushGetMailCount(null);

        if (requesttype == 7044)
            return KartPacketResponse.RushAcceptAttach(null);

        if (requesttype == 7046)
            return KartPacketResponse.RushReadMail(null);

        if (requesttype == 2058)
            return KartPacketResponse.RushGetLotto(null);

        if (requesttype == 7062)
            return KartPacketResponse.RushErnieLotto(null);

        if (requesttype == 7064)
            return KartPacketResponse.RushBuyItem(null);

        if (requesttype == 7050)
            return KartPacketResponse.RushDeleteMail(null);

        if (requesttype == 6018)
            return KartPacketResponse.RushGetFriend(null);

        if (requesttype == 7058)
            return KartPacketResponse.RushGetRank(null);

        if (requesttype == 2066)
            return KartPacketResponse.RushSearchFriend(null);

        if (requesttype == 2102)
            return KartPacketResponse.RushSendPower(null);

        if (requesttype == 2076)
            return KartPacketResponse.RushDeleteFriend(null);

        if (requesttype == 6024)
            return KartPacketResponse.RushAcceptFriend(null);

        if (requesttype == 7042)
            return KartPacketResponse.RushRefuseFriend(null);

        if (requesttype == 2068)
            return KartPacketResponse.RushApplyFriend(null);

        if (requesttype == 7056)
            return KartPacketResponse.RushGetNewFriendCount(null);

        if (requesttype == 6000)
            return KartPacketResponse.RushGetRank(null);

        if (requesttype == 7070)
            return KartPacketResponse.RushSaleItemRep(null);

        if (requesttype == 7072)
            return KartPacketResponse.RushUseItemRep(null);

        if (requesttype == 7074)
            return KartPacketResponse.RushItemRep(null);

        if (requesttype == 7080)
            return KartPacketResponse.RushHeadRep(null);

        if (requesttype == 7082)
            return KartPacketResponse.RushUpdateNameRep(null);

        if (requesttype == 7084)
            return KartPacketResponse.RushCarportRep(null);

        if (requesttype == 6016)
            return KartPacketResponse.RushRankerInfoResponse(null);

        // 请求服务器排行榜信息
        if (requesttype == 7088)
            return KartPacketResponse.RushPersonDetailRank(null);

        // 请求领取每日奖励
        if (requesttype == 7086)
            return KartPacketResponse.RushUpdateGetDayAwardRep(null);

        // 请求服务器活动信息
        if (requesttype == 7090)
            return KartPacketResponse.RushActivityInfo(null);

        // 请求服务器活动奖励信息
        if (requesttype == 7092)
            return KartPacketResponse.RushActivityAwardInfo(null);

        // 苹果回执商品列表
        if (requesttype == 7098)
            return KartPacketResponse.RushGetAppleReceiptProductRep(null);

        // 匿名用户绑定请求
        if (requesttype == 7100)
            return KartPacketResponse.RushAnonymousBindRep(null);

        // 领取首冲礼包信息 返回
        if (requesttype == 7104)
            return KartPacketResponse.RushGetFirstChargeReqRep(null);

        // 优惠卷回执
        if (requesttype == 7106)
            return KartPacketResponse.RushCouponUsingRep(null);

        // 请求商城信息
        if (requesttype == 7110)
            return KartPacketResponse.RushGetMallReqRep(null);

        //  请求陌生人信息
        if (requesttype == 7118)
            return KartPacketResponse.RunshGetFriendInfo(null);

        //  挑战赛结束
        if (requesttype == 7120)
            return KartPacketResponse.RushChallengeEndRep(null);

        //  冒险模式排行榜
        if (requesttype == 7122)
            return KartPacketResponse.RushPveRankingReq(null);

        #endregion // 请求

        return true;
    }

    private void OnDestroy()
    {
        Core.EventSystem.SingleGameEndEvent -= OnSingleGameEnd;
        Core.EventSystem.OnRelayClose -= OnRelayClose;
    }

    private void OnRelayClose()
    {
        if (userData.Instance.mWaitRoomData.bInGame)
            Logic_Manager.Instance.RushServerGameNotAvailabe();
    }


    private void OnSingleGameEnd()
    {
        RushSigngleEndRequest();
    }

    private void ProcessChangeSceneMessage(MonoBehaviourMessage msg)
    {
        CancelInvoke();
        MonoBehaviourMessage1Param<StageType> scene = (MonoBehaviourMessage1Param<StageType>)msg;
    }

    private void ProcessChatMessage(MonoBehaviourMessage msg)
    {
        var param = (MonoBehaviourMessage3Param<int, string, int>)msg;
        if (param != null)
        {
            if (KartManager.Instance.bIsHackUser)
                RushServer.Inst.AllClose();
            else
            {
                //聊天
                if (param.rparam_ == 71)
                    RushChatMessageRequest(param.lparam_, param.mparam_);
            }
        }
    }

    private void ProcessClientMessage(MonoBehaviourMessage msg)
    {
        var param = (MonoBehaviourMessage2Param<int, int>)msg;
        if (param != null)
        {
            if (KartManager.Instance.bIsHackUser)
                RushServer.Inst.AllClose();
            else
            {
                switch (param.rparam_)
                {
                    case 14: RushRoomCreateRequest(); break;
                    case 15: KartPacketRequest.RushCheckInRoomRequest(param.lparam_); break;
                    case 22: RushGameModeChangeRequest(); break;
                    case 27: RushGetRecordRequest(); break;
                    case 28: RushRecordUpdateRequest(); break;
                    case 32: RushTrackRankingRequest(param.lparam_); break;
                    case 34: RushPurchaseItemRequest(); break;
                    case 41: RushSingleCompensationRequest(); break;
                    case 43: RushMissionDataSaveRequest2(); break;
					case 44: RushUseItemRequest(param.lparam_); break;
                    case 47: RushHostWarningRequest(); break;
                    case 48: RushVsCampRequest(); break;
					case 50: RushPresentRequest(); break;
                    case 51: RushGarageItemRequest(); break;
                    case 52: RushGameAIEndRequest(); break;
                    case 53: RushSigngleStartRequest(); break;
                    case 54: RushSigngleEndRequest(); break;
                    case 57: RushFriendAddRequest(); break;
                    case 58: RushFriendDeleteRequest(); break;
                    case 59: RushFriendListRequest(); break;
                    case 60: RiderNameSaveRequest(); break;
                    case 61: RushTreasureRequest(); break;
                    case 64: RushFindFriendRequest(); break;
                    case 65: RushRecomFriendRequest(); break;
                    case 66: RushAddFriendRequest(param.lparam_); break;
                    case 67: RushAddFriendLimitRequest(); break;
                    case 68: RushDeleteFriendRequest(param.lparam_); break;
                    case 69: RushChallengeRankingRequest((byte)param.lparam_); break;
                    case 70: RushTencentItemBuyRequest(); break;
                    case 71: RushVerifyChallengeRequest(); break;
                    case 72: RushChallengResultRequest(); break;
                    case 73: RushChallengeRecommendFriendRequest(); break;
                    case 74: RushChallengeListRequest(); break;
                    case 75: RushChallengeListDetailRequest(); break;
                    case 76: RushGiftFriendPowerRequest(param.lparam_); break;
                    case 77: RushReceivePowerRequest(param.lparam_); break;
                    case 78: RushAcceptChallengeRequest(); break;
                    case 79: RushBuyPowerRequest(); break;
                    case 80: RushAcceptChallengeResultRequest(); break;
					case 81:RushAwardListRequest();break;
					case 82:RushSpeedChampionRankRequest();break;
					case 83:RushSpeedChampionGameResultRequest();break;
					case 84:RushSpeedChampionFriendRankRequest();break;
					case 85:RushBuyStartItemRequest();break;
					case 87: RushOilMoneyRequest(); break;
                    case 88: RushDeleteOilRequest(); break;
                    case 89: RushLoopGetOilRequest(); break;
                }
            }
        }
    }

    public bool ProcessPacket(RushPacket packet, String senderID)
    {
        #region 响应

        if (packet.GetType() == typeof(Protocol.LoginReq))
            return KartPacketResponse.RushLoginInLoginResponse(packet);
        if (packet.GetType() == typeof(Protocol.GetInfoReq))
            return KartPacketResponse.RushLoginInGameResponse(packet);
        if (packet.GetType() == typeof(Protocol.ConfigReq))
            return KartPacketResponse.RushConfigResponse(packet);
        if (packet.GetType() == typeof(Protocol.PveBeginReq))
            return KartPacketResponse.RushPveStart(packet);
        if (packet.GetType() == typeof(Protocol.GetPartnerListReq))
            return KartPacketResponse.RushPveGetPartners(packet);
        if (packet.GetType() == typeof(Protocol.PveEndReq))
            return KartPacketResponse.RushPveEnd(packet);
        if (packet.GetType() == typeof(Protocol.ExchangeKartReq))
            return KartPacketResponse.RushComposeResponse(packet);
        if (packet.GetType() == typeof(Protocol.UpgradeStarReq))
            return KartPacketResponse.RushEnhanceResponse(packet);
        if (packet.GetType() == typeof(Protocol.UpgradePACReq))
            return KartPacketResponse.RushExchangeResponse(packet);
        if (packet.GetType() == typeof(Protocol.ChangeKartReq))
            return KartPacketResponse.RushChangeKartResponse(packet);
        if (packet.GetType() == typeof(Protocol.GetMailListReq))
            return KartPacketResponse.RushGetMail(packet);
        if (packet.GetType() == typeof(Protocol.CupRankingReq))
            return KartPacketResponse.RushGetRank(packet);
        if (packet.GetType() == typeof(Protocol.AcceptAttachmentReq))
            return KartPacketResponse.RushAcceptAttach(packet);
        if (packet.GetType() == typeof(Protocol.MallDoReq))
            return KartPacketResponse.RushBuyItem(packet);
        if (packet.GetType() == typeof(Protocol.ReadMailReq))
            return KartPacketResponse.RushReadMail(packet);
        if (packet.GetType() == typeof(Protocol.DeleteMailReq))
            return KartPacketResponse.RushDeleteMail(packet);
        if (packet.GetType() == typeof(Protocol.LottoDoReq))
            return KartPacketResponse.RushErnieLotto(packet);
        if (packet.GetType() == typeof(Protocol.GetFriendListReq))
            return KartPacketResponse.RushGetFriend(packet);
        if (packet.GetType() == typeof(Protocol.SearchUserReq))
            return KartPacketResponse.RushSearchFriend(packet);
        if (packet.GetType() == typeof(Protocol.SendPowerReq))
            return KartPacketResponse.RushSendPower(packet);
        if (packet.GetType() == typeof(Protocol.FriendDeleteReq))
            return KartPacketResponse.RushDeleteFriend(packet);
        if (packet.GetType() == typeof(Protocol.FriendAgreeReq))
            return KartPacketResponse.RushAcceptFriend(packet);
        if (packet.GetType() == typeof(Protocol.FriendRefuseReq))
            return KartPacketResponse.RushRefuseFriend(packet);
        if (packet.GetType() == typeof(Protocol.FriendAskReq))
            return KartPacketResponse.RushApplyFriend(packet);
        if (packet.GetType() == typeof(Protocol.KartPortReq))
            return KartPacketResponse.RushCarportRep(packet);
        if (packet.GetType() == typeof(Protocol.MissionReq))
            return KartPacketResponse.MissionListResp(packet);
        if (packet.GetType() == typeof(Protocol.MissionDoReq))
            return KartPacketResponse.MissionDoResp(packet);
        if (packet.GetType() == typeof(Protocol.FaceReq))
            return KartPacketResponse.RushHeadRep(packet);
        if (packet.GetType() == typeof(Protocol.UpdateNameReq))
            return KartPacketResponse.RushUpdateNameRep(packet);
        if (packet.GetType() == typeof(Protocol.AchievementReq))
            return KartPacketResponse.AchievementListResp(packet);
        if (packet.GetType() == typeof(Protocol.AchievementDoReq))
            return KartPacketResponse.AchievementDoResp(packet);
        if (packet.GetType() == typeof(Protocol.RelayServerReq))
            return KartPacketResponse.RelayServerResp(packet as Protocol.RelayServerReq);
        if (packet.GetType() == typeof(NLoginPacket))
            return KartPacketResponse.RushLoginInNotifyResponse(packet);
        if (packet.GetType() == typeof(NInviteResponsePacket))
            return KartPacketResponse.RushInviteResponse(packet);
        if (packet.GetType() == typeof(NInviteListResponsePacket))
            return KartPacketResponse.RushInviteListResponse(packet);
        if (packet.GetType() == typeof(NApplyPacket))
            return KartPacketResponse.RushApplyInNotifyResponse(packet);
        if (packet.GetType() == typeof(NMineApplyPacket))
            return KartPacketResponse.RushApplyInNotifyResponseMine(packet);
        if (packet.GetType() == typeof(Protocol.MarkReq))
            return KartPacketResponse.RushUpdateGetDayAwardRep(packet);
        if (packet.GetType() == typeof(Protocol.RankReq))
            return KartPacketResponse.RushPersonDetailRank(packet);
        if (packet.GetType() == typeof(Protocol.SportDoReq))
            return KartPacketResponse.RushActivityAwardInfo(packet);
        if (packet.GetType() == typeof(Protocol.PveAwardReq))
            return KartPacketResponse.RushGetProgressAwardRep(packet);
        if (packet.GetType() == typeof(Protocol.PveStarAwardReq))
            return KartPacketResponse.RushGetStarAwardRep(packet);
        if (packet.GetType() == typeof(Protocol.GetAppleReceiptProductReq))
            return KartPacketResponse.RushGetAppleReceiptProductRep(packet);
        if (packet.GetType() == typeof(Protocol.GetFirstChargeReq))
            return KartPacketResponse.RushGetFirstChargeReqRep(packet);
        if (packet.GetType() == typeof(Protocol.MallReq))
            return KartPacketResponse.RushGetMallReqRep(packet);
        if (packet.GetType() == typeof(Protocol.GetFriendInfoReq))
            return KartPacketResponse.RunshGetFriendInfo(packet);
        if (packet.GetType() == typeof(Protocol.ChallengeEndReq))
            return KartPacketResponse.RushChallengeEndRep(packet);
        if (packet.GetType() == typeof(Protocol.PveRankingReq))
            return KartPacketResponse.RushPveRankingReq(packet);
        if(packet.GetType() == typeof(Protocol.TestChargeReq))
            return KartPacketResponse.TestChargeResp(packet);
        if(packet.GetType() == typeof(Protocol.ChallengeReq))
            return KartPacketResponse.FriendChallengeResp(packet);

        if (packet.GetType() == typeof(RLoginPacket))
            return KartPacketResponse.RushLoginInRelayResponse(packet);
        if (packet.GetType() == typeof(PresentPacket))
            return RushPresentResponse(packet);
        if (packet.GetType() == typeof(RoomCreatePacket))
            return RushRoomCreateResponse(packet);

        if (packet.GetType() == typeof(RoomInPacket))
            return KartPacketResponse.RushRoomInResponse(packet);

        if (packet.GetType() == typeof(RJoinRoomPacket))
            return KartPacketResponse.RushRoomJoinResponse(packet);

        if (packet.GetType() == typeof(ChallengeResultPacket))
            return RushChallengResultResponse(packet);

        if (packet.GetType() == typeof(VerifyChallengePacket))
            return RushVerifyChallengeResponse(packet);
        if (packet.GetType() == typeof(RoomInResponse2Packet))
            return KartPacketResponse.RushRoomInResponse2(packet);

        if (packet.GetType() == typeof(RoomInRPKarts))
            return KartPacketResponse.RoomInRPKartsResponse(packet);

        if (packet.GetType() == typeof(RoomOutPacket))
            return KartPacketResponse.RushRoomOutResponse(packet);

        if (packet.GetType() == typeof(RoomOutResponse2Packet))
            return KartPacketResponse.RushRoomOutResponse2(packet);

        if (packet.GetType() == typeof(TrackChangePacket))
            return KartPacketResponse.RushTrackChangeResponse(packet);

        if (packet.GetType() == typeof(GameModeChangePacket))
            return RushGameModeChangeResponse(packet);

        if (packet.GetType() == typeof(ReadyChangePacket))
            return KartPacketResponse.RushReadyChangeResponse(packet);

        if (packet.GetType() == typeof(GameStartPacket))
            return KartPacketResponse.RushGameStartResponse(packet);

        if (packet.GetType() == typeof(GameEndPacket))
            return KartPacketResponse.RushGameEndResponse(packet);

        if (packet.GetType() == typeof(GetRecordPacket))
            return RushGetRecordResponse(packet);

        if (packet.GetType() == typeof(RecordUpdatePacket))
            return RushRecordUpdateResponse(packet);

        if (packet.GetType() == typeof(PurchaseItemPacket))
            return RushPurchaseItemResponse(packet);

        if (packet.GetType() == typeof(SingleCompensationPacket))
            return RushSingleCompensationResponse(packet);

        if (packet.GetType() == typeof(MissionDataSave2Packet))
            return RushMissionDataSaveResponse2(packet);

        if (packet.GetType() == typeof(UseItemPacket))
            return RushUseItemResponse(packet);

        if (packet.GetType() == typeof(LucciItemBuyPacket))
            return KartPacketResponse.RushLucciItemBuyResponse(packet);

        if (packet.GetType() == typeof(ItemStrengthPacket))
            return KartPacketResponse.RushStrengthItemResponse(packet);

        if (packet.GetType() == typeof(LucciStartItemBuyPacket))
            return RushBuyStartItemResponse(packet);
        if (packet.GetType() == typeof(UserDisconnectPacket))
            return RushUserDisconnectResponse(packet);
        if (packet.GetType() == typeof(TrackRankingPacket))
            return RushTrackRankingResponse(packet);
        if (packet.GetType() == typeof(RushHostWarningPacket))
            return RushHostWarningResponse(packet);
        if (packet.GetType() == typeof(RushVsCampPacket))
            return RushVsCampResponse(packet);
		if (packet.GetType() == typeof(RushAttendPacket))
			return RushAttendResponse(packet);
        if (packet.GetType() == typeof(GarageItemPacket))
            return RushGarageItemResponse(packet);
        if (packet.GetType() == typeof(RRoomCreatePacket))
            return KartPacketResponse.RushCreateRoomInRelayResponse(packet);
        if (packet.GetType() == typeof(GCheckInPacket))
            return KartPacketResponse.RushCheckInRoomResponse(packet);
        if (packet.GetType() == typeof(RushMoneyShopCheckPacket))
            return KartPacketResponse.RushMoneyShopCheckResponse(packet);
        if (packet.GetType() == typeof(RushQAPacket))
            return KartPacketResponse.RushQAResponse(packet);
        if (packet.GetType() == typeof(RushQAGetPacket))
            return KartPacketResponse.RushQAGetResponse(packet);
        if (packet.GetType() == typeof(AIGameEndPacket))
            return RushGameAIEndResponse(packet);
        if (packet.GetType() == typeof(GSingleStartPacket))
            return RushSigngleStartResponse(packet);
        if (packet.GetType() == typeof(RushRHeartBeatPacket))
            return RushRHeartBeatResponse(packet);
        if (packet.GetType() == typeof(RushNHeartBeatPacket))
            return RushNHeartBeatResponse(packet);
        if (packet.GetType() == typeof(GReLoginPacket))
            return RushReLoginInGameResponse(packet);
        if (packet.GetType() == typeof(RiderNameSavePacket))
            return RiderNameResponse(packet);
        if (packet.GetType() == typeof(TreasureSavePacket))
            return RushTreasureResponse(packet);
        if (packet.GetType() == typeof(NoticeSavePacket))
            return RushNoticeResponse(packet);
        if (packet.GetType() == typeof(FindFriendPacket))
            return RushFindFriendResponse(packet);
        if (packet.GetType() == typeof(MailListPacket))
            return RushMailListReponse(packet);
        if (packet.GetType() == typeof(GFriendAddPacket))
            return RushFriendAddResponse(packet);
        if (packet.GetType() == typeof(GFriendDeletePacket))
            return RushFriendDeleteResponse(packet);
        if (packet.GetType() == typeof(GFriendListPacket))
            return RushFriendListResponse(packet);
        if (packet.GetType() == typeof(CallarixItemBuyPacket))
            return RushTencentItemBuyResponse(packet);
        if (packet.GetType() == typeof(ChargePacket))
            return RushChargeResponse(packet);
        if (packet.GetType() == typeof(AddFriendPacket))
            return RushAddFriendResponse(packet);
        if (packet.GetType() == typeof(DeleteFriendPacket))
            return RushDeleteFriendResponse(packet);
        if (packet.GetType() == typeof(AddFriendLimitPacket))
            return RushAddFriendLimitResponse(packet);
        if (packet.GetType() == typeof(ReComFriendPacket))
            return RushRecomFriendResponse(packet);
        if (packet.GetType() == typeof(RushChallengeRanking))
            return RushChallengeRankingResponse(packet);
        if (packet.GetType() == typeof(RushChangeKartCharacter))
            return KartPacketResponse.RushChangeKartCharacterResponse(packet);
        if (packet.GetType() == typeof(ChatMessagePacket))
            return RushChatMessageResponse(packet);
        if (packet.GetType() == typeof(ReceiveMessagePacket))
            return RushReceiveMessageResponse(packet);
        if (packet.GetType() == typeof(ChallengeRecommendFriendPacket))
            return RushChallengeRecommendFriendResponse(packet);
        if (packet.GetType() == typeof(ChallengeListPacket))
            return RushChallengeListResponse(packet);
        if (packet.GetType() == typeof(ChallengeListDetailPacket))
            return RushChallengeListDetailResponse(packet);
        if (packet.GetType() == typeof(GiftFriendPowerPacket))
            return RushGiftFriendPowerRespons(packet);
        if (packet.GetType() == typeof(ReceivePowerPacket))
            return RushReceivePowerResponse(packet);
        if (packet.GetType() == typeof(AcceptChallengePacket))
            return RushAcceptChallengeResponse(packet);
        if (packet.GetType() == typeof(BuyPowerPacket))
            return RushBuyPowerResponse(packet);
        if (packet.GetType() == typeof(AcceptChallengeResultPacket))
            return RushAcceptChallengeResultResponse(packet);
        if (packet.GetType() == typeof(AddFriendInfoPacket))
            return RushAddFriendInfoResponse(packet);
        if (packet.GetType() == typeof(GetMessagesPacket))
            return RushGetMessagesResponse(packet);
        if (packet.GetType() == typeof(GetStrangerInfoPacket))
            return RushGetStrangerInfoReponse(packet);
        if (packet.GetType() == typeof(OilMoneyPacket))
            return RushOilMoneyResponse(packet);
        if (packet.GetType() == typeof(DeleteOilPacket))
            return RushDeleteOilResponse(packet);
        if (packet.GetType() == typeof(LoopGetOilPacket))
            return RushLoopGetOilResponse(packet);
        if (packet.GetType() == typeof(GQucikInPacket))
            return KartPacketResponse.RushQuickInRoomResponse(packet);
        if(packet.GetType() == typeof(AwardPacket))
            return RushAwardListResponse(packet);
        if(packet.GetType() == typeof(SpeedChampionRankingPacket))
            return RushSpeedChampionRankResponse(packet);
        if(packet.GetType() == typeof(SpeedChampionGameResultPacket))
            return RushSpeedChampionGameResultResponse(packet);
        if(packet.GetType() == typeof(SpeedChampionFriendRnakingPacket))
            return RushSpeedChampionFriendRankResponse(packet);
        if (packet.GetType() == typeof(RankerInfoPacket))
            return KartPacketResponse.RushRankerInfoResponse(packet);
        if (packet.GetType() == typeof (RoomInforPacket))
            return KartPacketResponse.RushRoomInforResponse(packet);
        if(packet.GetType() == typeof(QuickMatchGamePacket))
            return KartPacketResponse.RushQuickMatchGameResponse(packet);
        if(packet.GetType() == typeof(InviteMatchFriendPacket))
            return KartPacketResponse.RushInviteMathcFriendResponse(packet);
        if(packet.GetType() == typeof(GRejectCheckInNotifyPacket))
            return KartPacketResponse.RushInviteFriendRejectResponse(packet);
        if(packet.GetType() == typeof(ReceiveMatchInvitePacket))
            return KartPacketResponse.RushReceiveInviteMatchResponse(packet);
        if(packet.GetType() == typeof(GBuyItemLimitPacket))
            return KartPacketResponse.RushBuyItemLimitResponse(packet);
        if(packet.GetType() == typeof(GRankUpItemPacket))
            return KartPacketResponse.RushRankUpItemResponse(packet);
        if(packet.GetType() == typeof(PVEMatchItemPacket))
            return KartPacketResponse.RushPVEMatchItemResponse(packet);
        if(packet.GetType() == typeof(PVERandomItemPacket))
            return KartPacketResponse.RushPVERandomItemResponse(packet);
        if(packet.GetType() == typeof(AddItemAttrPointPacket))
            return KartPacketResponse.RushAddItemAttrPointResponse(packet);
        if(packet.GetType() == typeof(UpgradeSkillPacket))
            return KartPacketResponse.RushUpgradeSkillResponse(packet);
        if(packet.GetType() == typeof(TopMsgPacket))
            return KartPacketResponse.RushRefreshTopMsgResponse(packet);
        if (packet.GetType() == typeof(Protocol.BuyItemCountReq))
            return KartPacketResponse.RushBuyItemCount(packet);
        if (packet.GetType() == typeof(Protocol.BuyGameItemReq))
            return KartPacketResponse.RushBuyGameItem(packet);
        if (packet.GetType() == typeof(Protocol.UseGameItemReq))
            return KartPacketResponse.RushUseGameItem(packet);
        if (packet.GetType() == typeof(Protocol.PvpResultReq))
            return KartPacketResponse.RushPvpResult(packet);
        if (packet.GetType() == typeof(Protocol.BuyOilMoneyReq))
            return KartPacketResponse.RushBuyOilMoneyRep(packet);
        if (packet.GetType() == typeof(Protocol.SaleItemReq))
            return KartPacketResponse.RushSaleItemRep(packet);
        if (packet.GetType() == typeof(Protocol.UseItemReq))
            return KartPacketResponse.RushUseItemRep(packet);
        if (packet.GetType() == typeof(Protocol.ItemReq))
            return KartPacketResponse.RushItemRep(packet);
        if (packet.GetType() == typeof(Protocol.AnonymousBindReq))
            return KartPacketResponse.RushAnonymousBindRep(packet);
        if (packet.GetType() == typeof(Protocol.PveUnlockReq))
            return KartPacketResponse.RushPveUnlockRep(packet);
        if (packet.GetType() == typeof(Protocol.CouponUsingReq))
            return KartPacketResponse.RushCouponUsingRep(packet);
        if (packet.GetType() == typeof(Protocol.OilReq))
            return KartPacketResponse.OilUpdateResp(packet);
        #endregion // 响应

        return false;
    }

    public override void ReceiveMessage(int senderId, MonoBehaviourMessage msg)
    {
        if (RushNetworkManager.Inst == null || RushNetworkManager.Inst.RushServer == null)
            return;

        base.ReceiveMessage(senderId, msg);

        switch (msg.type_)
        {
            case MonoBehaviourMessageType.CHANGE_SCENE: ProcessChangeSceneMessage(msg); break;
            case MonoBehaviourMessageType.RUSHCLIENT_MESSAGE: ProcessClientMessage(msg); break;
        }
    }

    private bool RiderNameResponse(RushPacket packet)
    {
        return true;
    }

    private void RiderNameSaveRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            RiderNameSavePacket req = new RiderNameSavePacket(0, KartOptions.Instance.SendUserName);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private void RushAcceptChallengeRequest()
    {
        try
        {
            if (RushServer.Inst.State == RushServerState.GAME_WAIT)
            {
                RushUIManager.Instance.StartLoading("RoomCreate");
                RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getAcceptChallengePacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
            }
        }
        catch (Exception e)
        {

        }
    }

    private bool RushAcceptChallengeResponse(RushPacket p)
    {
        RushUIManager.Instance.StopLoading("RoomCreate");
        return true;
    }

    private void RushAcceptChallengeResultRequest()
    {
        RushUIManager.Instance.StartLoading("RoomCreate");
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getAcceptChallengeResultPacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushAcceptChallengeResultResponse(RushPacket packet)
    {
        RushUIManager.Instance.StopLoading("RoomCreate");
        MonoBehaviourMessage2Param<int, int> msg2 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
        msg2.Initialize(0, 80);
        MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg2);
        return true;
    }

    public static void RushAddFriendInfoRequest(long photoid)
    {
        AddFriendInfoPacket p = new AddFriendInfoPacket(photoid);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, p, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushAddFriendInfoResponse(RushPacket packet)
    {
        AddFriendInfoPacket p = (AddFriendInfoPacket)packet;
        int mineId = 0;
        for (int i = 0; i < KartOptions.Instance.needgetphotoid.Count; i++)
        {
            if (p.photoid == KartOptions.Instance.needgetphotoid[i])
            {
                KartOptions.Instance.needgetphotoid.RemoveAt(i);
                break;
            }
        }
        KartPacketRequest.GetHeadPhoto();
        if (p.photoid == KartOptions.Instance.photoid)
        {
            KartOptions.Instance.myPhotoString = p.FaceImg;
            KartOptions.Instance.AddPhoto(p.photoid, p.FaceImg, true);
            return true;
        }
        for (int i = 0; i < KartOptions.Instance.FriendsInfo.Count; i++)
        {
            if (KartOptions.Instance.FriendsInfo[i].photeoid == p.photoid)
            {
                KartOptions.Instance.AddPhoto(p.photoid, p.FaceImg, true);
                mineId = KartOptions.Instance.FriendsInfo[i].UserID;
                break;
            }
        }

        return true;
    }

    private void RushAddFriendLimitRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            AddFriendLimitPacket req = new AddFriendLimitPacket();
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushAddFriendLimitResponse(RushPacket packet)
    {
        return true;
    }

    private void RushAddFriendRequest(int userId)
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            AddFriendPacket req = new AddFriendPacket(userId);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushAddFriendResponse(RushPacket packet)
    {
        AddFriendPacket res = (AddFriendPacket)packet;
        if (res.isSuccess == 0)
        {
            GLoginPacket.SFriendsInfo info = new GLoginPacket.SFriendsInfo();

            info.UserID = res.userId;
            info.UserName = res.userName;
            info.photeoid = res.photoid;
            info.character = res.character;
            info.kart = res.kart;
            info.itemFace = res.itemFace;
            info.itemHand = res.itemHand;
            info.itemHead = res.itemHead;
            info.itemKart = res.itemKart;
            info.point = res.point;
            info.rp = res.rp;


            KartOptions.Instance.AddPhoto(res.photoid, res.photoImg, true);
            int setIndex = 0;
            bool bHaveIndex = false;
            for (int i = 0; i < KartOptions.Instance.FriendsInfo.Count; i++)
            {
                setIndex = i;
                GLoginPacket.SFriendsInfo s1 = KartOptions.Instance.FriendsInfo[i];
                if (info.point >= s1.point)
                {
                    bHaveIndex = true;
                    break;
                }
            }

            if (!bHaveIndex)
                setIndex = KartOptions.Instance.FriendsInfo.Count;

            KartOptions.Instance.FriendsInfo.Insert(setIndex, info);

            for (int i = 0; i < KartOptions.Instance.FindFriendInfos.Count; i++)
            {
                FindFriendPacket.findFriendInfo findInfo = KartOptions.Instance.FindFriendInfos[i];
                if (findInfo.UserId == info.UserID)
                {
                    KartOptions.Instance.FindFriendInfos.RemoveAt(i);
                }
            }
            try
            {
                if (RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs.Count > 0)
                {
                    for (int i = 0; i < RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs.Count; i++)
                    {
                        ChallengeRecommendFriendPacket.ChallengeRecommendRoleData cRFRD = RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs[i];
                        if (info.UserID == cRFRD.id)
                        {
                            RushPacketFactory.Inst.getChallengeRecommendFriendPacket.crfs.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        
        return true;
    }

    private bool RushAttendResponse(RushPacket packet)
    {
        RushAttendPacket p = (RushAttendPacket)packet;
        if (p.Response == RushResultType.OK)
        {
            return true;
        }
        else
        {
            RushPresentRequest();
            return false;
        }
    }

	private void RushAwardListRequest()
	{
		AwardPacket p = new AwardPacket() { id = RushPacketFactory.Inst.getSpeedChampionRankingPacket.weekId };
		RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, p, RushSendDataMode.RELIABLE,RushSendDataType.UNINGAME);
	}

	private bool RushAwardListResponse(RushPacket packet)
	{
		return true;
	} 

    private void RushBuyPowerRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            BuyPowerPacket req = new BuyPowerPacket();
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushBuyPowerResponse(RushPacket p)
    {
        BuyPowerPacket packet = (BuyPowerPacket)p;
        if (packet.m_result == RushResultType.OK)
        {
            KartOptions.Instance.current_power = packet.current_power;
            KartOptions.Instance.buypowers = packet.buypowers;
            KartOptions.Instance.Silver = packet.silver;
        }
        else if (packet.m_result != 38)
        {
            RushServerError(packet.m_result);
        }
        return true;
    }

    private void RushBuyStartItemRequest()
    {
        LucciStartItemBuyPacket packet = new LucciStartItemBuyPacket(KartOptions.Instance.m_ItemReceived);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushBuyStartItemResponse(RushPacket _packet)
    {
        LucciStartItemBuyPacket p = (LucciStartItemBuyPacket)_packet;

        KartOptions.Instance.m_bBuyStartItemResult = p.response;

        if (p.response == RushResultType.OK)
        {
            KartOptions.Instance.m_ItemReceived.Clear();
            KartOptions.Instance.Lucci = p.lucci;
            KartOptions.Instance.Silver = p.silver;
            KartOptions.Instance.SaveRegistry();
            return true;
        }
        KartOptions.Instance.m_bBuyStartItemResult = p.response;
        return false;
    }

    private void RushChallengeListDetailRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
				RushUIManager.Instance.StartLoading("RoomCreate");
            ChallengeListPacket.ChallengeListInfo cLI = RushPacketFactory.Inst.getChallengeListPacket.listInfos[RushPacketFactory.Inst.getChallengeListDetailPacket.detailindex];
            RushPacketFactory.Inst.getChallengeListDetailPacket.groupid = cLI.grougId;
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getChallengeListDetailPacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushChallengeListDetailResponse(RushPacket packet)
    {
        return true;
    }

    private void RushChallengeListRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
                RushUIManager.Instance.StartLoading("RoomCreate");
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getChallengeListPacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushChallengeListResponse(RushPacket packet)
    {
        ChallengeListPacket p = (ChallengeListPacket)packet;

        RushUIManager.Instance.StopLoading("RoomCreate");

        return true;
    }

    private void RushChallengeRankingRequest(byte type)
    {
        RushChallengeRanking req = new RushChallengeRanking();
        req.type = type;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushChallengeRankingResponse(RushPacket packet)
    {
        RushChallengeRanking res = (RushChallengeRanking)packet;

        if (res.type == 1)
        {
            userData.Instance.weekRanking = res.listRanking;
            userData.Instance.weekgetranking = true;
            userData.Instance.myweekranking = res.myranking;
            UnityEngine.GameObject comp_rank_list_script = UnityEngine.GameObject.Find("comp_rank_list(Clone)/_script");
            if (comp_rank_list_script != null)
            {
                comp_rank_list_script.SendMessage("ShowWeekRanking");
            }
        }

        if (res.type == 2)
        {
            userData.Instance.monthRanking = res.listRanking;
            userData.Instance.monthgetranking = true;
            userData.Instance.mymonthranking = res.myranking;
            UnityEngine.GameObject comp_rank_list_script = UnityEngine.GameObject.Find("comp_rank_list(Clone)/_script");
            if (comp_rank_list_script != null)
            {
                comp_rank_list_script.SendMessage("ShowMonthRanking");
            }
        }

        return true;
    }

    private void RushChallengeRecommendFriendRequest()
    {
        RushUIManager.Instance.StartLoading("RoomCreate");
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getChallengeRecommendFriendPacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushChallengeRecommendFriendResponse(RushPacket packet)
    {
        MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
        msg1.Initialize(0, 73);
        MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg1);
        RushUIManager.Instance.StopLoading("RoomCreate");
        return true;
    }

    private void RushChallengResultRequest()
    {
        RushUIManager.Instance.StartLoading("RoomCreate");
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getChallengeResultPacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushChallengResultResponse(RushPacket packet)
    {
        MonoBehaviourMessage2Param<int, int> msg = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
        msg.Initialize(0, 72);
        MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg);
        RushUIManager.Instance.StopLoading("RoomCreate");
        return true;
    }

    private void RushChangeKartCharaterRequest(byte type)
    {
        RushChangeKartCharacter req = new RushChangeKartCharacter();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushChargeResponse(RushPacket packet)
    {
        ChargePacket p = (ChargePacket)packet;

        if (p.Response == RushResultType.OK)
        {
            KartOptions.Instance.Silver = (ObscuredInt)p.Silver;
            KartOptions.Instance.SaveRegistry();
            return true;
        }

        return false;
    }

    private void RushChatMessageRequest(int friendUserId, string message)
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            ChatMessagePacket req = new ChatMessagePacket(friendUserId, message);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
		}
	}

    private bool RushChatMessageResponse(RushPacket packet)
    {
        ChatMessagePacket p = (ChatMessagePacket)packet;
        
        MessageInfo info = new MessageInfo();
        info.UserId = p._userId;
        info.UserName =KartOptions.Instance.DefaultUserName;
        info.Message = p._message;
        info.Type = 0;
        info.Par = string.Empty;
        info.Data = p._datatime;
        info.isRead = false;

        bool isFriendInfo = false;
        for (int i = 0; i < KartOptions.Instance.FriendsInfo.Count; i++)
        {
            GLoginPacket.SFriendsInfo fInfo = KartOptions.Instance.FriendsInfo[i];

            if (fInfo.UserID == info.UserId)
            {
                isFriendInfo = true;
            }
        }

        if (isFriendInfo)
        {
            if (!KartOptions.Instance.DicChatInfos.ContainsKey(info.UserId))
            {
                List<MessageInfo> infos = new List<MessageInfo>();
                infos.Add(info);
                KartOptions.Instance.DicChatInfos.Add(info.UserId, infos);
            }
            else
            {
                KartOptions.Instance.DicChatInfos[info.UserId].Add(info);
            }
        }
        else
        {
            if (!KartOptions.Instance.StrangerChatInfos.ContainsKey(info.UserId))
            {
                List<MessageInfo> infos = new List<MessageInfo>();
                infos.Add(info);
                KartOptions.Instance.StrangerChatInfos.Add(info.UserId, infos);
            }
            else
            {
                KartOptions.Instance.StrangerChatInfos[info.UserId].Add(info);
            }
        }
        return true;
    }

    private void RushDeleteFriendRequest(int userId)
    {
    }

    private bool RushDeleteFriendResponse(RushPacket packet)
    {
        return true;
    }

    private void RushDeleteOilRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            DeleteOilPacket req = new DeleteOilPacket();
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushDeleteOilResponse(RushPacket packet)
    {
        DeleteOilPacket p = (DeleteOilPacket)packet;
        if (p.Result == RushResultType.OK)
        {
            if (p.Oil == KartOptions.MAX_OIL_NUM - 1)
            {
                InvokeRepeating("LoopGetOil", (float)(p.NextRecoveryOilTime / 1000), 600f);
            }
            KartOptions.Instance.Current_Oil = p.Oil;

            Core.EventSystem.StartGame();
            RushUIManager.Instance.StopLoading("RoomCreate");
        }

        return false;
    }

    private void RushFindFriendRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            FindFriendPacket req = new FindFriendPacket(KartOptions.Instance.FindName);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushFindFriendResponse(RushPacket packet)
    {
        FindFriendPacket res = (FindFriendPacket)packet;

        KartOptions.Instance.FindFriendInfos = res.FindFriendInfo;

        return true;
    }

    private void RushFriendAddRequest()
    {
        GFriendAddPacket req = new GFriendAddPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public bool RushFriendAddResponse(RushPacket packet)
    {
        GFriendAddPacket res = (GFriendAddPacket)packet;

        if (res.nResponse == RushResultType.OK)
        {
            return false;
        }

        RushServerError(res.nResponse);
        return true;
    }

    private void RushFriendDeleteRequest()
    {
        GFriendDeletePacket req = new GFriendDeletePacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public bool RushFriendDeleteResponse(RushPacket packet)
    {
        GFriendDeletePacket res = (GFriendDeletePacket)packet;

        if (res.nResponse == RushResultType.OK)
        {
            return false;
        }

        RushServerError(res.nResponse);
        return true;
    }

    private void RushFriendListRequest()
    {
        GFriendListPacket req = new GFriendListPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public bool RushFriendListResponse(RushPacket packet)
    {
        GFriendListPacket res = (GFriendListPacket)packet;

        if (res.nResponse == RushResultType.OK)
        {
            return false;
        }

        RushServerError(res.nResponse);
        return true;
    }

    private void RushGameAIEndRequest()
    {
        AIGameEndPacket req = new AIGameEndPacket();
        req.RoomNumber = userData.Instance.mWaitRoomData.RoomNumber;
        req.UserCount = (short)userData.Instance.mUserDataDict.Count;
        req.UserID = new List<string>();
        req.Rank = new List<byte>();
        req.Character = new List<short>();
        req.Kart = new List<short>();
        req.Record = new List<int>();
        req.UserItemType = new List<short>();
        req.UserItemIndex = new List<short>();
        foreach (KeyValuePair<int, MultiUserData> item in userData.Instance.mUserDataDict)
        {
            int key = item.Key;
            MultiUserData value = item.Value;
            req.UserID.Add(value.UserID);
            int rank = KartManager.Instance.goCourse_.GetRank(value.Slot);
            if (rank == -1)
            {
                req.Rank.Add((byte)value.Rank);
            }
            else
            {
                req.Rank.Add((byte)(rank + 1));
            }
            req.Character.Add((short)value.Character);
            req.Kart.Add((short)value.Kart);
            float raceTime = KartManager.Instance.result_.GetRaceTime(value.Slot);
            if (raceTime <= 0)
            {
                req.Record.Add((int)(Convert.ToInt32(0)));
            }
            else
            {
                req.Record.Add((int)(Convert.ToInt32(raceTime)));
            }
            if (KartManager.Instance.parameter_.gameType_ == GameType.MULTI_SINGLE && key == 0)
            {
                req.ItemCount = 0;
                if (value.ItemHand != 255)
                {
                    req.UserItemIndex.Add((short)value.ItemHand);
                    req.ItemCount++;
                }
                if (value.ItemKart != 255)
                {
                    req.UserItemIndex.Add((short)value.ItemKart);
                    req.ItemCount++;
                }
                if (value.ItemHead != 255)
                {
                    req.UserItemIndex.Add((short)value.ItemHead);
                    req.ItemCount++;
                }
                if (value.ItemFace != 255)
                {
                    req.UserItemIndex.Add((short)value.ItemFace);
                    req.ItemCount++;
                }
            }
        }
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public bool RushGameAIEndResponse(RushPacket packet)
    {
        AIGameEndPacket p = (AIGameEndPacket)packet;
        userData.Instance.mWaitRoomData.bInGame = false;
        if (p.Response == RushResultType.OK)
        {
            int myRank = KartManager.Instance.goCourse_.GetRank(userData.Instance.mUserDataDict[0].Slot);
            userData.Instance.RewardLucci = p.Lucci[0] != 0 ? p.Lucci[0] - KartOptions.Instance.Lucci : 0;
            userData.Instance.RewardRP = p.RushPoint[0] != 0 ? p.RushPoint[0] - KartOptions.Instance.RushPoint : 0;


            if (UserLevelManager.Instance.IsLevelUpdate(KartOptions.Instance.RushPoint, p.RushPoint[0]))
            {
                Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.MAIN_GLOVEIMG);
            }
            userData.Instance.mUserDataDict[0].Lucci = p.Lucci[0];
            userData.Instance.mUserDataDict[0].RushPoint = p.RushPoint[0];
            KartOptions.Instance.Lucci = p.Lucci[0];
            KartOptions.Instance.RushPoint = p.RushPoint[0];
            for (int i = 1; i < KartManager.MAX_MULTIKART; i++)
            {
                switch (userData.Instance.mUserDataDict[i].Rank)
                {
                    case 1: userData.Instance.mUserDataDict[i].Lucci = 20; userData.Instance.mUserDataDict[i].RushPoint = 0; break;
                    case 2: userData.Instance.mUserDataDict[i].Lucci = 10; userData.Instance.mUserDataDict[i].RushPoint = 0; break;
                    case 3: userData.Instance.mUserDataDict[i].Lucci = 5; userData.Instance.mUserDataDict[i].RushPoint = 0; break;
                    default: userData.Instance.mUserDataDict[i].Lucci = 0; userData.Instance.mUserDataDict[i].RushPoint = 0; break;
                }
            }

            MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
            msg1.Initialize(0, 25);
            MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg1);
            return false;
        }
        else
        {
            RushServerError(p.Response);
            return true;
        }
    }

    private void RushGameModeChangeRequest()
    {
        if (RushServer.Inst.IsRelayConn())
        {
            RushUIManager.Instance.StartLoading("ModeChange");
            GameModeChangePacket req = new GameModeChangePacket((byte)userData.Instance.mWaitRoomData.GameMode);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_RELAY, req, RushSendDataMode.UNRELIABLE, RushSendDataType.UNINGAME);
        }
        else
            RushServerNotAvailable();
    }
    #region 更换模式
    private bool RushGameModeChangeResponse(RushPacket packet)
    {
        GameModeChangePacket p = (GameModeChangePacket)packet;
        if (p.Response == RushResultType.OK)
        {
            userData.Instance.mWaitRoomData.GameMode = p.GameMode;
            MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
            msg1.Initialize(0, 22);
            MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg1);
            RushUIManager.Instance.StopLoading("ModeChange");
            return true;
        }
        else
        {
            RushServerError(p.Response);
            return false;
        }
    }

    #endregion
    private void RushGarageItemRequest()
    {
        GarageItemPacket req = new GarageItemPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushGarageItemResponse(RushPacket packet)
    {
        return false;
    }

    private bool RushGetMessagesResponse(RushPacket packet)
    {
        GetMessagesPacket p = (GetMessagesPacket)packet;

        return true;
    }

    private void RushGetRecordRequest()
    {
        GetRecordPacket req = new GetRecordPacket();
        req.UserID = KartOptions.Instance.DefaultUserSN;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushGetRecordResponse(RushPacket packet)
    {
        GetRecordPacket p = (GetRecordPacket)packet;

        if (p.Response == RushResultType.OK)
        {
            MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
            msg1.Initialize(0, 27);
            MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg1);
            return true;
        }
        else
        {
            RushServerError(p.Response);
            return false;
        }
    }

    private bool RushGetStrangerInfoReponse(RushPacket packet)
    {
        GetStrangerInfoPacket p = (GetStrangerInfoPacket)packet;
        if (KartOptions.Instance.StrangersInfos.Count < KartOptions.MAX_STRANGERINFO_NUM)
        {
            KartOptions.Instance.StrangersInfos.Add(p.sinfo.UserID, p.sinfo);
        }
        else
        {
            try
            {
                List<int> listSort =
                 new List<int>(KartOptions.Instance.StrangersInfos.Keys);
                KartOptions.Instance.StrangersInfos.Remove(listSort[0]);
                KartOptions.Instance.StrangersInfos.Add(p.sinfo.UserID, p.sinfo);
            }
            catch (Exception ex)
            {
                
            }
        }
        GetStrangerInfoPacket.iswaiting = false;
        GetMessagesPacket.tempIds.Remove(GetMessagesPacket.tempIds[0]);
        RushGetStrangerInfoRequest();
        return true;
    }

    public static void RushGetStrangerInfoRequest()
    {
        if (GetMessagesPacket.tempIds.Count > 0)
        {
            if (!KartOptions.Instance.StrangersInfos.ContainsKey(GetMessagesPacket.tempIds[0]))
            {
                if (!GetStrangerInfoPacket.iswaiting)
                {
                    GetStrangerInfoPacket.iswaiting = true;
                    GetStrangerInfoPacket req = new GetStrangerInfoPacket(GetMessagesPacket.tempIds[0]);
                    RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
                }
            }
            else
            {
                GetMessagesPacket.tempIds.Remove(GetMessagesPacket.tempIds[0]);
                RushGetStrangerInfoRequest();
            }
        }
    }

    private void RushGiftFriendPowerRequest(int friend_usridx)
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            GiftFriendPowerPacket req = new GiftFriendPowerPacket();
            req.to_userid = friend_usridx;
            req.type = 1;
            req.power = 2;
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushGiftFriendPowerRespons(RushPacket packet)
    {
		GiftFriendPowerPacket p = (GiftFriendPowerPacket)packet;
        return true;
    }

    private void RushHostWarningRequest()
    {
        if (RushServer.Inst.IsRelayConn())
        {
            RushHostWarningPacket req = new RushHostWarningPacket(userData.Instance.mWaitRoomData.RoomNumber, KartManager.Instance.selEmoticon);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_RELAY, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
        else
            RushServerNotAvailable();
    }

    private bool RushHostWarningResponse(RushPacket packet)
    {
        RushHostWarningPacket p = (RushHostWarningPacket)packet;
        if (p.Response == RushResultType.OK)
        {
            emoData.Instance.ResetData();
            emoData.Instance.UserId = p.UserId;
            emoData.Instance.WarningCnt = p.WarnCnt;
            emoData.Instance.EmoType = p.EmoType;
            MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
            msg1.Initialize(0, 47);
            MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg1);
            return true;
        }
        else
        {
            return false;
        }
    }

    private void RushLoopGetOilRequest()
    {
        Log.Logger.Error("{0}", "RushLoopGetOilResponse");
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            LoopGetOilPacket req = new LoopGetOilPacket();
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    public bool RushLoopGetOilResponse(RushPacket packet)
    {
        LoopGetOilPacket p = (LoopGetOilPacket)packet;
        if (p.Result == RushResultType.OK)
        {
            KartOptions.Instance.Current_Oil = p.Oil;
            if (KartOptions.Instance.Current_Oil >= KartOptions.MAX_OIL_NUM)
            {
                CancelInvoke("LoopGetOil");
            }
        }

        return false;
    }

    public bool RushMailListReponse(RushPacket packet)
    {
        // 发送消息邮件列表更新
        MailListPacket mailListPacket = (MailListPacket)packet;

        if(mailListPacket.msgType==MailListPacket.MSG_TYPE.GETCOUNT)
            Core.EventSystem.RaiseOnMailCountPacketRecv(MailListPacket.friendMailCount + MailListPacket.systemMailCount);

        else if (mailListPacket.msgType==MailListPacket.MSG_TYPE.GET_FRIENDLIST || mailListPacket.msgType==MailListPacket.MSG_TYPE.GET_SYSTEMLIST)
            Core.EventSystem.RaiseOnMailListPacketRecv(mailListPacket);

        return true;
    }

    private void RushMissionDataSaveRequest2()
    {
        if (!iOSUtil.bIsLocalLoad)
        {
            MissionDataSave2Packet p = new MissionDataSave2Packet();

            if (Statistics.Instance.IsMissionSuccessful())
            {
                int target = KartOptions.Instance.SelectMissionTrack + 1;
                int curmax = KartOptions.Instance.TotalClearedMission;
                if (target > curmax)
                    KartOptions.Instance.TotalClearedMission = target;
            }

            p.MissionCleared = (Statistics.Instance.IsMissionSuccessful()) ? (byte)0 : (byte)1;
            if (p.MissionCleared == 0)
                p.Track = (short)(KartOptions.Instance.SelectMissionTrack + 1);
            else
                p.Track = (short)KartOptions.Instance.SelectMissionTrack;
            p.GameMode = (byte)KartManager.Instance.parameter_.gameType_;
            p.Ranking = (byte)(1 + KartManager.Instance.goCourse_.GetMyRank());
            p.Kart = (short)KartOptions.Instance.KartBody;
            p.Character = (short)KartOptions.Instance.Character;

            float time = KartManager.Instance.result_.GetRaceTime(KartManager.PLAYER_KART_IDX);
            if (time <= 0) { time = KartManager.Instance.GetPlayTime(); }
            int min = (int)time / 60;
            int sec = (int)time % 60;
            int milli = (int)((time - (int)time) * 100);
            string record = string.Format("{0}{1:00}{2:00}{3:00}", min, sec, milli, "00");
            p.Record = Convert.ToInt32(record);

            p.ItemCount = 0;
            short[] itemArray = new short[] { (short)KartOptions.Instance.ItemHand, (short)KartOptions.Instance.ItemHead, (short)KartOptions.Instance.ItemKart, (short)KartOptions.Instance.ItemFace };
            p.ItemType = new List<short>();
            p.ItemID = new List<short>();
            for (int i = 0; i < 4; i++)
            {
                if (itemArray[i] != 255)
                {
                    short type = 1; //기부는 전부 타입1 (즉시사용형)
                    p.ItemType.Add(type);
                    p.ItemID.Add(itemArray[i]);
                    p.ItemCount++;
                }
            }

            if (iOSUtil.bIsLocalLoad)
                KartOptions.Instance.SaveRegistry();
            else
            {
                RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, p, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
                StartCoroutine(WaitAndBackToMainMenu(SERVER_TIMEOUT_INTERVAL));
            }
        }
        else
            RushSingleCompensationRequest();
    }

    private bool RushMissionDataSaveResponse2(RushPacket packet)
    {
        MissionDataSave2Packet res = (MissionDataSave2Packet)packet;
        if (res.Response == RushResultType.OK)
        {
            return true;
        }
        return false;
    }

    private void RushNHeartBeatRequest()
    {
        if (RushServer.Inst.IsNotifyConn())
        {
            RushNHeartBeatPacket req = new RushNHeartBeatPacket();
            req.nHeartTime = KartOptions.Instance.CheckHeartTime;
            req.TimeTick = KartOptions.Instance.TimeTick;
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_NOTIFY, req, RushSendDataMode.UNRELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushNHeartBeatResponse(RushPacket packet)
    {
        RushNHeartBeatPacket res = (RushNHeartBeatPacket)packet;
        KartOptions.Instance.TimeTick = res.TimeTick;
        RushNetworkManager.Inst.NHeatTime = Time.realtimeSinceStartup;
        RushNHeartBeatRequest();
        return true;
    }

    private bool RushNoticeResponse(RushPacket packet)
    {
        NoticeSavePacket p = (NoticeSavePacket)packet;
        if (p.cType == 1)
        {
            if (iOSUtil.cNoticeCircleList.Count > 10)
            {
                iOSUtil.cNoticeCircleList.Dequeue();
            }
            iOSUtil.cNoticeCircleList.Enqueue(p.Content);
        }
        if (p.cType == 2)
        {
            if (iOSUtil.cNoticeTriggerList.Count > 10)
            {
                iOSUtil.cNoticeTriggerList.Dequeue();
            }
            iOSUtil.cNoticeTriggerList.Enqueue(p.Content);
        }

        return true;
    }


    private void RushOilMoneyRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            OilMoneyPacket req = new OilMoneyPacket(KartOptions.Instance.BuyOilMoneyIdx);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushOilMoneyResponse(RushPacket packet)
    {
        OilMoneyPacket p = (OilMoneyPacket)packet;
        if (p.Result == RushResultType.OK)
        {
            KartOptions.Instance.Current_Oil = p.OilNum;
            KartOptions.Instance.Lucci = p.GoldNum;
            KartOptions.Instance.Silver = p.DiamondNum;
            Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_MOMEY);
        }
        return false;
    }

    private void RushPresentRequest()
    {
        PresentPacket p = new PresentPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, p, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushPresentResponse(RushPacket packet)
    {
        PresentPacket p = (PresentPacket)packet;
        if (p.Response == RushResultType.OK)
        {
            for (int i = 0; i < p.PresentCount; i++)
            {
                string temp = string.Empty;
                // 타입
                if (p.PresentType[i] == 1)
                {

                    RushProduct product = shopManager.Instance.productToProductID(p.ProductID[i]);
                    switch (product.assetType)
                    {
                        case AssetType.CHARACTER:
                            temp = "character/" + product.Asset;
                            break;
                        case AssetType.KART:
                            temp = "kart/" + product.Asset;
                            break;
                        case AssetType.ITEM:
                            temp = "gearitem/" + product.Asset;
                            break;
                    }
                }

                // 루찌
                if (p.PresentType[i] == 2)
                    temp = "money/lucci";

                // 실버
                if (p.PresentType[i] == 3)
                    temp = "money/diamond";


                KartOptions.Instance.GiftType.Enqueue(p.GiftType[i]);
                KartOptions.Instance.PresentQueue.Enqueue(temp);
                KartOptions.Instance.PresentMoney.Enqueue(p.ProductID[i]);
            }

            if (KartOptions.Instance.PresentQueue.Count>0)
            {
                if (KartOptions.Instance.GiftType.Dequeue().ToString().Equals("1"))
                {
                    KartOptions.Instance.PresentMoney.Dequeue();
                }
                else
                {
                    if (KartOptions.Instance.PresentQueue.Peek().ToString().Equals("money/lucci"))
                    {
                        string msg = string.Format(AssetSysTextManager.Inst.GetText("MAIN_EVENT_LUCCI"), KartOptions.Instance.PresentMoney.Dequeue().ToString());
                    }
                    else if (KartOptions.Instance.PresentQueue.Peek().ToString().Equals("money/diamond"))
                    {
                        string msg = string.Format(AssetSysTextManager.Inst.GetText("MAIN_EVENT_DIA"), KartOptions.Instance.PresentMoney.Dequeue().ToString());
                    }
                    else//선물이 아이템일경우
                    {
			            RushProduct rp = shopManager.Instance.productToProductID((int)KartOptions.Instance.PresentMoney.Dequeue());

                        if (rp.ItemType == RushItemUseType.USE_PERMANENT)
                        {
                            string msg = string.Format(AssetSysTextManager.Inst.GetText("MAIN_EVENT_ITEM_PERMANENT"),TextManager.Instance.getValue((int)rp.assetType,rp.Id.ToString(),"Name"));

                        }
                        else if (rp.ItemType == RushItemUseType.USE_CONSUMABLE)
                        {
							string msg = string.Format(AssetSysTextManager.Inst.GetText("MAIN_EVENT_ITEM_CONSUMABLE"), TextManager.Instance.getValue((int)rp.assetType, rp.Id.ToString(), "Name"), rp.Cnt);

                        }
                        else if (rp.ItemType == RushItemUseType.USE_SUBSCRIPTION)
                        {
							string msg = string.Format(AssetSysTextManager.Inst.GetText("MAIN_EVENT_ITEM_SUBSCRIPTION"), TextManager.Instance.getValue((int)rp.assetType, rp.Id.ToString(), "Name"), rp.Period);

						}
                    }
                }
            }
            return true;
        }

        return false;
    }

    private void RushPurchaseItemRequest()
    {
        PurchaseItemPacket req = new PurchaseItemPacket();

        ReceiptData data = ReceiptManager.Instance.LastReceiptItem();
        req.ProductID = data._pid;
        req.Receipt = data._tid;
        string buyingTime = string.Format("{0}{1:00}{2:00}{3:00}{4:00}{5:00}", data._time.Year, data._time.Month, data._time.Day,
                                           data._time.Hour, data._time.Minute, data._time.Second);
        req.BuyingTime = buyingTime;

        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushPurchaseItemResponse(RushPacket packet)
    {
        PurchaseItemPacket res = (PurchaseItemPacket)packet;
        switch (res.Response)
        {
            case RushResultType.OK:
                {
                    Dictionary<int, RushProduct> list = null;
                        if(!ReceiptManager.Instance.bIsNotReceiptProcessing)
                            list = shopManager.Instance.productDict[(AssetType)res.asset_type][res.asset_id.ToString()];
                        if (ReceiptManager.Instance.bIsNotReceiptProcessing)
                        {
                            GameObject[] gs = GameObject.FindGameObjectsWithTag("Shop");
                            foreach (GameObject g in gs)
                            {
                                g.SendMessage("ShopItemPurchased", true);
                            }

                        }
                    ReceiptManager.Instance.bIsNotReceiptProcessing = true;
#if UNITY_IPHONE
                    iOSEvent.HideIndicator();
#endif
                    return true;
                }
        }

#if UNITY_IPHONE
        iOSEvent.HideIndicator();
#endif
        ReceiptManager.Instance.bIsNotReceiptProcessing = true;
        return false;
    }

    private bool RushReceiveMessageResponse(RushPacket packet)
    {
        ReceiveMessagePacket res = (ReceiveMessagePacket)packet;
        return true;
    }

    private void RushReceivePowerRequest(long messageIdx)
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            ReceivePowerPacket req = new ReceivePowerPacket(KartOptions.Instance.messageIdx);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushReceivePowerResponse(RushPacket packet)
    {
        ReceivePowerPacket res = (ReceivePowerPacket)packet;

        if (res.m_result == RushResultType.OK)
        {
            if (KartOptions.Instance.DicChatInfos.Count > 0 && KartOptions.Instance.DicChatInfos.ContainsKey(res.from_userid))
            {
                for (int i = 0; i < KartOptions.Instance.DicChatInfos[res.from_userid].Count; i++)
                {
                    MessageInfo info = KartOptions.Instance.DicChatInfos[res.from_userid][i];
                    if (info.Message_idx == res.messageidx)
                    {
                        KartOptions.Instance.DicChatInfos[res.from_userid].RemoveAt(i);
                    }
                }
            }
            else if (KartOptions.Instance.StrangerChatInfos.Count > 0 && KartOptions.Instance.StrangerChatInfos.ContainsKey(res.from_userid) && KartOptions.Instance.StrangerChatInfos[res.from_userid] != null)
            {
                for (int i = 0; i < KartOptions.Instance.StrangerChatInfos[res.from_userid].Count; i++)
                {
                    if (KartOptions.Instance.StrangerChatInfos[res.from_userid][i].Message_idx == res.messageidx)
                    {
                        KartOptions.Instance.StrangerChatInfos[res.from_userid].RemoveAt(i);
                    }
                }
            }
            KartOptions.Instance.current_power = res.power;
        }
        return true;
    }

    private void RushRecomFriendRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            ReComFriendPacket req = new ReComFriendPacket();
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushRecomFriendResponse(RushPacket packet)
    {
        return true;
    }

    private void RushRecommendFriendRequest()
    {
        RushUIManager.Instance.StartLoading("RoomCreate");
        RecommendFriendPacket req = new RecommendFriendPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private void RushRecordUpdateRequest()
    {
        RecordUpdatePacket req = new RecordUpdatePacket();
        req.UserID = KartOptions.Instance.DefaultUserSN;
        req.Track = (short)KartManager.Instance.parameter_.track_;

        int ss = KartOptions.Instance.GetWinCounter((byte)KartManager.Instance.parameter_.track_)[(int)KartManager.Instance.parameter_.gameMode_];
        if (ss > 3)
        {
            ss = 3;
        }
		req.Level = (short)ss;
        if ((int)KartManager.Instance.parameter_.gameMode_ == 0)
        {
            req.GameMode = 0;
        }
        else
        {
            req.GameMode = 1;
        }
        float time = KartManager.Instance.result_.GetRaceTime(KartManager.PLAYER_KART_IDX);

        int min = (int)time / 60;
        int sec = (int)time % 60;
        int milli = (int)((time - (int)time) * 100);
        string record = string.Format("{0}{1:00}{2:00}{3:00}", min, sec, milli, "00");

        req.Record = Convert.ToInt32(record);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.UNRELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushRecordUpdateResponse(RushPacket packet)
    {
        RecordUpdatePacket p = (RecordUpdatePacket)packet;

        if (p.Response == RushResultType.OK)
        {
            KartOptions.Instance.SaveRegistry();

            return true;
        }
        else
        {
            return false;
        }
    }

    private bool RushReLoginInGameResponse(RushPacket packet)
    {
        GReLoginPacket res = (GReLoginPacket)packet;
        if (res.Response == RushResultType.OK)
        {
            instance_.DoneLoginTry();
            RushNetworkManager.Inst.RestLoginPackage();

            RushServerInfo.serverInfo.m_sessionKey[(int)RushServerType.TYPE_GAME] = 1;

            KartOptions.Instance.DefaultUserName = res.name;
            KartOptions.Instance.RushPoint = res.RushPoint;
            KartOptions.Instance.Lucci = res.Lucci;
            KartOptions.Instance.Silver = res.Silver;

            KartOptions.Instance.MultiWin = res.Win;
            KartOptions.Instance.MultiLose = res.Lose;
            int missionNum = res.TotalClearedMission;
            KartOptions.Instance.TotalClearedMission = missionNum;
            KartOptions.Instance.LastClearedMission = missionNum;
            KartOptions.Instance.CharID = res.MpCharId;
            KartOptions.Instance.SaveRegistry();

            KartOptions.Instance.CharegeNotifyIP = res.CharegeNotifyIP;
            KartOptions.Instance.ChargeNotifyPort = res.ChargeNotifyPort.ToString();


            iOSUtil.bIsLogin = true;

			MenuScene menuscene = (MenuScene)GameObject.FindObjectOfType(typeof(MenuScene));

			if(menuscene != null)
			{
				menuscene.RefreshKartCharacter();
			}

            GameObject myInfo = GameObject.Find("comp_mainmenu_myInfo(Clone)/_script");
            if (myInfo != null)
            {
                myInfo.SendMessage("RefreshMyInfo");
            }

            return true;
        }

        RushServer.Inst.AllClose();

        return false;
    }

    private void RushRHeartBeatRequest()
    {
        if (RushServer.Inst.IsRelayConn())
        {
            RushRHeartBeatPacket req = new RushRHeartBeatPacket();
            req.nHeartTime = KartOptions.Instance.CheckHeartTime;
            req.TimeTick = KartOptions.Instance.TimeTick;
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_RELAY, req, RushSendDataMode.UNRELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushRHeartBeatResponse(RushPacket packet)
    {
        RushRHeartBeatPacket res = (RushRHeartBeatPacket)packet;
        KartOptions.Instance.TimeTick = res.TimeTick;
        RushRHeartBeatRequest();
        RushNetworkManager.Inst.RHeatTime = Time.realtimeSinceStartup;

        return true;
    }

    private void RushRoomCreateRequest()
    {
        RushUIManager.Instance.StartLoading("RoomCreate");
        RoomCreatePacket req = new RoomCreatePacket((short)0, (byte)0);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.UNRELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushRoomCreateResponse(RushPacket packet)
    {
        RoomCreatePacket res = (RoomCreatePacket)packet;

		userData.Instance.mUserDataDict.Clear();

		if (res.Response == RushResultType.OK)
		{	
            Core.EventSystem.RaiseWindowVisible(UISTATE.POPUP_GAME_ROOM, true);
            if (RushServerInfo.m_isTencentVIP)
                RushServerInfo.serverInfo.m_ip[(int)RushServerType.TYPE_RELAY] = RushServerInfo.m_TencentVIP;
            else
                RushServerInfo.serverInfo.m_ip[(int)RushServerType.TYPE_RELAY] = res.RelayServerIP;
            RushServerInfo.serverInfo.m_port[(int)RushServerType.TYPE_RELAY] = res.RelayServerPort;

            userData.Instance.mWaitRoomData.RoomNumber = res.RoomNumber;
            userData.Instance.mWaitRoomData.RoomTicket = res.RoomTicket;
            userData.Instance.mWaitRoomData.MyLocation = 0;
            userData.Instance.mWaitRoomData.GameMode = 0;

            MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHCLIENT_MESSAGE);
            msg1.Initialize(0, 3);
            MonoBehaviourExCenter.Instance.SendMessage(0, 1024, msg1);

			RushUIManager.Instance.StopLoading("RoomCreate");

			return true;
		}
		else
		{
			RushServerError(res.Response);
			return false;
		}
	}

	// 这里是服务器认为已经必须重新登陆的情况，或者发包无响应的情况

    public void RushServerError(int errorCode)
    {
        RushUIManager.Instance.AllStopLoading();
        RushServerError(errorCode, false);
    }

    private void RushServerError(int errorCode, bool bNotDisconn)
    {
        if (bNotDisconn == false)
        {
            RushServer.Inst.RelayClose();
        }

        KartManager.Instance.SetNetworkProc(false);

        MonoBehaviourMessage2Param<int, int> msg = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
        msg.Initialize(errorCode, 0);
        MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg);
        
    }

    public void RushServerNotAvailable()
    {
        RushUIManager.Instance.AllStopLoading();
        RushServer.Inst.RelayClose();
        KartManager.Instance.SetNetworkProc(false);

        MonoBehaviourMessage2Param<int, int> msg = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
        msg.Initialize(1, -1);
        MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg);
    }

    private void RushSigngleEndRequest()
    {
        GSingleEndPacket req = new GSingleEndPacket();
        req.Map = (short)KartManager.Instance.parameter_.track_;
        if (KartManager.Instance.parameter_.gameType_ == GameType.MISSION || KartManager.Instance.parameter_.gameType_ == GameType.CHALLENGE)
        {
            req.Mode = 2;
        }
        else
        {
            req.Mode = (byte)KartManager.Instance.parameter_.gameMode_;
        }
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.UNRELIABLE, RushSendDataType.UNINGAME);
    }

    private void RushSigngleStartRequest()
    {
        GSingleStartPacket req = new GSingleStartPacket();
        req.Map = (short)KartManager.Instance.parameter_.track_;
        req.Level = (byte)KartOptions.Instance.GetWinCounter((byte)KartManager.Instance.parameter_.track_)[(int)KartManager.Instance.parameter_.gameMode_];
        if (KartManager.Instance.parameter_.gameType_ == GameType.MISSION || KartManager.Instance.parameter_.gameType_ == GameType.CHALLENGE)
        {
            req.Mode = 2;
        }
        else
        {
            req.Mode = (byte)KartManager.Instance.parameter_.gameMode_;
        }
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.UNRELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushSigngleStartResponse(RushPacket packet)
    {
        return true;
    }

    private void RushSingleCompensationRequest()
    {
        if (iOSUtil.bIsLocalLoad)
        {
            MonoBehaviourMessage2Param<int, int> msg = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
            msg.Initialize(1, 41);
            MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg);
			KartOptions.Instance.MissionDataSaved = 1;
        }
        else
        {
            SingleCompensationPacket req = new SingleCompensationPacket();

			req.Track = (short)KartManager.Instance.parameter_.track_;
			if (KartManager.Instance.parameter_.gameType_ == GameType.MISSION)
			{
				req.GameMode = 2;
			}
			else
			{
				req.GameMode = (byte)KartManager.Instance.parameter_.gameMode_;
			}

            req.Ranking = (byte)(1 + KartManager.Instance.goCourse_.GetMyRank());
            req.Kart = (short)KartOptions.Instance.KartBody;
            req.Character = (short)KartOptions.Instance.Character;

            float time = KartManager.Instance.result_.GetRaceTime(KartManager.PLAYER_KART_IDX);
            int min = (int)time / 60;
            int sec = (int)time % 60;
            int milli = (int)((time - (int)time) * 100);
            string record = string.Format("{0}{1:00}{2:00}{3:00}", min, sec, milli, "00");
            if (time < 0)
            {
                record = "0";
            }
            req.Record = Convert.ToInt32(record);

            int ss = KartOptions.Instance.GetWinCounter((byte)KartManager.Instance.parameter_.track_)[(int)KartManager.Instance.parameter_.gameMode_];
            if (KartManager.Instance.result_.IsUserWinner() == false) { ss++; }
            if (ss > 3)
            {
                ss = 3;
            }
            req.Level = (byte)ss;
            req.ItemCount = 0;
            short[] itemArray = new short[] { (short)KartOptions.Instance.ItemHand, (short)KartOptions.Instance.ItemHead, (short)KartOptions.Instance.ItemKart, (short)KartOptions.Instance.ItemFace };
            req.ItemType = new List<short>();
            req.ItemID = new List<short>();
            for (int i = 0; i < 4; i++)
            {
                if (itemArray[i] != 255)
                {
                    short type = 1; //기부는 전부 타입1 (즉시사용형)
                    req.ItemType.Add(type);
                    req.ItemID.Add(itemArray[i]);
                    req.ItemCount++;
                }
            }

            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
            StartCoroutine(WaitAndBackToMainMenu(SERVER_TIMEOUT_INTERVAL));
        }
    }

    private bool RushSingleCompensationResponse(RushPacket packet)
    {
        SingleCompensationPacket res = (SingleCompensationPacket)packet;
        if (res.Response == RushResultType.OK)
        {
            return true;
        }
        else
        {
            RushServerError(res.Response);
            return false;
        }
    }

	private void RushSpeedChampionFriendRankRequest()
	{
		RushUIManager.Instance.StartLoading("RoomCreate");
		RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getSpeedChampionFriendRnakingPacket, RushSendDataMode.RELIABLE,  RushSendDataType.UNINGAME);
	}

	private bool RushSpeedChampionFriendRankResponse(RushPacket packet)
	{
				RushUIManager.Instance.StopLoading("RoomCreate");
				return true;
	}

	private void RushSpeedChampionGameResultRequest()
	{
		RushUIManager.Instance.StartLoading("RoomCreate");
		RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getSpeedChampionGameResultPacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
	}

	private bool RushSpeedChampionGameResultResponse(RushPacket packet)
	{
		RushUIManager.Instance.StopLoading("RoomCreate");
		MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
		msg1.Initialize(0, 83);
		MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg1);

		return true;
	}

	private void RushSpeedChampionRankRequest()
	{
		RushUIManager.Instance.StartLoading("RoomCreate");
		RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getSpeedChampionRankingPacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
	}

	private bool RushSpeedChampionRankResponse(RushPacket packet)
	{
		RushUIManager.Instance.StopLoading("RoomCreate");
		MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
		msg1.Initialize(0, 82);
		MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg1);

		return true;
	}

    private void RushTencentItemBuyRequest()
	{
    }

    private bool RushTencentItemBuyResponse(RushPacket packet)
    {
        CallarixItemBuyPacket res = (CallarixItemBuyPacket)packet;
        if (res.Response == RushResultType.OK)
        {
            KartOptions.Instance.Silver = (ObscuredInt)res.Silver;
            KartOptions.Instance.Lucci = (ObscuredInt)res.Lucci;
            KartOptions.Instance.SaveRegistry();

            GameObject[] gs = GameObject.FindGameObjectsWithTag("Shop");
            foreach (GameObject g in gs)
            {
                g.SendMessage("ShopItemPurchased", true);
            }

            return true;
        }
        else if (res.Response == 38)
        {
            return false;
        }
        else
        {
            RushServerError(res.Response);
            return false;
        }
    }

    private void RushTrackRankingRequest(int nTrackIndex)
    {
        TrackRankingPacket req = new TrackRankingPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushTrackRankingResponse(RushPacket packet)
    {
        TrackRankingPacket p = (TrackRankingPacket)packet;

        if (p.Response == RushResultType.OK)
        {
            userData.Instance.setMyRanking(p.myTrack * 10 + p.myMode, p.myRanking, p.myRecord);

            for (int i = 0; i < p.TopRankCount; i++)
            {
                userData.Instance.setTopRanking(p.toprankinfo[i].Track * 10 + p.toprankinfo[i].GameMode, p.toprankinfo[i].Rank, p.toprankinfo[i].UserName, p.toprankinfo[i].Record);

                if (p.toprankinfo[i].UserName.Equals(KartOptions.Instance.DefaultUserName))
                {
                    userData.Instance.setMyRanking(p.toprankinfo[i].Track * 10 + p.toprankinfo[i].GameMode, p.toprankinfo[i].Rank, p.toprankinfo[i].Record);
                }
            }

            MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
            msg1.Initialize(0, 32);
            MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg1);

            return true;
        }
        else
        {
            RushServerError(p.Response);
            return false;
        }
    }

    private void RushTreasureRequest()
    {
        if (RushServer.Inst.State == RushServerState.GAME_WAIT)
        {
            TreasureSavePacket req = new TreasureSavePacket(KartOptions.Instance.TreasureId);
            RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
        }
    }

    private bool RushTreasureResponse(RushPacket packet)
    {
        return true;
    }

    private void RushUseItemRequest(int ItemID)
    {
        UseItemPacket req = new UseItemPacket();
        req.UserID = KartOptions.Instance.DefaultUserSN;
        req.PurchaseHistoryID = ItemID;
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    public bool RushUseItemResponse(RushPacket packet)
    {
        UseItemPacket p = (UseItemPacket)packet;

        if (p.Response != RushResultType.OK)
        {
            return false;
        }

        return true;
    }

    private bool RushUserDisconnectResponse(RushPacket packet)
    {
        UserDisconnectPacket p = (UserDisconnectPacket)packet;
        for (int i = 0; i < KartManager.PLAYER_MAX_KART; i++)
        {
            if (userData.Instance.mUserDataDict.ContainsKey(i))
            {
                if (p.UserID == userData.Instance.mUserDataDict[i].UserID)
                {
                    userData.Instance.mUserDataDict[i].IsDisconnect = true;
                }
            }
        }

        return true;
    }

    private void RushVerifyChallengeRequest()
    {
        if (RushPacketFactory.Inst.getVerifyChallengePacket.type == 1)
        {
            RushUIManager.Instance.StartLoading("RoomCreate");
        }

        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, RushPacketFactory.Inst.getVerifyChallengePacket, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushVerifyChallengeResponse(RushPacket packet)
    {
        MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHSERVER_MESSAGE);
        msg1.Initialize(0, 71);
        MonoBehaviourExCenter.Instance.SendMessage(0, 1025, msg1);
        RushUIManager.Instance.StopLoading("RoomCreate");
        return true;
    }

    private void RushVsCampRequest()
    {
        RushVsCampPacket req = new RushVsCampPacket();
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, req, RushSendDataMode.UNRELIABLE, RushSendDataType.UNINGAME);
    }

    private bool RushVsCampResponse(RushPacket packet)
    {
        RushVsCampPacket p = (RushVsCampPacket)packet;
        if (p.Response == RushResultType.OK)
        {
            return true;
        }
        else
        {
            RushServerNotAvailable();
            return false;
        }
    }

    private void Start()
    {
        lastInterval_ = Time.realtimeSinceStartup;
        BackgroundNotifier.resign_ = ResignedActive;
        BackgroundNotifier.active_ = BecameActive;
        RushLastReceivedPacket.gameParam_ = null;
    }

    private void ResignedActive()
    {
        if (RushNetworkManager.Inst.RushServer != null)
            RushNetworkManager.Inst.RushServer.AllClose();
    }

    private void BecameActive()
    {
        
    }

    private void Update()
    {
        ServerNodeMgr.Instance.Update();
        RushNetworkManager.Inst.RushServer.NotifReConnect(false);
        RushNetworkManager.Inst.RushServer.ReceiveNotifyPacket();
    }

    public IEnumerator WaitAndPrint()
    {
        RushNetworkManager.Inst.RushServer.ReceivePacket();
        yield return 0;
    }

    public static RushNetworkController Instance
    {
        get
        {
            if (instance_ == null)
            {
                GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/RushNetwork"));

                if (obj != null)
                {
                    instance_ = obj.GetComponent<RushNetworkController>();
                    if (instance_ != null)
                        GameObject.DontDestroyOnLoad(instance_);
                }
            }
            return RushNetworkController.instance_;
        }
    }

    private static RushNetworkController instance_;
    private float mLasttime = 0f;
    private float lastServerCheck_ = 0;
    private double lastInterval_ = 0;
    private const float SERVER_CHECK_RATE = 0.1f;
    public static bool IsInstantiated()
    {
        return instance_ != null;
    }


    private int m_GHeatCount = 13;

    private int m_RHeatCount = 13;

    #region vars
    private const float FAST_REFRESH_RATE = 0.5f;
    private const float SLOW_REFRESH_RATE = 30.0f;
    
    private const float SERVER_TIMEOUT_INTERVAL = 10;

    private const int DefaultRetryCount = 5;
    private int RetryCount = DefaultRetryCount;

    private const int DefaultLoginTryCount = 3;
    private int LoginTryCount = DefaultLoginTryCount;
    #endregion

    #region RushNetStage members

    public void Init()
    {
    }

    public void Connect(RushServerType _type)
    {
        switch (_type)
        {
            case RushServerType.TYPE_LOGIN:
                RushNetworkManager.Inst.RushServer.Connect(_type);
                break;
            case RushServerType.TYPE_GAME:
                {
                    if (RushServerInfo.serverInfo.IsGetSession(RushServerType.TYPE_LOGIN))
                    {
                        RushNetworkManager.Inst.RushServer.Connect(_type);
                    }
                }
                break;
            case RushServerType.TYPE_RELAY:
                RushNetworkManager.Inst.RushServer.Connect(_type);
                break;
            case RushServerType.TYPE_NOTIFY:
                RushNetworkManager.Inst.RushServer.Connect(_type);
                break;
        }
    }

    public void ConnectDelegate(RushServerType _type)
    {
        Connect(_type);
    }
    #endregion

    #region public member

    private bool _IsShowTryLogin = false;
    public int INDEX = 0;
    public bool IsShowTryLogin
    {
        get
        {
            return _IsShowTryLogin;
        }
        set
        {
            _IsShowTryLogin = value;
        }
    }

    public bool IsMoreTryLogin()
    {
        return LoginTryCount > 0;
    }

    public void TryLogin()
    {
        LoginTryCount--;
    }

    public void DoneLoginTry()
    {
        _IsShowTryLogin = false;
        LoginTryCount = DefaultLoginTryCount;
    }

    public bool IsRetryCounting()
    {
        if (!IsInvoking())
            RetryCount = DefaultRetryCount;

        return RetryCount >= DefaultRetryCount;
    }

    private IEnumerator writeToFiles(RushPacket packet)
    {
        if (!(packet is RushNHeartBeatPacket || packet is RushHeartBeatPacket || packet is RushRHeartBeatPacket))
        {
            INDEX++;
            Log.Logger.Info("{0}", "接收消息：" + packet.ToString());
        }
        yield return 1;
    }
    private IEnumerator writeToFilesSend(RushPacket packet)
    {
        if (!(packet is RushNHeartBeatPacket || packet is RushHeartBeatPacket || packet is RushRHeartBeatPacket))
        {
            INDEX++;

            Log.Logger.Info("{0}", "发送消息：" + packet.ToString());
        }
        yield return 1;
    }

    public void writeFile(RushPacket packet)
    {
        StartCoroutine(writeToFiles(packet));
    }
    public void writeFileSend(RushPacket packet)
    {
        StartCoroutine(writeToFilesSend(packet));
    }

    #endregion
    #region update point

    public void LoopGetOil()
    {
        if (KartOptions.Instance.Current_Oil != KartOptions.MAX_OIL_NUM)
        {
            MonoBehaviourMessage2Param<int, int> msg1 = (MonoBehaviourMessage2Param<int, int>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHCLIENT_MESSAGE);
            msg1.Initialize(0, 89);
            MonoBehaviourExCenter.Instance.SendMessage(0, 1024, msg1);
        }
    }
    #endregion

    private IEnumerator WaitAndBackToMainMenu(float waitTime)
    {
		yield return new WaitForSeconds(waitTime);
	}
}
