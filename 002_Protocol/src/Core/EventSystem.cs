/*
 * A static event hub that lets game, network and UI code notify each other without holding
 * references to each other. It declares the delegate types and exposes them as static fields or
 * static events. Nearly every one has a Raise, trigger, Play or plainly named method that checks
 * for subscribers and then invokes them, so senders call a method and receivers attach with += and
 * detach with -=. All shared state is the set of static subscriber lists. A few raisers do more
 * than forward: they decide whether an item hit is blocked, update LogicManage flags around team
 * and quick-start requests, clear a resource cache before the ready count, or fill in default
 * camera, fade, window and tutorial arguments.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Pvp;
using Protocol;
namespace Core
{
	/// <summary>
	/// Every member is static, so one set of subscriber lists serves the whole process. A
	/// subscriber stays referenced by its delegate until it detaches with -=, even after the object
	/// that subscribed is otherwise gone.
	/// </summary>
	public sealed class EventSystem
	{
		/// <summary>
		/// Each delegate type below fixes the parameter list a subscriber must accept for one
		/// event. The types are nested in EventSystem, so code elsewhere names them as
		/// EventSystem.GarageErrHandle and so on.
		/// </summary>
		public delegate void GarageErrHandle(int code);
		public delegate void GarageSuccessHandle(int type);
		public delegate void GarageRefreshHandle();
		public delegate void ReconnectHandle();
		public delegate void ShowRankUpSucceedDel(string text, long itemuuid, int itemid, float time);
		public delegate void SelectStuff(KART_RANK rank, ITEM_TYPE type);
		public delegate void OnRankUpSucceedH(RushItemInfo info);
		public delegate void ShowBuyShopUiH(CARD_TYPE type);
		public delegate void ShowBuyUiH(int type);
		public delegate void ShowCompoundProductH(List<ProductInfo> productInfos);
		public delegate void ShowDecomposeProductH(List<ProductInfo> productInfos);
		
		/// <summary>
		/// The server type tells subscribers which connection failed. It is forwarded by
		/// RaiseOnConnectServerFail to the connectServerFail field.
		/// </summary>
		public delegate void OnConnectServerFail(RushServerType type);

		public delegate void ActionCamHandle(GameObject targetKart);
		public delegate void ApplyForFriendReqHandle(int userid);
		public delegate void BackToMainMenuHandle();
		public delegate void BananaSignHandle();
		public delegate void BgSoundPlayedHandle(string sound);
		public delegate void BonusStackHandle(int bonus);
		public delegate void BoomSignHandle();
		public delegate void BossGoRageHandle();
		public delegate void BossHealthChange(PveBotBossCtrl boss);
		public delegate void BossReadyHandle();
		public delegate void BossWillAttack(PveBotBossCtrl boss);
		public delegate void BroadCastHandle(BroadCastPacket p);
		public delegate void BuyGameItem(BuyGameItemReq packet);
		public delegate void BuyItemCount(BuyItemCountReq packet);
		public delegate void BuyItemReqHandle(int itemid);
		public delegate void CameraChangedHandle(string cameraName, float fov, WrapMode wrapMode, GoKart kart, AnimationCurve curve);
		public delegate void CancelItemHandle(ItemBasicController item, int index);
		public delegate void ChangeDifficulty(PVE_DIFFICULTY diff);
		public delegate void ChangeKartSuccessHandle();
		public delegate void ChangeRaceUITitleHandle(bool raceType, bool backTo);
		public delegate void ChapterUnlockHandle(int id, int chapterIdx);
		public delegate void CharacterAnimationChangedHandle(CharacterAnimation anim, WrapMode mode);
		public delegate void ChooseGameResultItem(InGameResultItem item);
		public delegate void ClickSignHandle(bool active);
		public delegate void CloseDetailHandle(bool all);
		public delegate void CloseMailBoxHandle();
		public delegate void CloseSettingHandle();
		public delegate void ComboBreakHandle();
		public delegate void ComboStackHandle(int combo);
		public delegate void ControlChangeHandle();
		public delegate void CreateRoomHandle();
		/// <summary>
		/// This shared parameterless signature is reused by many unrelated events below, so one
		/// handler method with no parameters can be attached to any of them.
		/// </summary>
		public delegate void DelegateNoParam();
		public delegate void Delegate_EventMainMenu(MenuScene.REFRESH_CONTENT contents);
		public delegate void Delegate_EventMainMenuShow(MAIN_MANU menu);
		public delegate void DeleteFriendReqHandle(int userid);
		public delegate void DestoryMailPanel();
		public delegate void DriftChangedHandle(bool enable);
		public delegate void DriftSignHandle(bool enable);
		public delegate void DriftSliderHandle(float drift_time);
		public delegate void ElephantTriggerHandle(int slot);
		public delegate void EnableItemHandle(bool active);
		public delegate void EngineChangeHandle();
		public delegate void EnterRoomHandle();
		public delegate void EnterUserSectionHandle(int sectionType, int sectionIndex);
		public delegate void EventWithCompoundItem(DecomposeItemInfo info);
		public delegate void EventWithDecomposeItem(RushItemInfo curInfo, RushItemInfo nextInfo);
		/// <summary>
		/// These generic signatures let an event carry one, two or four values without a dedicated
		/// delegate type. The type arguments are fixed where each event is declared, for example
		/// EventWithOneParam&lt;int&gt; for mail counts or EventWithFourParam&lt;int, int, float,
		/// float&gt; for OnUFOApply.
		/// </summary>
		public delegate void EventWithFourParam<T1, T2, T3, T4>(T1 t1, T2 t2, T3 t3, T4 t4);
		public delegate void EventWithOneParam<T>(T param);
		public delegate void EventWithRushItem(RushItemInfo item);
		public delegate void EventWithShopItem(ShopItem item);
		public delegate void EventWithTwoParam<T1, T2>(T1 x, T2 y);
		public delegate void FadeInHandle(float time);
		public delegate void FadeOutHandle(float time);
		public delegate void FinishCheckLimits(int buymoney, int buyoil);
		public delegate void FreshRaceTypeItemHandle(RaceType type);
		public delegate void FreshRandomPlayerDeatilHandle();
		public delegate void FriendChallengeStart(ChallengeRep packet);
		public delegate void FriendCreateRoomHandle();
		public delegate void FriendStrangerDetailReqHandle(int userid);
		public delegate void GainPveFallHandle(int mapid, int subid);
		public delegate void GameEndCountHandle(float time);
		public delegate void GameLapChangedHandle(int lap);
		public delegate void GameOverHandle();
		public delegate void GameReadyCountHandle(float time);
		public delegate void GameResultEffectHandle(Result result);
		public delegate void GameResultHandle();
		public delegate void GameRoomVisibleHandle();
		public delegate void GetAllMailItemsResult(List<GetMailItemsResultData> data);
		public delegate void GetMailItemsResult(List<GetMailItemsResultData> data);
		public delegate void GoalInHandle(int index);

		/// <summary>
		/// This is the return value of RaiseItemApplyed. none means the item went through and
		/// ItemApplyedEvent was raised. Each other value names the kind of check that stopped the
		/// item: blackshield for a black angel item, shield for a guard or golden guard, invincible
		/// for Unstoppable, and skill for IsCanDefence. In those cases no subscriber is told of the
		/// hit.
		/// </summary>
		public enum GuardType
		{
			none = 0,
			shield = 1,
			blackshield = 2,
			invincible = 3,
			skill = 4,
		}

		public delegate void HideOtherGameResultHandle();
		/// <summary>
		/// Subscribers receive the windows that must stay visible. RaiseHideUI takes them as
		/// params, so the array may be empty but is not null unless a caller passes null
		/// explicitly.
		/// </summary>
		public delegate void HideUIHandle(UISTATE[] exceptions);
		/// <summary>
		/// The ConversationEnd argument is the caller's continuation. RaiseInGameConversation shows
		/// who must invoke it when there are or are not subscribers.
		/// </summary>
		public delegate void InGameConversationHandle(ConversationType type, ConversationEnd call);
		public delegate void InitBubbleUiHandle();
		/// <summary>
		/// Sender and target are kart indexes. senderAttack is only carried along; RaiseItemApplyed
		/// raises this event only after all defence checks have let the item through.
		/// </summary>
		public delegate void ItemApplyedHandle(int senderId, int targetId, GameItem item, float senderAttack);
		public delegate void ItemBoxRefreshSign();
		public delegate void ItemClickCountHandle();
		public delegate void ItemHitSignHandle(GameItem item);
		public delegate void ItemObtainedBeforeSkillHandle(int playerid, GameItem item);
		public delegate void ItemObtainedHandle(int playerid, GameItem item);
		public delegate void ItemUsedHandle(GameItem item, ItemParam param);
		public delegate void ItemUsedSingleHandle(GameItem item, ItemParam param);
		public delegate void ItemWarningSignHandle(GameItem item);
		public delegate void KartGeneratedHandle(Animation anim);
		/// <summary>
		/// Position and rotation are Unity structs, so every subscriber gets its own copy of the
		/// values. The two bools are plain flags forwarded from RaiseKartReset.
		/// </summary>
		public delegate void KartResetHandle(int kartid, Vector3 pos, Quaternion rot, bool isFlush, bool isResetVel);
		public delegate void LoadMainMenuUI();
		public delegate void LoadingOverrideVisibleHandle(bool vis);
		public delegate void LoadingProgressHandle(string content, float progress);
		public delegate void LoadingSpriteVisibleHandle(bool vis);
		public delegate void LoadingVisibleHandle(bool vis);
		public delegate void LoginFinish(ResourceLoadScene.RLSCENE_CHECK_STATUS state);
		public delegate void LoginGame(int bIsMPLogin);
		public delegate void LoseAllStarHandle();
		public delegate void LoseRankStarHandle(int count);
		public delegate void MacthStartHandle();
		public delegate void MacthTracChangeHandle();
		public delegate void MagnetHandle(Transform target, int kartIndex);
		public delegate void MatchBuyItemHandle();
		public delegate void MessageBoxDynamicHandle(string message, float time, Transform target);
		/// <summary>
		/// This signature is shared in shape with MessageBoxHideNextHandle but is a different type.
		/// A method can subscribe to both, yet each event keeps its own list.
		/// </summary>
		public delegate void MessageBoxHandle(string message, POPUP_MSG_TYPE type, float time, MessageCallBack ok, MessageCallBack cancle);
		public delegate void MessageBoxHideNextHandle(string message, POPUP_MSG_TYPE type, float time, MessageCallBack ok, MessageCallBack cancle);
		public delegate void MonkeyFallenHandle(int slot);
		public delegate void MopUpHandle(PveResultUIData packet);
		public delegate void NetLoadingHandle(bool show);
		public delegate void NextDriftChangedHandle(bool enable);
		public delegate void NotifyGameOverHandle();
		public delegate void OilVisibleHandle();
		public delegate void OnAchievementDoResp(AchievementDoRep resp);
		public delegate void OnAchievementListResp(AchievementRep resp);
		public delegate void OnBagItemRefreshed();
		public delegate void OnBagItemSaled();
		public delegate void OnBagItemUsed();
		public delegate void OnMissionDoResp(MissionDoRep resp);
		public delegate void OnMissionListResp(MissionRep resp);
		public delegate void OnPveGetPartners(GetPartnerListRep resp);
		public delegate void OnPveSelectPartners(FriendInfo info);
		public delegate void OnReciveChatMassage(ReciveChatMessagePacket packet);
		public delegate void OnReciveChatMassageInRoom(ReciveMessageInRoomPacket packet);
		public delegate void OnRoomInRPKartsResponse(RoomInRPKarts resp);
		public delegate void OnSetNameIllegal(int code);
		public delegate void OnSetNameSuccess(UpdateNameRep rep);
		public delegate void OpenDoLottoHandle(int isGold, int isContinue);
		public delegate void OpenPvpFriend();
		public delegate void OpenPvpSelf();
		public delegate void OpenPvpSpeed();
		public delegate void OpenPvpTeam();
		public delegate void OpenRP();
		public delegate void OutRoomHandle();
		public delegate void PVEEnd(PveEndRep packet);
		public delegate void PVEStart(PveBeginRep packet);
		public delegate void PVPMatchingHandle(bool show);
		public delegate void PlayBgSoundPlayedHandle(bool play);
		public delegate void PlayCostOilAnimation();
		public delegate void PlayEffectSound(AudioClip clip);
		public delegate void PlayFangyingAnimation(string name);
		public delegate void PlayMainMenuToPVEAnimation();
		public delegate void PlayPVEToMainMenuAnimation();
		public delegate void PresentOilReqHandle(int userid);
		public delegate void ProcessFriendRequestResult(int result);
		public delegate void PveKartIsKnockedOut(int kartIndex);
		public delegate void QualityChangedHandle(int quality);
		public delegate void RandomItemHandle(bool show);
		public delegate void RandomMatchItemHandle();
		public delegate void ReLoginGame();
		public delegate void RedAimingHandle(bool active, Vector3 position);
		public delegate void RefreshFriendDele(bool needsort, bool needselect);
		public delegate void RefreshMapRewardHandle();
		public delegate void RefreshMoneyShopDelegate(int itemID, int limit);
		public delegate void RefreshMoneyshopHandle();
		public delegate void RefreshPVECheckInfoPanel(check_point data);
		public delegate void RefreshPlayerHandle(RushChangeCarPacket p);
		public delegate void RefreshQuickStartBtnHandle();
		public delegate void RefreshQuickStartHandle(int result);
		public delegate void RefreshQuickStartRondomItemHandle(int result, int id1, int id2);
		public delegate void RefreshRankMap(int srcCarId, int srcCarRank, int subCarId);
		public delegate void RefreshSoundHandle(GUIManager.SOUND_TYPE t);
		public delegate void ReqCreateTeamHandle(Req_Create_Team_Data data);
		public delegate void ReqQuickStartHandle(Req_Quick_Start_Data data);
		public delegate void ResCreateTeamHandle(Res_Create_Team_Data data);
		public delegate void ResQuickStartHandle(Res_Quick_Start_Data data);

		/// <summary>
		/// GameResultEffectHandle passes this to subscribers. The values are explicit, so an int
		/// cast from elsewhere maps 0 to WIN, 1 to LOSE and 2 to FINISH, with COUNT after them at
		/// 3.
		/// </summary>
		public enum Result
		{
			WIN = 0,
			LOSE = 1,
			FINISH = 2,
			COUNT = 3,
		}

		// Codes of newerTutorShow (RushMainMenu.newerTutorToShow): 2 goes on after the daily gift,
		// 3 after the name is set, 50 hides the sign-in badge once the day's award is taken.
		public enum TutorialIndex { GET_GIFT = 2, CHANGE_NAME = 3, GET_DAY_AWARD = 50 }

		public delegate void RocketAmingHandle(KartBasicController dest, KartBasicController self, bool hasRocket);
		public delegate void RoomStartGameHandle();
		public delegate void RushBingPanelInfo(BingoInfoPacket packet);
		public delegate void SelectMoneyShopType(MONEY_SHOP_TYPE type);
		public delegate void SelectPVEMap(pve_map_data map);
		public delegate void SelectedPVEHidden();
		public delegate void SetActiveNumberResult(int result);
		public delegate void SetControlExpression(int[] expressionIds, UIAtlas atlas);
		public delegate void SetMatchStageDisableHandle();
		public delegate void SetNickNameResult(int result);
		public delegate void SetPrivateMessageActive(bool isActive);
		public delegate void SetRoomPlayerInfos();
		public delegate void SetStartButtonEnable(bool isEnable);
		public delegate void SetToCountDownHandle(float time);
		public delegate void SetTopExpression(int kartIndex, UIAtlas atlas);
		public delegate void ShieldSignHandle(bool isShield);
		public delegate void ShowBingoAdvancedLotteryResult(BingoAdvancedLotteryPacket packet);
		public delegate void ShowBingoNormalLotteryResult(BingoNormalLotteryPacket packet);
		public delegate void ShowBingoTenAdvancedLotteryResult(BingoTenAdvancedLotteryPacket packet);
		public delegate void ShowChatPopMenu(ChatMessage messageItem, int target);
		public delegate void ShowExpression(int expressionId);
		public delegate void ShowGameHint();
		public delegate void ShowKartExpression(int kartIndex, int expressionId);
		public delegate void ShowLeveUp(Transform parent);
		public delegate void ShowMaskHandle(bool show);
		/// <summary>
		/// This is one of the few signatures with a return value. When several subscribers are
		/// attached, the caller receives only the bool returned by the last one invoked, and
		/// RaiseShowNewerTutor and RaiseShowNewerTutorInGame pass that value back unchanged.
		/// </summary>
		public delegate bool ShowNewerTutor(string key, GameObject[] hilights, UIEventListener.VoidDelegate onClickNext, bool iscopyShow, float hideInterval);
		public delegate void ShowPVEFriendMatch(FriendInfo friendInfo, bool isInitiator, int mailIndex);
		public delegate void ShowPVEFriendResult();
		public delegate void ShowPVEResult();
		public delegate void ShowSevenDayLoginPanel(SevenDayLoginPacket packet);
		public delegate void ShowSilenceUIHandle(bool silence);
		public delegate void ShowSoulHandle();
		public delegate void ShowSpeedUpHandle();
		public delegate void SingleGameEndHandle();
		public delegate void SirenSignHandle();
		public delegate void SkillActivateHandle(Skill skill, bool isPermanent);
		public delegate void SkillCreateHandle(Skill[] skills);
		public delegate void SocketCloseHandle(RushServerType t);
		public delegate void SoundPlayedHandle(SoundController.FxType fx, bool addable);
		/// <summary>
		/// The ok flag is passed by ref, so a subscriber can write an answer back into the caller's
		/// variable. RaiseSpawnItemGold explains what happens with several or no subscribers.
		/// </summary>
		public delegate void SpawnItemGoldHandle(ref bool ok, int type, int count, Vector3 position);
		public delegate void StartGameHandle();
		public delegate void StartResultCountDownHandle();
		public delegate void StrengthHandle(int itemid, long uuid);
		public delegate void TeamBonusDeployHandle(GameItem item, int sourceIndex, int targetIndex);
		public delegate void TeamLightHandle(int kartId, int lightId);
		public delegate void TeamWorkClickHandle(GameItem item, int index);
		public delegate void TeamWorkDeployHandle(GameItem item, int sourceIndex, int[] targetIndexArray);
		public delegate void TeamWorkResetHandle(int soureIndex);
		public delegate void UIGoldChangeHandle(int gold);
		public delegate void UIItemObtainedHandle(int slot, GameItem item);
		public delegate void UIItemUsedHandle(int slot);
		public delegate void UIUseItemSucessHandle(int slot);
		public delegate void UfoSignHandle();
		public delegate void UiChangeHandle(UISTATE starui, UISTATE desui, float startime, float destime);
		public delegate void UiSoundPlayedHandle(string sound);
		public delegate void WaitHintHandle(bool active);
		public delegate void WarningSignHandle();
		public delegate void WaterSignHandle();
		/// <summary>
		/// The create and visible handlers return the window GameObject. RaiseWindowCreate discards
		/// that value, while RaiseWindowVisible returns it to the caller.
		/// </summary>
		public delegate GameObject WindowCreateHandle(UISTATE state);
		public delegate void WindowDestroyHandle(UISTATE state);
		public delegate GameObject WindowVisibleHandle(UISTATE state, bool visible);
		public delegate void WindowsDestroyAllHandle();
		public delegate void WindowsVisibleAllHandle(bool vis);
		public delegate void WrongWayHandle(bool active);
		public delegate void callMainMenuShowNewTutor(int type);
		public delegate void chatDialogShowWithFriend(FriendInfo info);
		public delegate void showMapReward(int type, int num);

		/// <summary>
		/// These are plain public static delegate fields, not events. Any code can invoke them
		/// directly or assign them with =, which replaces every handler attached so far. The Raise
		/// methods for them are therefore not the only way they fire.
		/// </summary>
		public static EnableItemHandle EnableItemHandleEvent;
		public static NotifyGameOverHandle NotifyGameOverHandleEvent;
		public static SetPrivateMessageActive setPrivateMessageActive;
		public static SetControlExpression SetControlExpressionEvent;
		public static SetTopExpression SetTopExpressionEvent;
		public static ShowExpression ShowExpressionEvent;
		public static ShowKartExpression ShowKartExpressionEvent;
		public static ShowChatPopMenu showChatPopMenu;
		/// <summary>
		/// The mail box fields use the generic one-parameter signature and are plain fields too, so
		/// the same = versus += caution applies.
		/// </summary>
		public static EventWithOneParam<bool> ShowMailBox;
		public static EventWithOneParam<MailListPacket> OnMailListPacketRecv;
		public static EventWithOneParam<int> OnMailCountPacketRecv;
		
		/// <summary>
		/// From here most members use the event keyword. Outside code can then only attach or
		/// detach with += and -=, and can raise them only through the static methods of this class.
		/// </summary>
		public static event BackToMainMenuHandle BackToMainMenuEvent;
		public static event OnMissionListResp MissionListResp;
		public static event OnMissionDoResp MissionDoResp;
		
		public static event OnAchievementListResp AchievementListResp;
    	public static event OnAchievementDoResp AchievementDoResp;
		public static event UIGoldChangeHandle UIGoldChangeEvent;
		public static event BoomSignHandle BoomSignEvent;
		public static event WarningSignHandle WarningSignEvent;
		public static event BananaSignHandle BananaSignEvent;
		public static event WaterSignHandle WaterSignEvent;
		public static event UfoSignHandle UfoSignEvent;
		public static event RandomItemHandle RandomItemEvent;
		public static event ShieldSignHandle ShieldSignEvent;
		public static event SirenSignHandle SirenSignEvent;
		/// <summary>
		/// BeAttacked carries only the item, not the sender or target. Subscribers that need those
		/// must get them elsewhere.
		/// </summary>
		public static event EventWithOneParam<GameItem> BeAttacked;
		public static event ItemObtainedHandle ItemObtainedEvent;

		public static event ItemObtainedBeforeSkillHandle ItemObtainedBeforeSkillEvent;
		public static event ItemHitSignHandle ItemHitSignEvent;
		public static event ItemWarningSignHandle ItemWarningSignEvent;
		public static event ItemApplyedHandle ItemApplyedEvent;
		public static event ItemUsedHandle ItemUsedEvent;
		public static event ItemUsedSingleHandle ItemUsedSingleEvent;
		/// <summary>
		/// The window events back RaiseWindowCreate, RaiseWindowVisible, RaiseUiChange,
		/// RaiseWindowDestroy, RaiseWindowsDestroyAll and RaiseWindowsVisibleAll.
		/// RaiseInGameUICreate strings several of them together in a fixed order.
		/// </summary>
		public static event WindowCreateHandle WindowCreateEvent;
		public static event WindowVisibleHandle WindowVisibleEvent;   
		public static event UiChangeHandle UiChangeEvent;
		public static event WindowDestroyHandle WindowDestroyEvent;
		public static event WindowsDestroyAllHandle WindowsDestroyAllEvent;
		public static event WindowsVisibleAllHandle WindowsVisibleAllEvent;
		/// <summary>
		/// The two message box events take the same five arguments but are separate lists. A
		/// handler on Message_Box_Event never sees calls made through RaiseMessageBoxHideNext.
		/// </summary>
		public static event MessageBoxHandle Message_Box_Event;
		public static event MessageBoxHideNextHandle Message_Box_HideNextMsg_Event;
		/// <summary>
		/// The sound event is raised by RaiseSoundPlayed, including from RaiseItemApplyed when the
		/// player's kart blocks an item.
		/// </summary>
		public static event SoundPlayedHandle SoundPlayedEvent;
		public static event LoadMainMenuUI loadMainMenuUI;
		public static event BossGoRageHandle BossGoRageEvent;
		public static event BossWillAttack BossWillAttackEvent;
		public static event BossHealthChange BossHealthChangeEvent;
		public static event BossReadyHandle BossReadyEvent;
		public static event WrongWayHandle WrongWayEvent;
		public static event TeamWorkClickHandle TeamWorkClickEvent;

		public static event MonkeyFallenHandle MonkeyFallenEvent;
		public static event ElephantTriggerHandle ElephantTriggerEvent;
		
		/// <summary>
		/// The skill trigger event uses the generic one-parameter signature with SKILL_TRIGGER and
		/// is raised by RaiseTriggerSkill.
		/// </summary>
		public static event EventWithOneParam<SKILL_TRIGGER> TriggerSkill; 
	
		public static event ComboBreakHandle ComboBreakEvent;
		public static event ComboStackHandle ComboStackEvent;
		
		public static event BonusStackHandle BonusStackEvent;

		public static event KartResetHandle KartResetEvent;
		public static event KartGeneratedHandle KartGeneratedEvent;
	
		
		public static event BroadCastHandle BroadCastEvent;
		
		public static event ItemClickCountHandle ItemClickCountEvent;
		public static event RefreshPlayerHandle RefreshPlayerEvent;

		public static event UiSoundPlayedHandle UiSoundPlayedEvent;

		public static event GarageErrHandle GarageErrEvent;
		public static event GarageSuccessHandle GarageSuccessEvent;
		public static event GarageRefreshHandle GarageRefreshEvent;

		public static event LoseRankStarHandle LoseRankStarHandleEvent;
		public static event LoseAllStarHandle LoseAllStarHandleEvent;

		public static event ReconnectHandle ReconnectEvent;
		
		public static event EngineChangeHandle EngineChangeEvent;

		public static event BuyItemReqHandle BuyItemReqEvent;
		public static event RefreshRankMap RefreshRankupMap;

		public static event DelegateNoParam ShowRankUpSucceedEnd;
		public static event ShowRankUpSucceedDel ShowRankUpSucceed;

		public static event SelectStuff ShowSubRankStuff;
		public static event SelectStuff ShowSubRankStuffList;

		/// <summary>
		/// EventMainMenu carries what to refresh, while EventMainMenuShow carries which menu to
		/// show. They are raised by RaiseMainMenu and RaiseMainMenuShow respectively.
		/// </summary>
		public static event Delegate_EventMainMenu EventMainMenu;
        public static event Delegate_EventMainMenuShow EventMainMenuShow;

		public static event OnRankUpSucceedH OnRankUpSucceed;
		public static event ShowBuyShopUiH ShowMoneyBuyUI;
		public static event ShowBuyUiH ShowBuyUi;
		public static event ShowCompoundProductH ShowCompoundProduct;
		public static event ShowDecomposeProductH ShowDecomposeProduct;

		public static event TeamLightHandle TeamLightEvent;
		public static event TeamBonusDeployHandle TeamBonusDeployEvent;
		
		public static event EventWithOneParam<int> RefreshMail;
		public static event EventWithOneParam<int> RefreshMailCount;
		public static event EventWithOneParam<int> DeleteMail;
		public static event DestoryMailPanel destoryMailPanel;
		public static event CloseMailBoxHandle CloseMailBoxEvent;
		
		public static event GainPveFallHandle GainPveFallEvent;
		
		public static event QualityChangedHandle QualityChangedEvent;

		public static event RefreshMapRewardHandle RefreshMapRewardEvent;
		public static event ClickSignHandle ClickSignEvent;
		public static event RedAimingHandle RedAimingEvent;
		public static event RocketAmingHandle RocketAmingEvent;

		public static event RefreshMoneyShopDelegate RefreshMoneyShop;

		public static event SelectMoneyShopType selectMoneyShopType;

		public static event CloseDetailHandle CloseDetailEvent;

		public static event ShowMaskHandle ShowMaskEvent;

		public static event RandomMatchItemHandle RandomMatchItemEvent;

		public static event EnterRoomHandle EnterRoomEvent;

		public static event FreshRandomPlayerDeatilHandle FreshRandomPlayerDeatilEvent;

		public static event DelegateNoParam RefreshPVEMatchItem;
		public static event DelegateNoParam RefreshPVERandomItem;

		public static event chatDialogShowWithFriend chatWithFriend;
		public static event chatDialogShowWithFriend setFriendInfotofight;

		public static event FreshRaceTypeItemHandle freshRaceTypeItemEvent;

		public static event MacthStartHandle MacthStartEvent;
		public static event MacthTracChangeHandle MacthTracChangeEvent;
		/// <summary>
		/// The team and quick-start request and response events are raised by methods that also
		/// flip LogicManage.netWaitting. Their raisers show the order in which handlers and flags
		/// change.
		/// </summary>
		public static event ReqCreateTeamHandle reqCreateTeamEvent;
		public static event ResCreateTeamHandle resCreateTeamEvent;
		public static event ReqQuickStartHandle reqQuickStartEvent;
		public static event ResQuickStartHandle resQuickStartEvent;

		public delegate void tosetPveRankInfo(string wName, float wTime, int mtime);

		public static event tosetPveRankInfo setRushPveMapRankInfo;

		public static event SetRoomPlayerInfos SetRoomPlayerInfoLst;

		public static event EventWithShopItem ShopOnItemClick;

		public static event EventWithRushItem RushOnItemClick;
		public static event EventWithDecomposeItem DecomposeOnItemClick;
		/// <summary>
		/// These name and chat handlers are plain fields, like the ones at the top, so assigning
		/// with = drops earlier handlers.
		/// </summary>
		public static OnSetNameIllegal onSetNameIllegal;
		public static OnSetNameSuccess onSetNameSuccess;
		public static OnReciveChatMassage onReciveChatMassage;
		public static OnReciveChatMassageInRoom onReciveChatMassageInRoom;

        /// <summary>
        /// connectServerFail is a plain field as well; RaiseOnConnectServerFail is one way to
        /// invoke it, but direct calls also compile.
        /// </summary>
        public static OnConnectServerFail connectServerFail;

		public static event OpenPvpSpeed OpenPvpSpeedEvent;
		public static event OpenPvpSelf OpenPvpSelfEvent;
		public static event OpenPvpTeam OpenPvpTeamEvent;
		public static event OpenPvpFriend OpenPvpFriendEvent;

		public static event FriendCreateRoomHandle FriendCreateRoomEvent;

		public static event SetActiveNumberResult setActiveNumberResult;
		
		public static event SetNickNameResult setNickNameResult;
		
		public static event ProcessFriendRequestResult processFriendRequestResult;

		/// <summary>
		/// The four type arguments fix the order as two ints then two floats. RaiseOnUFOApply maps
		/// them to source id, target id, time and factor.
		/// </summary>
		public static event EventWithFourParam<int, int, float, float> OnUFOApply;

		
		public static event ChooseGameResultItem chooseGameResultItem;
		
		public static event PresentOilReqHandle PresentOilReqEvent;

		/// <summary>
		/// This is the pattern used by nearly every raiser below. The null check is needed because
		/// an event with no subscribers is a null delegate, and invoking it would throw
		/// NullReferenceException. When the list is not null, each subscriber runs in the order it
		/// was added. An exception thrown by one subscriber stops the remaining ones and reaches
		/// the caller.
		/// </summary>
		public static void triggerChooseGameResultItem(InGameResultItem item)
		{
			if (chooseGameResultItem != null)
			{
				chooseGameResultItem(item);
			}
		}

		public static event EventWithOneParam<long> OnSrcCarSelected;
		public static event EventWithOneParam<long> OnSubCarSelected;

		public static event SelectPVEMap selectPVEMap;

		public static event ChangeDifficulty ChangeDifficultyEvent;

		public static event SelectedPVEHidden selectedPVEHidden;
		
		public static event DelegateNoParam OnPackageFull;

		public static event EventWithOneParam<bool> ShowShop;

		public static event EventWithCompoundItem CompoundOnItemClick;

		public static event DelegateNoParam ReturnMainFromRoom;
		public static event DelegateNoParam ShowMainMenu;

		

		public static event DelegateNoParam OnStrengthSucceed;
		public static event DelegateNoParam OnStrengthFailed;

		public static event EventWithOneParam<RushItemInfo> OnCompoundSucceed;
		public static event DelegateNoParam OnCompoundFailed;

		public static event EventWithOneParam<RushItemInfo> OnDecomposeSucceed;
		public static event DelegateNoParam OnDecomposeFailed;

		public static event DelegateNoParam OnBuySucceed;
		public static event DelegateNoParam OnBuyFailed;

		public static event OnBagItemSaled onBagItemRefreshed;
		public static event OnBagItemSaled onBagItemSaled;
		public static event OnBagItemSaled onBagItemUsed;

		public static event EventWithOneParam<List<RushQAGetPacket.Question>> OnQuestionReceived;
		public static event DelegateNoParam OnLimitBuySucceed;

		public static event RefreshFriendDele RefreshFriend;
		public static event DelegateNoParam ShowFriend;
		public static event FriendStrangerDetailReqHandle FriendStrangerDetailReqEvent;
		public static event DelegateNoParam OpenHead;
		public static event DelegateNoParam OpenLotto;
		public static event OpenDoLottoHandle OpenDoLotto;
		public static event DelegateNoParam CancelKickRepeat;
        public static event EventWithOneParam<int> kartShopType;
        public static event OpenRP OpenRPEvent;

        public static event DelegateNoParam SearchFriendEvent1;

		public static event OnPveGetPartners PveGetPartners;
		public static event OnPveSelectPartners pveSelectPartners;
		public static event EventWithOneParam<ChallengeEndRep> PveFriendResult;
		public static event PveKartIsKnockedOut PveKartIsKnockedOutEvent;

		public static event Action InviteFriendToJoinTeamEvent;

		public static event EventWithOneParam<ReceiveMatchInvitePacket> OnInviteMsgReceived;

		public static event DelegateNoParam OnInviteSendFinish;
		public static event DelegateNoParam OnFxLoaded;
		
		public static event DelegateNoParam OnItemPanelLoaded;

		public static event RoomStartGameHandle RoomStartGameEvent;

		public static event PVPMatchingHandle PVPMatchingEvent;

		public static event ItemBoxRefreshSign ItemBoxRefreshEvent;

		public static event DelegateNoParam KartTireClickSound;
		public static event DelegateNoParam KartBodyClickSound;
		public static event DelegateNoParam KartEngineClickSound;
		public static event DelegateNoParam KartSlideSound;
		public static event DelegateNoParam BeginSprintSound;
		public static event DelegateNoParam UseDoorSound;
		public static event DelegateNoParam EnterDoorSound;
		public static event DelegateNoParam BeAimedSound;
		
		public static event ControlChangeHandle ControlChangeEvent;
		public static event MatchBuyItemHandle MatchBuyItemEvent;

		public static event TeamWorkDeployHandle TeamWorkDeployEvent;
		public static event TeamWorkResetHandle TeamWorkResetEvent;
		
		public static event WaitHintHandle WaitHintEvent;
		public static event EventWithOneParam<bool> NeedTreasureCloseMask;

		public static event BuyGameItem buyGameItem;		
		public static event BuyItemCount buyItemCount;

		public static event InitBubbleUiHandle InitBubbleUiEvent;

		public static event SingleGameEndHandle SingleGameEndEvent;

		public static event PlayPVEToMainMenuAnimation playPVEToMainMenuAnimation;
		public static event PlayMainMenuToPVEAnimation playMainMenuToPVEAnimation;

		public static event PlayCostOilAnimation playCostOilAnimation;
		public static event PlayFangyingAnimation playFangyingAnimation;

		public static event GameRoomVisibleHandle GameRoomVisibleEvent;
		public static event OilVisibleHandle OilVisibleEvent;
		public static event GetAllMailItemsResult getAllMailItemsResult;
		public static event GetMailItemsResult getMailItemsResult;
		public static event HideOtherGameResultHandle HideOtherGameResultEvent;
        public static event ShowGameHint ShowGameHintEvent;

		public static event GameResultHandle GameResultEvent;
		public static event GameResultEffectHandle GameResultEffectEvent;

		
		public static event GoalInHandle GoalInEvent;
		public static event FadeInHandle FadeInEvent;
		public static event FadeOutHandle FadeOutEvent;
		
		public static event StartResultCountDownHandle StartResultCountDownEvent;
		public static event BgSoundPlayedHandle BgSoundPlayedEvent;
		public static event PlayBgSoundPlayedHandle PlayBgSoundPlayedEvent;
		public static event GameReadyCountHandle GameReadyCountEvent;
		public static event GameEndCountHandle GameEndCountEvent;

		public static event EventWithOneParam<int> RefreshMissionCount;
		
		public static event EventWithOneParam<int> RefreshAchievementCount;

        public static event RushBingPanelInfo rushBingPanelInfo;
		public static event FinishCheckLimits FinishCheckLimitsEvent;

		public static event StrengthHandle StrengthEvent;
		public static event SkillCreateHandle SkillCreateEvent;
		public static event SkillActivateHandle SkillActivateEvent;

		public static event CameraChangedHandle CameraChangedEvent;
		public static event CharacterAnimationChangedHandle CharacterAnimationChangedEvent;
		
		public static event CancelItemHandle CancelItemEvent;
		public static event ChapterUnlockHandle ChapterUnlockEvent;
				
		public static event PlayEffectSound playEffectSound;

        public static event Action<bool> TutorDisableControlEvent;
        public static event GameResultHandle newerTutorClear;
        public static event callMainMenuShowNewTutor NewerTutorToShow;

        public static event EventWithOneParam<bool> ForcePvpQuit;

		public static event ActionCamHandle ActionCamEvent;
		public static event ApplyForFriendReqHandle ApplyForFriendReqEvent;
		public static event DelegateNoParam ButtonClickSound;
		public static event ChangeKartSuccessHandle ChangeKartSuccessEvent;
		public static event ChangeRaceUITitleHandle ChangeRaceUITitleEvent;
		public static event Action<string, string> ChangeSceneEvent;
		public static event DelegateNoParam ChangeStatus;
		public static event DelegateNoParam CloseKartShop;
		public static event DelegateNoParam CloseLotto;
		public static event CloseSettingHandle CloseSettingEvent;
		public static event CreateRoomHandle CreateRoomEvent;
		public static event DeleteFriendReqHandle DeleteFriendReqEvent;
		public static event DriftChangedHandle DriftChangedEvent;
		public static event DriftSignHandle DriftSignEvent;
		public static event DriftSliderHandle DriftSliderEvent;
		public static event EnterUserSectionHandle EnterUserSectionEvent;
		public static event FriendChallengeStart FriendChallengeStartEvent;
		public static event GameLapChangedHandle GameLapChangedEvent;
		public static event GameOverHandle GameOverEvent;
		public static event DelegateNoParam HideActivityInfo;
		public static event DelegateNoParam HideCompoundInfoPanel;
		public static event DelegateNoParam HideLeftShopInfo;
		public static event DelegateNoParam HideMainMenu;
		public static event DelegateNoParam HideStrengthItem;
		public static event HideUIHandle HideUIEvent;
		public static event InGameConversationHandle InGameConversationEvent;
		public static event DelegateNoParam InitActivityInfo;
		public static event LoadingOverrideVisibleHandle LoadingOverrideVisibleEvent;
		public static event LoadingProgressHandle LoadingProgressEvent;
		public static event LoadingSpriteVisibleHandle LoadingSpriteVisibleEvent;
		public static event LoadingVisibleHandle LoadingVisibleEvent;
		public static event DelegateNoParam LoadMainMenuFromPve;
		public static event LoginFinish LoginFinishEvent;
		public static event LoginGame LoginGameEvent;
		public static event MagnetHandle MagnetEvent;
		public static event EventWithOneParam<AcceptAttachmentRep> MailAccepted;
		public static event DelegateNoParam MenuOpenGarage;
		public static event DelegateNoParam MenuOpenShop;
		public static event MessageBoxDynamicHandle MessageBoxDynamicEvent;
		public static event MopUpHandle MopUpEvent;
		public static event NetLoadingHandle NetLoadingEvent;
		public static event NextDriftChangedHandle NextDriftChangedEvent;
		public static event Action<OilRep> OilUpdateResp;
		public static event EventWithOneParam<string> onAssectebundleDownloaded;
		public static event DelegateNoParam OnChangeChar;
		public static event EventWithOneParam<byte> OnGameMatchResultRecv;
		public static event DelegateNoParam OnRefreshLevelupPrice;
		public static event DelegateNoParam OnRefreshRole;
		public static event DelegateNoParam OnRefreshShopItemPrice;
		public static event DelegateNoParam OnRefreshVip;
		public static event DelegateNoParam OnRelayClose;
		public static event DelegateNoParam OnRoomInReceived;
		public static event DelegateNoParam OnShopLeftBtnClick;
		public static event DelegateNoParam OpenGarage;
		public static event DelegateNoParam OpenShop;
		public static event OutRoomHandle OutRoomEvent;
		public static event DelegateNoParam PhpConnectFailure;
		public static event DelegateNoParam PlayerClickSound;
		public static event DelegateNoParam PlayerLevelUpSound;
		public static event DelegateNoParam PowerSendSucceed;
		public static event PVEEnd pveEnd;
		public static event PVEStart pveStart;
		public static event DelegateNoParam RankUpFailed;
		public static event DelegateNoParam RankUpFailedSound;
		public static event DelegateNoParam RankUpingSound;
		public static event EventWithOneParam<long> RankUpSucceed;
		public static event DelegateNoParam RankUpSucceedSound;
		public static event DelegateNoParam ReceiveNewMailSound;
		public static event EventWithOneParam<int> RefreshFriendsCount;
		public static event DelegateNoParam RefreshGarage;
		public static event DelegateNoParam RefreshGarageDetail;
		public static event DelegateNoParam RefreshKartShop;
		public static event DelegateNoParam RefreshLotto;
		public static event RefreshMoneyshopHandle RefreshMoneyshopEvent;
		public static event DelegateNoParam RefreshMonth;
		public static event DelegateNoParam RefreshMyRankInfo;
		public static event RefreshPVECheckInfoPanel refreshPVECheckInfoPanel;
		public static event EventWithOneParam<PveResultUIData> RefreshPveResult;
		public static event EventWithOneParam<PvpResultUIData> RefreshPvpResult;
		public static event RefreshQuickStartBtnHandle RefreshQuickStartBtnEvent;
		public static event RefreshQuickStartHandle RefreshQuickStartEvent;
		public static event RefreshQuickStartRondomItemHandle RefreshQuickStartRondomItemEvent;
		public static event DelegateNoParam RefreshRank;
		public static event DelegateNoParam RefreshRankGem;
		public static event EventWithOneParam<bool> RefreshReslutAnim;
		public static event DelegateNoParam RefreshShop;
		public static event EventWithTwoParam<Dictionary<long, UserItem>, Dictionary<int, UserItemCount>> RefreshShopToMyBag;
		public static event RefreshSoundHandle RefreshSoundEvent;
		public static event DelegateNoParam RefreshSport;
		public static event DelegateNoParam RefreshTop;
		public static event EventWithOneParam<List<string>> RefreshTopMsg;
		public static event Action<bool> RelayServerUpdatedEvent;
		public static event ReLoginGame ReLoginGameEvent;
		public static event Action<RushItemInfo> ResetKartDetailEvent;
		public static event Action<RushItemInfo> ResetRoleDetailEvent;
		public static event OnRoomInRPKartsResponse RoomInRPKartsResp;
		public static event DelegateNoParam RushKartDetail;
		public static event DelegateNoParam RushResShop;
		public static event DelegateNoParam SelectMapSound;
		public static event SetMatchStageDisableHandle SetMatchStageDisableEvent;
		public static event SetStartButtonEnable setStartButtonEnable;
		public static event SetToCountDownHandle SetToCountDownHandleEvent;
		public static event DelegateNoParam ShieldUseSucceedSound;
		public static event ShowBingoAdvancedLotteryResult showBingoAdvancedLotteryResult;
		public static event ShowBingoNormalLotteryResult showBingoNormalLotteryResult;
		public static event ShowBingoTenAdvancedLotteryResult showBingoTenAdvancedLotteryResult;
		public static event DelegateNoParam ShowBuyRankGemPanel;
		public static event DelegateNoParam ShowCurPlayerItem;
		public static event EventWithOneParam<long> ShowCurSubRankStuff;
		public static event EventWithOneParam<long> ShowCurSubRankStuffList;
		public static event DelegateNoParam ShowDayAwardBox;
		public static event DelegateNoParam ShowFriendList;
		public static event EventWithOneParam<bool> ShowFriendListObj;
		public static event DelegateNoParam ShowGarage;
		public static event ShowLeveUp showLeveUp;
		public static event DelegateNoParam ShowMail;
		public static event showMapReward ShowMapReward;
		public static event ShowNewerTutor ShowNewerTutorEvent;
		public static event DelegateNoParam ShowPVE;
		public static event ShowPVEFriendMatch ShowPVEFriendMatchEvent;
		public static event ShowPVEFriendResult showPVEFriendResult;
		public static event DelegateNoParam ShowPVEItemChoose;
		public static event ShowPVEResult showPVEResult;
		public static event DelegateNoParam ShowPVPItemMatch;
		public static event DelegateNoParam ShowPVPTeamMatch;
		public static event DelegateNoParam ShowRank;
		public static event DelegateNoParam ShowRankList;
		public static event EventWithOneParam<long> ShowRankUp;
		public static event ShowSevenDayLoginPanel showSevenDayLoginPanel;
		public static event DelegateNoParam ShowShopItem;
		public static event DelegateNoParam ShowShopM;
		public static event ShowSilenceUIHandle ShowSilenceUIEvent;
		public static event ShowSoulHandle ShowSoulEvent;
		public static event ShowSpeedUpHandle ShowSpeedUpEvent;
		public static event EventWithOneParam<long> ShowSrcRankStuff;
		public static event EventWithOneParam<long> ShowSrcRankStuffList;
		public static event DelegateNoParam ShowStrengthItem;
		public static event DelegateNoParam ShowUserInfo;
		public static event SocketCloseHandle SocketCloseEvent;
		public static event SpawnItemGoldHandle SpawnItemGoldEvent;
		public static event StartGameHandle StartGameEvent;
		public static event EventWithOneParam<GameObject> StartMopUp;
		public static event DelegateNoParam StrengthSucceedSound;
		public static event UIItemObtainedHandle UIItemObtainedEvent;
		public static event UIItemUsedHandle UIItemUsedEvent;
		public static event UIUseItemSucessHandle UIUseItemSucessEvent;
		public static event DelegateNoParam UsePowerSound;
		
		/// <summary>
		/// The source kart id, target kart id, time and factor are forwarded in that order. Because
		/// the event is typed &lt;int, int, float, float&gt;, swapping the two ints or the two
		/// floats at a call site still compiles, so argument order must match what subscribers
		/// expect.
		/// </summary>
		public static void RaiseOnUFOApply(int srcId,int targetId,float time,float factor)
		{
			if (OnUFOApply != null) 
			{
				OnUFOApply(srcId, targetId, time, factor);
			}
		}
		
		public static void RaiseSearchFriend()
        {
            if (SearchFriendEvent1 != null)
            {
                SearchFriendEvent1();
            }
        }
        /// <summary>
        /// isRelay is forwarded untouched; the raiser neither reads it nor stores it.
        /// </summary>
        public static void RaiseForcePvpQuit(bool isRelay)
        {
            if (ForcePvpQuit != null)
            {
                ForcePvpQuit(isRelay);
            }
        }

        /// <summary>
        /// The challenge response packet is handed to every subscriber as the same object, so a
        /// change one handler makes is visible to the handlers after it.
        /// </summary>
        public static void RaiseFriendChallengeStart(ChallengeRep packet)
		{
			if (FriendChallengeStartEvent != null) 
			{
				FriendChallengeStartEvent(packet);
			}
		}


		/// <summary>
		/// TutorDisableControlEvent is a System Action&lt;bool&gt; rather than one of the custom
		/// delegate types, so any method taking one bool can subscribe. true and false are passed
		/// straight through.
		/// </summary>
		public static void RaiseTutorDisableControl(bool disable)
		{
			if (TutorDisableControlEvent != null)
			{
				TutorDisableControlEvent(disable);
			}
		}
		/// <summary>
		/// These two response events are declared among the raisers but behave like the other
		/// static events. They are System Action&lt;T&gt; types raised by RaiseRespAddItemAttrPoint
		/// and RaiseRespUpgradeSkill.
		/// </summary>
		public static event Action<AddItemAttrPointPacket> RespAddItemAttrPointEvent;
        public static event Action<UpgradeSkillPacket> RespUpgradeSkillEvent;
        /// <summary>
        /// This raises newerTutorClear, whose type happens to be GameResultHandle. The two share
        /// only the empty signature, so closing the tutorial does not raise GameResultEvent.
        /// </summary>
        public static void closeCurNewerTutor()
        {
            if (newerTutorClear != null)
            {
                newerTutorClear();
            }
        }

		public static void RaiseRespAddItemAttrPoint(AddItemAttrPointPacket p)
		{
			if(RespAddItemAttrPointEvent!=null)
			{
					RespAddItemAttrPointEvent(p);
			}
		}
		public static void RaiseRespUpgradeSkill(UpgradeSkillPacket p)
		{
			if(RespUpgradeSkillEvent!=null)
			{
				RespUpgradeSkillEvent(p);
			}
		}
		
		
		/// <summary>
		/// Each of the four OpenPvp raisers fires its own parameterless event. Nothing ties them
		/// together, so opening one mode does not notify subscribers of the others.
		/// </summary>
		public static void RaiseOpenPvpFriend()
		{
			if (OpenPvpFriendEvent != null) 
			{
				OpenPvpFriendEvent();
			}
		}
		
		public static void RaiseOpenPvpTeam()
		{
			if (OpenPvpTeamEvent != null) 
			{
				OpenPvpTeamEvent();
			}
		}
		
		public static void RaiseOpenPvpSelf()
		{
			if (OpenPvpSelfEvent != null) 
			{
				OpenPvpSelfEvent();
			}
		}
		
		public static void RaiseOpenPvpSpeed()
		{
			if (OpenPvpSpeedEvent != null) 
			{
				OpenPvpSpeedEvent();
			}
		}

		/// <summary>
		/// The result code is neither checked nor stored here, so any value, including negative or
		/// unknown codes, reaches every subscriber unchanged. The other trigger methods below work
		/// the same way.
		/// </summary>
		public static void triggerSetActiveNumberResult(int result)
		{
			if (setActiveNumberResult != null) 
			{
				setActiveNumberResult(result);
			}
		}
		
		public static void triggerSetNickNameResult(int result)
		{
			if (setNickNameResult != null) 
			{
				setNickNameResult(result);
			}
		}
		
		public static void triggerProcessFriendRequestResult(int result)
		{
			if (processFriendRequestResult != null) 
			{
				processFriendRequestResult(result);
			}
		}
		
		/// <summary>
		/// ShowKartExpressionEvent is a plain field, so besides this raiser any code may call or
		/// overwrite it. kartIndex and expressionId are both ints and are passed in that order.
		/// </summary>
		public static void RaiseShowKartExpression(int kartIndex, int expressionId)
		{
			if (ShowKartExpressionEvent != null)
			{
				ShowKartExpressionEvent(kartIndex, expressionId);
			}
		}

        public static void RaiseShowExpression(int expressionId)
        {
            if (ShowExpressionEvent != null)
            {
                ShowExpressionEvent(expressionId);
            }
        }

		/// <summary>
		/// Unlike the other raisers, this one has a fallback. When nobody handles the conversation,
		/// the end callback runs at once so the caller's continuation still happens. When there is
		/// a subscriber, invoking call becomes that subscriber's job; if none of them calls it, the
		/// continuation never runs. A null call with no subscriber does nothing.
		/// </summary>
		public static void RaiseInGameConversation(ConversationType type, ConversationEnd call)
        {
			if(InGameConversationEvent != null)
            {
				InGameConversationEvent(type, call);
            }
            else
            {
                if (call != null)
                    call();
            }
        }
		
		/// <summary>
		/// The atlas is passed as a reference along with the kart index. The handler list is the
		/// public SetTopExpressionEvent field.
		/// </summary>
		public static void RaiseSetTopExpression(int kartIndex, UIAtlas atlas)
		{
			if (SetTopExpressionEvent != null)
			{
				SetTopExpressionEvent(kartIndex, atlas);
			}
		}
		
		/// <summary>
		/// The expressionIds array is passed by reference, so all subscribers and the caller share
		/// the same array object.
		/// </summary>
		public static void RaiseSetControlExpression(int[] expressionIds, UIAtlas atlas)
		{
			if (SetControlExpressionEvent != null)
			{
				SetControlExpressionEvent(expressionIds, atlas);
			}
		}
		
		/// <summary>
		/// target is an int forwarded unchanged with the chat message; showChatPopMenu is a public
		/// field rather than an event.
		/// </summary>
		public static void RaiseShowChatPopMenu(ChatMessage messageItem,int target)
		{
			if (showChatPopMenu != null)
			{
				showChatPopMenu(messageItem, target);

			}
		}
		
		public static void RaiseFriendCreateRoom()
		{
			if (FriendCreateRoomEvent != null) 
			{
				FriendCreateRoomEvent();
			}
		}
		public static void RaiseFriendStrangerDetailReq(int userid)
		{
			if (FriendStrangerDetailReqEvent != null) 
			{
				FriendStrangerDetailReqEvent(userid);
			}
		}
		public static void RaiseOpenHead()
		{
			if (OpenHead != null) 
			{
				OpenHead();
			}
		}
		public static void RaiseOpenLotto()
		{
			if (OpenLotto != null) 
			{
				OpenLotto();
			}
		}

		/// <summary>
		/// isGold and isContinue are ints used as flags and are forwarded as received, so values
		/// other than 0 and 1 pass through unchanged.
		/// </summary>
		public static void RaiseOpenDoLotto(int isGold,int isContinue)
		{
			if (OpenDoLotto != null) 
			{
				OpenDoLotto(isGold,isContinue);
			}
		}

		public static void RaiseOpenRP()
		{
			if (OpenRPEvent != null) 
			{
				OpenRPEvent();
			}
		}

     
        /// <summary>
        /// from and dest are scene names passed in that order to an Action&lt;string, string&gt;.
        /// Since both are strings, the compiler will not catch them being swapped at a call site.
        /// </summary>
        public static void RaiseChangeScene(string from, string dest)
        {
            if (ChangeSceneEvent != null)
            {
                ChangeSceneEvent(from, dest);
            }
        }
		
		public static void RaiseMatchBuyItem()
		{
			if (MatchBuyItemEvent != null) 
			{
				MatchBuyItemEvent();
			}
		}
		
		
		/// <summary>
		/// This works like the Raise methods on the EnableItemHandleEvent field. Because that field
		/// is public, a handler can also be reached directly through it, bypassing this method.
		/// </summary>
		public static void EnableItemButton(bool active)
        {
            if (EnableItemHandleEvent != null)
            {
                EnableItemHandleEvent(active);
            }
        }
		
		public static void RaiseWaitHintEvent(bool active)
		{
			if(WaitHintEvent != null)
			{
				WaitHintEvent(active);
			}
		}
		
		/// <summary>
		/// targetIndexArray is an array, so every subscriber receives the same array object. A
		/// change made by one handler is seen by later handlers and by the caller.
		/// </summary>
		public static void RaiseTeamWorkDeploy(GameItem item, int sourceIndex, int[] targetIndexArray)
		{
			if(TeamWorkDeployEvent != null)
			{
				TeamWorkDeployEvent(item, sourceIndex, targetIndexArray);
			}
		}

		/// <summary>
		/// A reset is keyed only by the source index, with no item. This event is independent of
		/// TeamWorkDeployEvent, so raising it does not notify deploy subscribers.
		/// </summary>
		public static void RaiseTeamWorkReset(int sourceIndex)
		{
			if(TeamWorkResetEvent != null)
			{
				TeamWorkResetEvent(sourceIndex);
			}
		}
		
		public static void RaiseControlChange()
		{
			if (ControlChangeEvent != null)
			{
				ControlChangeEvent();
			}
		}
		
		
        public static void RaiseInitBubbleUi()
        {
            if (InitBubbleUiEvent != null)
            {
                InitBubbleUiEvent();
            }
        }
		
		public static void PlaySelectMapSound()
		{
		}
		
		public static void PlayEnterDoorSound()
		{
		}
		
		public static void PlayUseDoorSound()
		{
		}
		
		public static void PlayKartTireClickSound()
		{
		}
		
		public static void PlayKartBodyClickSound()
		{
		}
		
		public static void PlayKartEngineClickSound()
		{
		}
		
		public static void PlayKartSlideSound()
		{
		}
		
		public static void PlayBeginSprintSound()
		{
		}
		
		public static void PlayRankUpingSound()
		{
		}
		
		public static void PlayRankUpSucceedSound()
		{
		}
		
		public static void PlayRankUpFailedSound()
		{
		}
		
		public static void PlayPlayerLevelUpSound()
		{
		}
		
		public static void PlayStrengthSucceedSound()
		{
			
		}
		
		
		public static void PlayUsePowerSound()
		{
		}
		
		public static void PlayReceiveNewMailSound()
		{
		}
		
		public static void PlayShieldUseSucceedSound()
		{
		}
		
		public static void PlayBeAimedSound()
		{
		}
		
		
		public static void PlayOnFxLoaded()
		{
		}
		
		
		/// <summary>
		/// This Play method does invoke its event. PlayerClickSound and ButtonClickSound are
		/// separate lists, so a handler on one does not fire for the other.
		/// </summary>
		public static void PlayPlayerClickSound()
		{
			if (PlayerClickSound != null)
			{
				PlayerClickSound();
			}
		}
		
		public static void PlayButtonClickSound()
		{
			if (ButtonClickSound != null)
			{
				ButtonClickSound();
			}
		}

        
        public static void RaiseSingleGameEnd()
        {
            if (SingleGameEndEvent != null)
            {
                SingleGameEndEvent();
            }
        }
		
		public static void RaisePresentOilReq(int userid)
		{
			if (PresentOilReqEvent != null) 
			{
				PresentOilReqEvent(userid);
			}
		}


        /// <summary>
        /// The defaults give an OK box with time 0 and no callbacks, and the values are passed as
        /// given. If nothing is subscribed the message is dropped and neither ok nor cancle is ever
        /// invoked, so code that continues only inside ok would not resume.
        /// </summary>
        public static void RaiseMessageBox(string message, POPUP_MSG_TYPE type = POPUP_MSG_TYPE.OK, float time = 0f, MessageCallBack ok = null, MessageCallBack cancle = null)
        {
            if (Message_Box_Event != null)
            {
                Message_Box_Event(message, type, time, ok, cancle);
            }
        }

        /// <summary>
        /// This takes the same arguments and defaults as RaiseMessageBox but goes to
        /// Message_Box_HideNextMsg_Event, a separate subscriber list.
        /// </summary>
        public static void RaiseMessageBoxHideNext(string message, POPUP_MSG_TYPE type = POPUP_MSG_TYPE.OK, float time = 0f, MessageCallBack ok = null, MessageCallBack cancle = null)
        {
            if (Message_Box_HideNextMsg_Event != null)
            {
                Message_Box_HideNextMsg_Event(message, type, time, ok, cancle);
            }
        }

        /// <summary>
        /// A null target reaches subscribers unchanged, since the raiser does not check it.
        /// </summary>
        public static void RaiseMessageBoxDynamic(string message, float time, Transform target)
        {
            if (MessageBoxDynamicEvent != null)
            {
                MessageBoxDynamicEvent(message, time, target);
            }
        }


        public static void RaiseShowMask(bool show)
		{
			if (ShowMaskEvent != null) 
			{
				ShowMaskEvent(show);
			}
		}
		
		/// <summary>
		/// kartid is not checked against KartManager here, unlike in RaiseItemApplyed, so an
		/// out-of-range index reaches subscribers as is.
		/// </summary>
		public static void RaiseKartReset(int kartid, Vector3 pos, Quaternion rot, bool isFlush, bool isResetVel)
		{
            if (KartResetEvent != null)
                KartResetEvent(kartid, pos, rot, isFlush, isResetVel);
		}
		
        public static void RaiseKartGenerated(Animation anim)
		{
			if(KartGeneratedEvent != null)
			{
				KartGeneratedEvent(anim);
			}
		}

		/// <summary>
		/// The race type is stored in LogicManage.getLogicManage.selectType before the event fires,
		/// so handlers reading selectType already see the new value. The store sits inside the null
		/// check, so with no subscriber selectType keeps its old value.
		/// </summary>
		public static void RaiseFreshRaceTypeItem(RaceType type)
		{
			if (freshRaceTypeItemEvent != null) 
			{
				LogicManage.getLogicManage.selectType = type;
				freshRaceTypeItemEvent(type);
			}
		}

		public static void RaiseRandomMatchItem()
		{
			if (RandomMatchItemEvent != null) 
			{
                    RandomMatchItemEvent();
			}
		}

		/// <summary>
		/// The quality level is an int forwarded without range checks.
		/// </summary>
		public static void RaiseQualityChanged(int quality)
		{
			if (QualityChangedEvent != null) 
			{
				QualityChangedEvent(quality);
			}
		}

		public static void RaiseRefreshMapReward()
		{
			if(RefreshMapRewardEvent != null)
			{
				RefreshMapRewardEvent();
			}
		}

		/// <summary>
		/// Despite the On prefix this is a raiser. It fires the ShowMapReward event, whose delegate
		/// type is showMapReward, and forwards type and num unchanged.
		/// </summary>
		public static void OnShowMapReward(int type, int num)
		{
			if(ShowMapReward != null)
			{
				ShowMapReward(type, num);
			}
		}

		public static void RaiseClickSign(bool active)
		{
			if(ClickSignEvent != null)
			{
				ClickSignEvent(active);
			}
		}

		/// <summary>
		/// The position is a Vector3 struct, so each subscriber gets its own copy along with the
		/// active flag.
		/// </summary>
		public static void RaiseRedAimingEvent(bool active, Vector3 position)
		{
			if(RedAimingEvent != null)
			{
				RedAimingEvent(active, position);
			}
		}
		/// <summary>
		/// dest comes before self in the parameter list. Both are KartBasicController, so swapping
		/// them compiles silently. hasRocket is forwarded as given.
		/// </summary>
		public static void RaiseRocketAmingEvent(KartBasicController dest, KartBasicController self, bool hasRocket)
		{
			if(RocketAmingEvent != null)
			{
				RocketAmingEvent(dest, self, hasRocket);
			}
		}
		
		
		/// <summary>
		/// The item id and the limit are forwarded as two ints in that order, with no check that
		/// the limit is positive.
		/// </summary>
		public static void RaiseRefreshMoneyShop(int id, int limit)
		{
			if(RefreshMoneyShop != null)
			{
				RefreshMoneyShop(id, limit);
			}
		}

		public static void RaiseSelectMoneyShopType(MONEY_SHOP_TYPE type)
		{
			if (selectMoneyShopType != null) 
			{
				selectMoneyShopType(type);
			}
		}

		public static void RaiseCloseDetail(bool all)
		{
			if(CloseDetailEvent != null)
			{
				CloseDetailEvent(all);
			}
		}
		
		public static void triggerShowLeveUp(Transform parent)
		{
			if (showLeveUp != null) 
			{
				showLeveUp(parent);
			}
		}
		
		public delegate void ChangeLapHandle(int lap);
		public static event BonusStackHandle ChangeLapEvent;
		/// <summary>
		/// ChangeLapEvent is separate from GameLapChangedEvent, which RaiseGameLapChanged fires, so
		/// a lap change reaches only the listeners of the raiser that was called.
		/// </summary>
		public static void RaiseChangeLap(int lap)
		{
			if (ChangeLapEvent != null) {
				ChangeLapEvent(lap);
			}
		}
		
		public static void EventLoginFinish(ResourceLoadScene.RLSCENE_CHECK_STATUS state)
		{
			if (LoginFinishEvent != null) {
				LoginFinishEvent(state);		
			}
		}
        /// <summary>
        /// bIsMPLogin is an int flag rather than a bool. It is forwarded untouched, so values other
        /// than 0 and 1 reach subscribers as they are.
        /// </summary>
        public static void EventLoginGameRequest(int bIsMPLogin)
		{
			if (LoginGameEvent != null) {
				LoginGameEvent(bIsMPLogin);
			}	
		}

		public static void EventReLoginGameRequest()
		{
			if (ReLoginGameEvent != null) {
				ReLoginGameEvent();
			}	
		}

	
		public static void RaiseBackToMainMenu()
		{
            if (BackToMainMenuEvent != null)
            {
                BackToMainMenuEvent();
            }
		}
		
		public static void RaiseEnterRoom()
		{
			if(EnterRoomEvent != null)
			{
				EnterRoomEvent();
			}
		}
		
		public static void RaiseFreshRandomPlayerDeatil()
		{
			if(FreshRandomPlayerDeatilEvent != null)
			{
				FreshRandomPlayerDeatilEvent();
			}
		}
		
		public static void RaiseRefreshPVEMatchItem()
		{
			if(RefreshPVEMatchItem != null)
			{
				RefreshPVEMatchItem();
			}
		}
		
		public static void RaiseReturnMainFromRoom()
		{
			if (ReturnMainFromRoom != null) {
				ReturnMainFromRoom();
			}
		}
		
		public static void ShowChatWithFriend(FriendInfo info)
		{
			if (chatWithFriend != null) 
			{
				chatWithFriend(info);
			}
		}

		/// <summary>
		/// The FriendInfo goes to setFriendInfotofight, a separate list from chatWithFriend even
		/// though both events use the chatDialogShowWithFriend delegate type.
		/// </summary>
		public static void FriendInfotofight(FriendInfo info)
		{
			if(setFriendInfotofight != null)
			{
				setFriendInfotofight(info);
			}
		}
		
		public static void MacthStart()
		{
			if (MacthStartEvent != null) 
			{
				MacthStartEvent();
			}
		}
		public static void MacthTracChange()
		{
			if (MacthTracChangeEvent != null) 
			{
				MacthTracChangeEvent();
			}
		}
		/// <summary>
		/// Handlers run first, then LogicManage.netWaitting is set true, and both happen only when
		/// someone has subscribed. A handler that reads netWaitting during the call still sees the
		/// previous value. In this class the flag is cleared again only by RaiseResCreateTeam and
		/// RaiseResQuickStart, so it stays true until one of them runs.
		/// </summary>
		public static void RaiseReqCreateTeam(Req_Create_Team_Data data)
		{
			if (reqCreateTeamEvent != null) {
				reqCreateTeamEvent(data);
				LogicManage.netWaitting = true;
			}
		}

		/// <summary>
		/// Subscribers are told first; only then is netWaitting cleared and the response stored in
		/// LogicManage.getLogicManage.res_Create_Team_Data. A handler that reads
		/// res_Create_Team_Data during the event therefore gets the previous response, not data.
		/// When no one has subscribed, nothing is cleared or stored.
		/// </summary>
		public static void RaiseResCreateTeam(Res_Create_Team_Data data)
		{
			if (resCreateTeamEvent != null) {
				resCreateTeamEvent(data);
				LogicManage.netWaitting = false;
				LogicManage.getLogicManage.res_Create_Team_Data = data;
			}
		}

		/// <summary>
		/// Like RaiseReqCreateTeam, this sets netWaitting after the handlers have run. It also
		/// resets LogicManage.getLogicManage.teamMember to false, and again does both only when a
		/// subscriber exists, so handlers see both flags as they were before the call.
		/// </summary>
		public static void RaiseReqQuickStart(Req_Quick_Start_Data data)
		{
			if (reqQuickStartEvent != null) {
				reqQuickStartEvent(data);
				LogicManage.netWaitting = true;
				LogicManage.getLogicManage.teamMember = false;
			}
		}

		/// <summary>
		/// netWaitting is cleared after the handlers run. Unlike RaiseResCreateTeam, the response
		/// data is not stored in LogicManage.
		/// </summary>
		public static void RaiseResQuickStart(Res_Quick_Start_Data data)
		{
			if (resQuickStartEvent != null) {
				resQuickStartEvent(data);
				LogicManage.netWaitting = false;
			}
		}

		/// <summary>
		/// wName, the float wTime and the int mtime are forwarded in that order. The two times are
		/// different types and are not converted into one another here.
		/// </summary>
		public static void RushPveMapRankInfo(string wName, float wTime, int mtime)
		{
			if(setRushPveMapRankInfo != null)
			{
				setRushPveMapRankInfo(wName, wTime, mtime);
			}
		}
		
		
		
		public static void RaiseSetRoomPlayerInfoLst()
		{
			if (SetRoomPlayerInfoLst != null) {
				SetRoomPlayerInfoLst();
			}
		}
		
		/// <summary>
		/// The clicked ShopItem is passed as received; a null item would reach handlers unchanged.
		/// </summary>
		public static void RaiseShopOnItemClick(ShopItem item)
		{
			if (ShopOnItemClick != null) {
				ShopOnItemClick(item);
			}
		}
		
		public static void RaiseShowFriendListObj(bool visible)
		{
			if (ShowFriendListObj != null) {
				ShowFriendListObj(visible);
			}
		}

        public static void RaiseOnSetNameIllegal(int code)
        {
            if (onSetNameIllegal != null) 
            {
                onSetNameIllegal(code);
            }
        }
        
        public static void RaiseOnSetNameSuccess(UpdateNameRep rep)
        {
            if (onSetNameSuccess != null) 
            {
				onSetNameSuccess(rep);
            }
        }
        
        public static void RaiseOnReciveChatMassage(ReciveChatMessagePacket packet)
        {
            if (onReciveChatMassage != null)
            {
                onReciveChatMassage(packet);
            }
        }
        
        public static void RaiseOnReciveChatMassageInRoom(ReciveMessageInRoomPacket packet)
        {
            if (onReciveChatMassageInRoom != null)
            {
                onReciveChatMassageInRoom(packet);
            }
        }

        public static void RaiseOnConnectServerFail(RushServerType type)
        {
            if (connectServerFail != null) {
                connectServerFail(type);
            }
        }

		public static void RaiseShowMail()
		{
			if(ShowMail != null)
			{
				ShowMail();
			}
		}

		public static void triggerDestoryMailPanel()
		{
			if(destoryMailPanel != null)
			{
				destoryMailPanel();
			}
		}

		public static void CloseMailBox()
		{
			if(CloseMailBoxEvent != null)
			{
				CloseMailBoxEvent();
			}
		}
		
		/// <summary>
		/// The uid is forwarded as an int. The separate RefreshMail, RefreshMailCount and
		/// DeleteMail events all take an int, so the right raiser must be chosen because the
		/// compiler cannot tell the meanings apart.
		/// </summary>
		public static void RaiseRefreshMail(int uid)
		{
			if(RefreshMail != null)
			{
				RefreshMail(uid);
			}
		}

		public static void RaiseRefreshMailCount(int count)
		{
			if(RefreshMailCount != null)
			{
				RefreshMailCount(count);
			}
		}

		public static void RaiseGainPveFall(int mapid, int subid)
		{
			if(GainPveFallEvent != null)
			{
				GainPveFallEvent(mapid, subid);
			}
		}

		/// <summary>
		/// The result list is passed by reference, so all subscribers share one list. Removing
		/// items in one handler changes what the next handler sees.
		/// </summary>
		public static void triggerGetMailItemsResult(List<GetMailItemsResultData> data)
		{
			if(getMailItemsResult != null)
			{

				getMailItemsResult(data);
			}
		}

		/// <summary>
		/// This is separate from triggerGetMailItemsResult even though both take a
		/// List&lt;GetMailItemsResultData&gt;, so a handler attached to one is not called for the
		/// other.
		/// </summary>
		public static void triggerGetAllMailItemsResult(List<GetMailItemsResultData> data)
		{
			if(getAllMailItemsResult != null)
			{
				getAllMailItemsResult(data);
			}
		}

		public static void OilVisible()
		{
			if(OilVisibleEvent != null)
			{
				OilVisibleEvent();
			}
		}

		public static void GameRoomVisible()
		{
			if(GameRoomVisibleEvent != null)
			{
				GameRoomVisibleEvent();
			}
		}
        public static void RaiseShowGameHint()
        {
            if(ShowGameHintEvent != null)
            {
                ShowGameHintEvent();
            }
        }

		public static void HideOther_GameResult()
		{
			if(HideOtherGameResultEvent != null)
			{
				HideOtherGameResultEvent();
			}
		}

		public static void triggerPlayCostOilAnimation()
		{
			if(playCostOilAnimation != null)
			{
				playCostOilAnimation();
			}
		}

		public static void RaisePlayFangyingAnimation(string name)
		{
			if(playFangyingAnimation != null)
			{
				playFangyingAnimation(name);
			}
		}

		public static void RaisePlayMainMenuToPVEAnimation()
		{
			if(playMainMenuToPVEAnimation!=null)
			{
				playMainMenuToPVEAnimation();
			}
		}
		public static void RaisePlayPVEToMainMenuAnimation()
		{
			if(playPVEToMainMenuAnimation!=null)
			{
				playPVEToMainMenuAnimation();
			}
		}
		
		
		
		
		public static void RaiseGameOver()
		{
            if (GameOverEvent != null)
            {
                GameOverEvent();
            }
		}
		
		/// <summary>
		/// TelvimexUtil.ClearResourcesCache runs first and unconditionally, even when no subscriber
		/// exists, so every ready countdown clears that cache whether or not any listener is
		/// attached. Only then is the time passed on.
		/// </summary>
		public static void RaiseGameReadyCount(float time)
		{
			TelvimexUtil.ClearResourcesCache();
			if(GameReadyCountEvent != null)
				GameReadyCountEvent(time);
		}
		
		public static void RaiseGameEndCount(float time)
		{
			if(GameEndCountEvent != null)
				GameEndCountEvent(time);
		}
		
		public static void RaisePVPMatching(bool show)
		{
			if(PVPMatchingEvent != null)
			{
				PVPMatchingEvent(show);
			}
		}
		
		public static void RoomStartGame()
		{
			if(RoomStartGameEvent != null)
			{
				RoomStartGameEvent();
			}
		}
		

		public static void RaiseRefreshLotto()
		{
			if(RefreshLotto != null)
			{
				RefreshLotto();
			}
		}
		
		/// <summary>
		/// WindowCreateHandle returns a GameObject, but this raiser discards it. Callers that need
		/// the window object use RaiseWindowVisible instead.
		/// </summary>
		public static void RaiseWindowCreate(UISTATE state)
		{
			if (WindowCreateEvent != null) {
				WindowCreateEvent(state);
			}
		}
		
		/// <summary>
		/// This returns the GameObject from WindowVisibleEvent, or null when no subscriber exists.
		/// With several subscribers, a multicast delegate returns the value of the last one invoked
		/// and earlier results are lost, so callers must handle a null result.
		/// </summary>
		public static GameObject RaiseWindowVisible(UISTATE state, bool visible)
		{
			if (WindowVisibleEvent != null) {
				return WindowVisibleEvent(state, visible);
			}


			return null;
		}
		
		/// <summary>
		/// This is shorthand for a 0.3 transition on both sides. For example, RaiseUiChange(a, b)
		/// reaches subscribers as (a, b, 0.3f, 0.3f).
		/// </summary>
		public static void RaiseUiChange(UISTATE starui, UISTATE desui)
		{
			if (UiChangeEvent != null) {
				UiChangeEvent(starui, desui, 0.3f, 0.3f);
			}
		}
		/// <summary>
		/// The explicit-time overload passes startime and destime untouched. Zero or negative times
		/// are not rejected here.
		/// </summary>
		public static void RaiseUiChange(UISTATE starui, UISTATE desui, float startime, float destime)
		{
			if (UiChangeEvent != null) {
				UiChangeEvent(starui, desui, startime, destime);
			}
		}
		
		public static void RaiseWindowsDestroyAll()
		{
			if (WindowsDestroyAllEvent != null) {
				WindowsDestroyAllEvent();
			}
		}
		public static void RaiseWindowsVisibleAll(bool vis)
		{
			if (WindowsVisibleAllEvent != null) {
				WindowsVisibleAllEvent(vis);
			}
		}
		
		public static void RaiseWindowDestroy(UISTATE state)
		{
			if (WindowDestroyEvent != null) {
				WindowDestroyEvent(state);
			}
		}
		
		public static void RaiseLoadingVisible(bool vis)
		{
			if (LoadingVisibleEvent != null)
			{
				LoadingVisibleEvent(vis);
			}
		}
		
		public static void RaiseLoadingSpriteVisible(bool vis)
		{
			if (LoadingSpriteVisibleEvent != null)
			{
				LoadingSpriteVisibleEvent(vis);
			}
		}
		
		/// <summary>
		/// progress is forwarded as given, without clamping, along with the content text.
		/// </summary>
		public static void RaiseLoadingProgress(string content, float progress)
		{
			if (LoadingProgressEvent != null)
			{
				LoadingProgressEvent(content, progress);
			}
		}
		
		public static void RaiseLoadingOverrideVisible(bool vis)
		{
			if (LoadingOverrideVisibleEvent != null)
			{
				LoadingOverrideVisibleEvent(vis);
			}
		}
		
		public static void RaiseUIUseItemSucess(int slot)
		{
			if (UIUseItemSucessEvent != null)
			{
				UIUseItemSucessEvent(slot);
			}
		}
		
		/// <summary>
		/// The slot index and item are forwarded as a pair. Unlike RaiseItemObtained, GameItem.NONE
		/// is not filtered out here.
		/// </summary>
		public static void RaiseUIItemObtained(int slot, GameItem item)
		{
			if (UIItemObtainedEvent != null)
			{
				UIItemObtainedEvent(slot, item);
			}
		}
		
		public static void RaiseUIItemUsed(int slot)
		{
			if (UIItemUsedEvent != null)
			{
				UIItemUsedEvent(slot);
			}
		}

	
		public static void RaiseBoomSign()
		{
			if (BoomSignEvent != null)
			{
				BoomSignEvent();
			}
		}
		
		public static void RaiseWarningSign()
		{
			if (WarningSignEvent != null)
			{
				WarningSignEvent();
			}
		}

		public static void RaiseBananaSign()
		{
			if (BananaSignEvent != null)
			{
				BananaSignEvent();
			}
		}
		
		public static void RaiseWaterSign()
		{
			if (WaterSignEvent != null)
			{
				WaterSignEvent();
			}
		}

		public static void RaiseUfoSign()
		{
			if (UfoSignEvent != null)
			{
				UfoSignEvent();
			}
		}

		public static void RaiseRandomItem(bool show)
		{
			if(RandomItemEvent != null)
			{
				RandomItemEvent(show);
			}
		}

		/// <summary>
		/// This sign event is independent of the shield animation and sound in RaiseItemApplyed,
		/// which never raises ShieldSignEvent.
		/// </summary>
		public static void RaiseShieldSign(bool isShield)
		{
			if (ShieldSignEvent != null)
			{
				ShieldSignEvent(isShield);
			}
		}
		
		public static void RaiseSirenSign()
		{
			if (SirenSignEvent != null)
			{
				SirenSignEvent();
			}
		}

		/// <summary>
		/// ItemUsedEvent and ItemUsedSingleEvent share a signature but not a subscriber list. The
		/// caller chooses which group is told by choosing the raiser.
		/// </summary>
		public static void RaiseItemUsed(GameItem item, ItemParam param)
		{
			if (ItemUsedEvent != null)
			{
				ItemUsedEvent(item, param);
			}			
		}

		public static void RaiseItemUsedSingle(GameItem item, ItemParam param)
		{
			if (ItemUsedSingleEvent != null) {
				ItemUsedSingleEvent(item, param);
			}
		}

		public static void RaiseItemHitSign(GameItem item)
		{
			if (ItemHitSignEvent != null){
				ItemHitSignEvent(item);
			}
		}

		public static void RaiseItemWarningSign(GameItem item)
		{
			if (ItemWarningSignEvent != null) 
			{
				ItemWarningSignEvent(item);
			}
		}

		/// <summary>
		/// This decides whether an item that hits targetId is absorbed before anyone is told of the
		/// hit. The checks run in a fixed order: black angel item, HasGuard, HasGoldenGuard,
		/// Unstoppable, IsCanDefence. The first check that covers the item returns its GuardType
		/// without raising ItemApplyedEvent. Only when every check lets the item pass, or targetId
		/// is not a valid kart, are subscribers told and GuardType.none returned. senderAttack
		/// defaults to 0 and is only forwarded.
		/// </summary>
		public static GuardType RaiseItemApplyed(int senderId, int targetId, GameItem item,float senderAttack = 0)
		{
			// For an invalid target index, all defence checks are skipped and the hit goes
			// straight to subscribers, so the caller gets none without any kart having been looked
			// up.
			if(KartManager.Instance.IsValidKart(targetId))
			{
				var targetKart = KartManager.Instance.goKart_[targetId];
				// A kart holding a GoItemBlackAngel item blocks the widest list, 13 items
				// including OCTOPUS, WEIGHT and SHIT, which the guard checks below do not cover.
				// An item missing from this list is not let through at once; it falls through to
				// the checks that follow.
				if (targetKart.controller_.ItemTypeExists(typeof(GoItemBlackAngel))) {
					switch (item) {
					case GameItem.BANANA:
					case GameItem.WATER_FLY:
					case GameItem.WATER_BOMB:
					case GameItem.WATER_MISSILE:
					case GameItem.ROCKET:
					case GameItem.TRACE_ROCKET:
					case GameItem.OCTOPUS:
					case GameItem.WEIGHT:
					case GameItem.SHIT:
					case GameItem.BOMB:
					case GameItem.GOLDEN_ROCKET:
					case GameItem.GIANT_UFO:
					case GameItem.POISON_WATER_BOMB:
						targetKart.controller_.showSheidAnimation();
						// The shield sound plays only when the target is the local kart at
						// PLAYER_KART_IDX, while the animation plays for any kart.
						if(targetId == KartManager.PLAYER_KART_IDX)
							RaiseSoundPlayed(SoundController.FxType.SHIELD, true);
						return GuardType.blackshield;
					}
				}
				// HasGuard covers nine items and leaves out GOLDEN_ROCKET, OCTOPUS, WEIGHT and
				// SHIT. Because this check comes before Unstoppable, a ROCKET hitting a kart that
				// is both guarded and Unstoppable returns shield, not invincible.
				if (targetKart.controller_.HasGuard()) {
					switch (item) {
					case GameItem.BANANA:
					case GameItem.WATER_FLY:
					case GameItem.WATER_BOMB:
					case GameItem.WATER_MISSILE:
					case GameItem.ROCKET:
					case GameItem.TRACE_ROCKET:
					case GameItem.GIANT_UFO:
					case GameItem.POISON_WATER_BOMB:
					case GameItem.BOMB:
						targetKart.controller_.showSheidAnimation();
						if(targetId == KartManager.PLAYER_KART_IDX)
							RaiseSoundPlayed(SoundController.FxType.SHIELD, true);
						return GuardType.shield;
					}
				}
				// The golden guard list is the guard list plus GOLDEN_ROCKET, so a golden rocket
				// gets past an ordinary guard but is stopped here. Both checks return
				// GuardType.shield, so callers cannot tell which guard blocked the item.
				if (targetKart.controller_.HasGoldenGuard()) 
				{
					switch (item) 
					{
					case GameItem.BANANA:
					case GameItem.WATER_FLY:
					case GameItem.WATER_BOMB:
					case GameItem.WATER_MISSILE:
					case GameItem.ROCKET:
					case GameItem.TRACE_ROCKET:
					case GameItem.BOMB:
					case GameItem.GIANT_UFO:
					case GameItem.POISON_WATER_BOMB:
					case GameItem.GOLDEN_ROCKET:
						targetKart.controller_.showSheidAnimation();
						if(targetId == KartManager.PLAYER_KART_IDX)
							RaiseSoundPlayed(SoundController.FxType.SHIELD, true);
						return GuardType.shield;
					}
				}
				// Unstoppable stops seven items: ROCKET, TRACE_ROCKET, BOMB, GOLDEN_ROCKET,
				// WEIGHT, WATER_FLY and WATER_BOMB. Unlike the guard checks, it plays no shield
				// animation or sound. A BANANA, for example, passes this check.
				if (targetKart.controller_.Unstoppable) {
					switch (item) {
					case GameItem.ROCKET:
					case GameItem.TRACE_ROCKET:
					case GameItem.BOMB:
					case GameItem.GOLDEN_ROCKET:
						return GuardType.invincible;
					case GameItem.WEIGHT:
					case GameItem.WATER_FLY:
					case GameItem.WATER_BOMB:
						return GuardType.invincible;
					}
				}
				// In this last defence the kart's controller decides per item. A yes shows the
				// shield animation but plays no sound, even for the player kart, and returns
				// skill. For example, an OCTOPUS on a kart with only a golden guard misses the
				// golden list and Unstoppable and lands here.
				if (targetKart.controller_.IsCanDefence(item))
				{
					targetKart.controller_.showSheidAnimation();
					return GuardType.skill;
				}
			}

			// This is reached only when nothing above blocked the item. With no subscriber the hit
			// is still reported to the caller as none, so the return value does not say whether
			// anyone handled it.
			if (ItemApplyedEvent != null)
			{
                ItemApplyedEvent(senderId, targetId, item, senderAttack);
			}
			return GuardType.none;
		}

		public static void RaiseBeAttacked(GameItem item)
		{
			if (BeAttacked != null) {
				BeAttacked(item);
			}
		}

		/// <summary>
		/// GameItem.NONE is filtered out, so an empty pickup never reaches subscribers. The check
		/// runs before the null test, but either failing skips the call.
		/// </summary>
		public static void RaiseItemObtained(int playerid, GameItem item)
		{
			if (item != GameItem.NONE && ItemObtainedEvent != null) {
				ItemObtainedEvent(playerid, item);
			}
		}

		/// <summary>
		/// This applies the same NONE filter to a separate list, so the two groups of subscribers
		/// can be told at different points around skill processing without seeing each other's
		/// calls.
		/// </summary>
		public static void RaiseItemObtainedBeforeSkill(int playerid, GameItem item)
		{
			if (item != GameItem.NONE && ItemObtainedBeforeSkillEvent != null) {
				ItemObtainedBeforeSkillEvent(playerid, item);
			}
		}

		/// <summary>
		/// addable defaults to true. RaiseItemApplyed also passes true explicitly for the shield
		/// sound.
		/// </summary>
		public static void RaiseSoundPlayed(SoundController.FxType fx, bool addable = true)
		{
			if (SoundPlayedEvent != null) {				
				SoundPlayedEvent(fx, addable);
			}
		}

		/// <summary>
		/// The two flags are forwarded in order as sort then reselect. Both are bools, so swapping
		/// them at a call site compiles silently.
		/// </summary>
		public static void RaiseRefreshFriend(bool needSort, bool needreselect)
		{
			if(RefreshFriend != null)
			{
				RefreshFriend(needSort, needreselect);
			}
		}

		public static void RaiseUpdateActivityInfo()
		{
			if(HideActivityInfo != null)
			{
				HideActivityInfo();
			}
		}
        
        public static void RaiseRefreshMyRankInfo()
        {
            if (RefreshMyRankInfo != null) {
                RefreshMyRankInfo();	
            }
        }

        public static void RaiseRefreshSport()
        {
            if (RefreshSport != null) {
                RefreshSport();
            }
        }

        public static void RaiseRefreshQuickStartBtn()
        {
            if (RefreshQuickStartBtnEvent != null) {
                RefreshQuickStartBtnEvent();
            }
        }

        public static void RaiseRefreshQuickStart(int result)
        {
            if (RefreshQuickStartEvent != null) {
                RefreshQuickStartEvent(result);
            }
        }

		public static void RaiseItemClickCount()
		{
			if(ItemClickCountEvent != null)
			{
				ItemClickCountEvent();
			}
		}
		
		public static void RaiseRefreshPlayer(RushChangeCarPacket p)
		{
			if(RefreshPlayerEvent!= null)
			{
				RefreshPlayerEvent(p);
			}
		}

		/// <summary>
		/// rank and type are forwarded together. ShowSubRankStuff and ShowSubRankStuffList are
		/// separate lists with the same signature, so a handler attached to one does not fire for
		/// the other.
		/// </summary>
		public static void RaiseShowSubRankStuff(KART_RANK rank, ITEM_TYPE type)
		{
			if(ShowSubRankStuff != null)
				ShowSubRankStuff(rank, type);
		}
		
		public static void RaiseShowSubRankStuffList(KART_RANK rank, ITEM_TYPE type)
		{
			if (ShowSubRankStuffList != null)
				ShowSubRankStuffList(rank, type);
		}
		
		public static void RaiseOnBagItemRefreshed()
		{
			if (onBagItemRefreshed != null)
			{
				onBagItemRefreshed();
			}
		}

		public static void RaiseOnBagItemSaled()
		{
			if (onBagItemSaled != null) 
			{
				onBagItemSaled();
			}
		}
		
		/// <summary>
		/// The question list is passed by reference, so every subscriber reads the caller's list
		/// rather than a copy.
		/// </summary>
		public static void RaiseQuestionReceived(List<RushQAGetPacket.Question> questlist)
		{
			if(OnQuestionReceived != null)
			{
				OnQuestionReceived(questlist);
			}
		}
		
		
		/// <summary>
		/// The source and sub car raisers carry a long car uid and feed two independent events, so
		/// selecting one car does not notify subscribers of the other.
		/// </summary>
		public static void RaiseOnSrcCarSelected(long carUid)
		{
			if (OnSrcCarSelected != null) {
				OnSrcCarSelected(carUid);
			}
		}
		public static void RaiseOnSubCarSelected(long carUid)
		{
			if (OnSubCarSelected != null) {
				OnSubCarSelected(carUid);
			}
		}

		public static void RaiseShowRankUpSucceedEnd()
		{
			if (ShowRankUpSucceedEnd != null) {
				ShowRankUpSucceedEnd();
			}
		}
		
		/// <summary>
		/// The item uuid is a long while the item id is an int. The raiser keeps both and forwards
		/// them with the text and time in the delegate's order.
		/// </summary>
		public static void RaiseShowRankUpSucceed(string text, long uuitemId, int itemid, float time)
		{
			if (ShowRankUpSucceed != null) {
				ShowRankUpSucceed(text, uuitemId, itemid, time);
			}
		}
		
		public static void RaiseMainMenu(MenuScene.REFRESH_CONTENT contents)
		{
			if (EventMainMenu != null) {
				EventMainMenu(contents);
			}
		}

        public static void RaiseMainMenuShow(MAIN_MANU menu)
        {
            if (EventMainMenuShow != null) {
                EventMainMenuShow(menu);
            }
        }

		public static void RaiseOnRankUpSucceed(RushItemInfo info)
		{
			if(OnRankUpSucceed != null)
			{
				OnRankUpSucceed(info);
			}
		}
		
		public static void RaiseShowMoneyBuyUI(CARD_TYPE type)
		{
			if(ShowMoneyBuyUI != null)
			{
				ShowMoneyBuyUI(type);
			}
		}
		
		public static void RaiseShowBuyUi(int type)
		{
			if (ShowBuyUi != null)
			{
				ShowBuyUi(type);
			}
		}
		
		public static void RaiseShowCompoundProduct(List<ProductInfo> productInfos)
		{
			if(ShowCompoundProduct != null)
			{
				ShowCompoundProduct(productInfos);
			}
		}
		
		public static void RaiseShowDecomposeProduct(List<ProductInfo> productInfos)
		{
			if(ShowDecomposeProduct != null)
			{
				ShowDecomposeProduct(productInfos);
			}
		}
		
		/// <summary>
		/// TeamBonusSpot.AfterLighting runs after every subscriber has handled the light, and only
		/// when at least one subscriber exists. With no subscriber, the after-lighting step is
		/// skipped as well.
		/// </summary>
		public static void RaiseTeamLight(int kartId, int lightId)
		{
			if (TeamLightEvent != null) 
			{
				TeamLightEvent(kartId, lightId);
				TeamBonusSpot.AfterLighting();
			}
		}
		
		/// <summary>
		/// This takes a single targetIndex, unlike RaiseTeamWorkDeploy, which takes an array of
		/// targets. The two events are independent.
		/// </summary>
		public static void RaiseTeamBonusDeploy(GameItem item, int sourceIndex, int targetIndex)
		{
			if (TeamBonusDeployEvent != null) {
				TeamBonusDeployEvent(item, sourceIndex, targetIndex);
			}
		}
		
		public static void RaiseChangeKartSuccess()
		{
			if (ChangeKartSuccessEvent != null) {
				ChangeKartSuccessEvent();
			}
		}

		/// <summary>
		/// The garage error code and the success type are forwarded unchanged. The error, success
		/// and refresh events are three separate lists.
		/// </summary>
		public static void RaiseGarageErr(int code)
		{
			if(GarageErrEvent != null)
			{
				GarageErrEvent(code);
			}
		}
		
		public static void RaiseGarageSuccess(int type)
		{
			if(GarageSuccessEvent != null)
			{
				GarageSuccessEvent(type);
			}
		}
		public static void RaiseGarageRefresh()
		{
			if(GarageRefreshEvent != null)
			{
				GarageRefreshEvent();
			}
		}

		public static void RaisePhpConnectionFailure()
		{
			if(PhpConnectFailure != null)
			{
				PhpConnectFailure();
			}
		}

		public static void RaiseReconnect()
		{
			if(ReconnectEvent != null)
			{
				ReconnectEvent();
			}
		}

		public static void RaiseChangeStatus()
		{
			if(ChangeStatus != null)
			{
				ChangeStatus();
			}
		}

		/// <summary>
		/// count is forwarded as an int without a sign check. RaiseLoseAllStar is a separate,
		/// parameterless event.
		/// </summary>
		public static void RaiseLoseRankStar(int count)
		{
			if(LoseRankStarHandleEvent != null)
			{
				LoseRankStarHandleEvent(count);
			}
		}

		public static void RaiseLoseAllStar()
		{
			if(LoseAllStarHandleEvent != null)
			{
				LoseAllStarHandleEvent();
			}
		}

		public static void RaiseChapterUnlock(int id, int chapterIdx)
		{
			if(ChapterUnlockEvent != null)
			{
				ChapterUnlockEvent(id, chapterIdx);
			}
		}

		
		public static void RaiseMagnet(Transform target, int kartIndex)
		{
			if(MagnetEvent != null)
			{
				MagnetEvent(target, kartIndex);
			}
		}

		public static void RaiseEngineChange()
		{
			if(EngineChangeEvent != null)
			{
				EngineChangeEvent();
			}

		}

		public static void RaiseBuyItemReq(int itemid)
		{
			if(BuyItemReqEvent != null)
			{
				BuyItemReqEvent(itemid);
			}
		}

		/// <summary>
		/// ok is passed by reference through the delegate, so each subscriber can read and
		/// overwrite the caller's variable. With several subscribers, each sees the value left by
		/// the previous one and the caller ends up with the last one's. With no subscriber, ok
		/// keeps whatever the caller set beforehand.
		/// </summary>
		public static void RaiseSpawnItemGold(ref bool ok, int type, int count, Vector3 position)
		{
			if(SpawnItemGoldEvent != null)
			{
				SpawnItemGoldEvent(ref ok, type, count, position);
			}
		}

		/// <summary>
		/// The GameObject is passed through unchanged to StartMopUp.
		/// </summary>
		public static void RaiseStartMopUp(GameObject useLess)
		{
			if(StartMopUp != null)
			{
				StartMopUp(useLess);
			}
		}
		
		
		public static void RaiseNetLoadingHandle(bool show)
		{
			if(NetLoadingEvent !=null)
			{
				NetLoadingEvent(show);
			}
		}

        public static void RaiseOnAssectebundleDownloaded(string name)
        {
            if (onAssectebundleDownloaded != null) {
                onAssectebundleDownloaded(name);
            }
        }

        public static void RaiseLoadMainMenuUI()
        {
            if (loadMainMenuUI != null)
            {
                loadMainMenuUI();
            }
        }

        public static void RaiseShowSoul()
        {
            if (ShowSoulEvent != null)
            {
                ShowSoulEvent();
            }
        }

        public static void RaiseHideStrengthItem()
        {
            if (HideStrengthItem != null)
            {
                HideStrengthItem();
            }
        }
		public static void RaiseShowStrengthItem()
		{
			if (ShowStrengthItem != null)
			{
				ShowStrengthItem();
			}
		}

        public static void RaiseHideLeftShopInfo()
        {
            if (HideLeftShopInfo != null) {
                HideLeftShopInfo();
            }
        }
		
		/// <summary>
		/// Both dictionaries are passed as references, so subscribers work on the caller's live
		/// collections rather than copies.
		/// </summary>
		public static void RaiseRefreshShopToMyBag(Dictionary<long, UserItem> items, Dictionary<int, UserItemCount> itemCounts)
		{
			if(RefreshShopToMyBag != null)
			{
				RefreshShopToMyBag(items, itemCounts);
			}
		}
		
		public static void RaiseOnLimitBuySucceed()
		{
			if (OnLimitBuySucceed != null) {
				OnLimitBuySucceed();
			}
		}

        public static void RaiseMenuOpenGarage()
        {
            if (MenuOpenGarage != null) {
                MenuOpenGarage();
            }
        }

        public static void RaiseMenuOpenShop()
        {
            if (MenuOpenShop != null) {
                MenuOpenShop();
            }
        }
        public static void RaiseHideMainMenu()
        {
            if(HideMainMenu != null)
            {
                HideMainMenu();
            }
        }

		/// <summary>
		/// ShowShopItem is raised right after ShowShop, and only when ShowShop has a subscriber. It
		/// has no raiser of its own in this class, so this is the only path that fires it. It fires
		/// for visible false as well as true.
		/// </summary>
		public static void RaiseShowShop(bool visible)
		{
			if (ShowShop != null) {
				ShowShop(visible);
                if (ShowShopItem != null)
                {
                    ShowShopItem();
                }
			}
		}
        public static void RaiseShowShopM()
        {
            if (ShowShopM != null)
            {
                ShowShopM();
            }
        }
        public static void RaiseShowPVE()
        {
            if (ShowPVE != null)
            {
                ShowPVE();
            }
        }
		
		public static void RaiseCancelKickRepeat()
		{
			if(CancelKickRepeat != null)
			{
				CancelKickRepeat();
			}
		}
        /// <summary>
        /// The type is forwarded to the kartShopType event; no range check is made.
        /// </summary>
        public static void RaiseChangeKartShopShow(int type)
        {
            if (kartShopType != null)
            {
                kartShopType(type);
            }
        }
        public static void RaiseChangeDifficulty(PVE_DIFFICULTY diff)
        {
            if (ChangeDifficultyEvent != null)
            {
                ChangeDifficultyEvent(diff);
            }
        }
       
       
        public static void RaiseSelectedPVEHidden()
        {
            if (selectedPVEHidden != null)
            {
                selectedPVEHidden();
            }
        }
		
		public static void RaiseSelectPVEMap(pve_map_data map)
		{
			if(selectPVEMap != null)
			{
				selectPVEMap(map);
			}
		}

		/// <summary>
		/// The buymoney and buyoil limits go out as two ints in that order.
		/// </summary>
		public static void RaiseFinishCheckLimits(int buymoney, int buyoil)
		{
			if (FinishCheckLimitsEvent != null)
			{
				FinishCheckLimitsEvent(buymoney, buyoil);
			}
		}

		public static void RaiseOnPackageFull()
		{
			if (OnPackageFull != null) {
				OnPackageFull();
			}
		}

        public static void RaiseRefreshTop()
        {
            if (RefreshTop != null) {
                RefreshTop();
            }
        }

        public static void RaiseRefreshShop()
        {
            if(RefreshShop != null)
            {
                RefreshShop();
            }
        }

		public static void RaiseShowFriend()
		{
			if (ShowFriend != null) {
				ShowFriend();
			}
		}

        public static void RaiseShowRankList()
        {
            if (ShowRankList != null)
            {
                ShowRankList();
            }
        }

		public static void RaiseShowRank()
		{
			if (ShowRank != null) {
				ShowRank();
			}
		}

		public static void RaiseEnterUserSection(int sectionType, int sectionIndex)
		{
			if(EnterUserSectionEvent != null)
			{
				EnterUserSectionEvent(sectionType, sectionIndex);
			}
		}

        public static void RaiseItemBoxRefresh()
        {
            if (ItemBoxRefreshEvent != null) {
                ItemBoxRefreshEvent();
            }
        }

        /// <summary>
        /// DriftChangedEvent, NextDriftChangedEvent and DriftSignEvent all take one bool but are
        /// separate lists, so each drift state change reaches only the listeners of the raiser
        /// called.
        /// </summary>
        public static void RaiseDriftChanged(bool enable)
        {
            if (DriftChangedEvent != null) {
                DriftChangedEvent(enable);
            }
        }

        public static void RaiseNextDriftChanged(bool enable)
        {
            if (NextDriftChangedEvent != null) {
                NextDriftChangedEvent(enable);
            }
        }

        public static void RaiseDriftSign(bool enable)
        {
            if (DriftSignEvent != null) {
                DriftSignEvent(enable);
            }
        }

        /// <summary>
        /// The drift time is a float forwarded without clamping.
        /// </summary>
        public static void RaiseDriftSliderChanged(float drift_time)
        {
            if (DriftSliderEvent != null) {
                DriftSliderEvent(drift_time);
            }
        }
		
		/// <summary>
		/// Despite its name, this raises OnChangeChar; RaiseRefreshRole fires the separate
		/// OnRefreshRole event.
		/// </summary>
		public static void RaisefreshHead()
		{
			if(OnChangeChar != null)
			{
				OnChangeChar();
			}
		}

        public static void RaiseRefreshRole()
        {
            if (OnRefreshRole != null)
            {
                OnRefreshRole();
            }
        }

        public static void RaiseRefreshVip()
        {
            if (OnRefreshVip != null) {
                OnRefreshVip();
            }
        }

        public static void RaiseOnRelayClose()
        {
            if (OnRelayClose != null) {
                OnRelayClose();
            }
        }

       
		public static void RaiseShowRankUp(long mainCarId)
		{
			if(ShowRankUp != null)
			{
				ShowRankUp(mainCarId);
			}
		}
        
        public static void RaiseOnRefreshLevelupPrice()
        {
            if(OnRefreshLevelupPrice != null)
            {
                OnRefreshLevelupPrice();
            }
        }
		
		/// <summary>
		/// The AudioClip is passed as a reference; a null clip reaches subscribers unchanged.
		/// </summary>
		public static void RaisePlayEffectSound(AudioClip clip)
		{
			if (playEffectSound != null) {
				playEffectSound(clip);
			}			
		}
		
		/// <summary>
		/// This takes a play flag and fires PlayBgSoundPlayedEvent, while RaiseBgSoundPlayed takes
		/// a sound name and fires BgSoundPlayedEvent. The two lists are independent.
		/// </summary>
		public static void RaisePlayBgSoundPlayed(bool play)
		{
			if (PlayBgSoundPlayedEvent != null) {
				PlayBgSoundPlayedEvent(play);
			}
		}
		
		public static void RaiseRefreshSound(GUIManager.SOUND_TYPE t)
		{
		}

		public static void RaiseBgSoundPlayed(string sound)
		{
			if (BgSoundPlayedEvent != null) {
				BgSoundPlayedEvent(sound);
			}
		}
		
		/// <summary>
		/// This string overload fires UiSoundPlayedEvent. The overload taking
		/// SoundController.FxUiType below does not invoke it.
		/// </summary>
		public static void RaiseUiSoundPlayed(string sound)
		{
			if (UiSoundPlayedEvent != null) {
				UiSoundPlayedEvent(sound);
			}
		}
		//UI音效
		public static void RaiseUiSoundPlayed(SoundController.FxUiType sound)
		{
		}

        public static void RaiseGameResult()
        {
            if (GameResultEvent != null)
            {
                GameResultEvent();
            }
        }

        /// <summary>
        /// The Result value is forwarded as is; no check restricts it to WIN, LOSE or FINISH.
        /// </summary>
        public static void RaiseGameResultEffect(Result result)
        {
            if (GameResultEffectEvent != null) 
			{
                GameResultEffectEvent(result);
			}
        }
        
        public static void RaiseGoalIn(int index)
        {
            if (GoalInEvent != null)
            {
                GoalInEvent(index);
            }
        }

        /// <summary>
        /// The parameterless overload uses a time of 2f, so RaiseFadeIn() is the same as
        /// RaiseFadeIn(2f).
        /// </summary>
        public static void RaiseFadeIn()
		{
			RaiseFadeIn(2f);
		}
		
		public static void RaiseFadeIn(float time)
        {
            if (FadeInEvent != null)
            {
                FadeInEvent(time);
            }
        }

		/// <summary>
		/// Likewise, RaiseFadeOut() forwards 2f to the float overload.
		/// </summary>
		public static void RaiseFadeOut()
		{
			RaiseFadeOut(2f);
		}
		
		public static void RaiseFadeOut(float time)
        {
            if (FadeOutEvent != null)
            {
                FadeOutEvent(time);
            }
        }
		
		public static void RaiseStartResultCountDown()
		{
			if(StartResultCountDownEvent != null)
			{
				StartResultCountDownEvent();
			}	
		}

		public static void RaiseInviteFriendToJoinTeam()
		{
			if (InviteFriendToJoinTeamEvent != null) {
				InviteFriendToJoinTeamEvent();	
			}
		}

		public static void RaiseInviteMsgReceived(ReceiveMatchInvitePacket packet)
		{
			if (OnInviteMsgReceived != null)
			{
				OnInviteMsgReceived(packet);
			}
		}

		public static void RaiseOnInviteSendFinish()
		{
			if (OnInviteSendFinish != null)
			{
				OnInviteSendFinish();
			}
		}
		
		
		public static void RaiseOnItemPanelLoaded()
		{
			if (OnItemPanelLoaded != null)
			{
				OnItemPanelLoaded();
			}
		}
		
		public static void RaiseOnRoomInReceived()
		{
			if (OnRoomInReceived != null) {
				OnRoomInReceived();
			}
		}

		/// <summary>
		/// The match result is a single byte, forwarded as received.
		/// </summary>
		public static void RaiseOnGameMatchResultRecv(byte match)
		{
			if (OnGameMatchResultRecv != null) {
				OnGameMatchResultRecv(match);
			}
		}
               
		public static void RaiseRefreshAchievementCount(int count)
		{
			if(RefreshAchievementCount != null)
			{
				RefreshAchievementCount(count);
			}
		}
		
		public static void RaiseSetToCountDown(float time)
		{
			if (SetToCountDownHandleEvent != null) {
				SetToCountDownHandleEvent(time);
			}
		}

        /// <summary>
        /// The single hilight is wrapped in a one-element array and iscopyShow is passed as false.
        /// The bool result of the central overload is dropped.
        /// </summary>
        public static void RaiseShowNewerTutor(string key, GameObject hilight, UIEventListener.VoidDelegate onClickNext)
        {
            GameObject[] gos = {hilight};
            RaiseShowNewerTutor(key, onClickNext, false, gos);
        }

        /// <summary>
        /// This is the same as the previous overload except that flg sets iscopyShow; the result is
        /// dropped here too.
        /// </summary>
        public static void RaiseShowNewerTutor(string key, GameObject hilight, UIEventListener.VoidDelegate onClickNext, bool flg)
        {
            GameObject[] gos = { hilight };
            RaiseShowNewerTutor(key, onClickNext,flg, gos);
        }

        /// <summary>
        /// A variable of type GameObject[] that is null makes the params overload receive hilights
        /// == null, which it replaces with new GameObject[1]. Subscribers therefore get an array of
        /// length 1 whose element is null, with no click callback.
        /// </summary>
        public static void RaiseShowNewerTutor(string key)
        {
            UIEventListener.VoidDelegate voidDelegate = null;
            GameObject[] gos = null;
            RaiseShowNewerTutor(key, voidDelegate, false, gos);
        }
		/// <summary>
		/// hilight is wrapped even when it is null, giving an array with one null element. No
		/// callback is passed and iscopyShow is false.
		/// </summary>
		public static void RaiseShowNewerTutor(string key,GameObject hilight)
		{
            UIEventListener.VoidDelegate voidDelegate = null;
			var go = new GameObject[]{hilight};
            RaiseShowNewerTutor(key, voidDelegate, false, go);
		}
        /// <summary>
        /// This routes to the three-argument in-game overload with no callback, which in turn uses
        /// a hideInterval of 3.
        /// </summary>
        public static void RaiseShowNewerTutorInGame(string key, GameObject hilight)
        {
            RaiseShowNewerTutorInGame(key, hilight, null);
        }

        /// <summary>
        /// This is the central overload that the non-game variants call. A null hilights array
        /// becomes one null slot, so subscribers can read element 0 without a length check.
        /// hideInterval is always -1 here, unlike the in-game path. It returns the last
        /// subscriber's bool, or false when nobody listens.
        /// </summary>
        public static bool RaiseShowNewerTutor(string key, UIEventListener.VoidDelegate onClickNext, bool iscopyShow, params GameObject[] hilights)
        {
            if (ShowNewerTutorEvent != null)
            {
                if (hilights == null)
                    hilights = new GameObject[1];
                return ShowNewerTutorEvent(key, hilights, onClickNext, iscopyShow, -1);
            }
            return false;
        }

        /// <summary>
        /// In-game tutorials default to a hideInterval of 3 when the caller gives none.
        /// </summary>
        public static bool RaiseShowNewerTutorInGame(string key, GameObject hilight, UIEventListener.VoidDelegate onClickNext)
        {
            return RaiseShowNewerTutorInGame(key, hilight, onClickNext, 3);
        }

        /// <summary>
        /// 游戏时的特殊引导
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="hilight">Hilight.</param>
        /// <param name="onClickNext">On click next.</param>
        /// <param name="hideInterval">Hide interval.如果需要自动隐藏界面。</param>
        public static bool RaiseShowNewerTutorInGame(string key, GameObject hilight, UIEventListener.VoidDelegate onClickNext, float hideInterval)
        {
            // The tutorial is shown only when someone subscribes and PveManager.Instance.TutorUI()
            // reports a UI other than UISTATE.NONE; otherwise the method returns false and
            // onClickNext is never called. Because && short-circuits, TutorUI is not even called
            // when there is no subscriber.
            if (ShowNewerTutorEvent != null && PveManager.Instance.TutorUI() != UISTATE.NONE)
            {
				var ov2 = new GameObject[]{hilight};

				//经过引导，最终的回调
				UIEventListener.VoidDelegate ntu = (v) =>
				{
					if(onClickNext != null)
					{
						onClickNext(v);
					}
				};
				// On this path iscopyShow is always false, and the bool returned is the last
				// subscriber's.
				var b = ShowNewerTutorEvent(key, ov2, ntu, false, hideInterval);
                return b;
            }
            return false;
        }

		public static void CloseSetting()
		{
			if (CloseSettingEvent != null)
			{
				CloseSettingEvent();
			}
		}

		public static void CreateRoom()
		{
			if (CreateRoomEvent != null)
			{
				CreateRoomEvent();
			}
		}

		public static void DayAwardBoxShow()
		{
			if (ShowDayAwardBox != null)
			{
				ShowDayAwardBox();
			}
		}

		/// <summary>
		/// The int type is forwarded to NewerTutorToShow. The TutorialIndex enum above lists codes
		/// used with this path.
		/// </summary>
		public static void newerTutorShow(int type)
		{
			if (NewerTutorToShow != null)
			{
				NewerTutorToShow(type);
			}
		}

		public static void NotifyGameOver()
		{
			if (NotifyGameOverHandleEvent != null)
			{
				NotifyGameOverHandleEvent();
			}
		}

		public static void RaiseAchievementDoResp(AchievementDoRep resp)
		{
			if (AchievementDoResp != null)
			{
				AchievementDoResp(resp);
			}
		}

		public static void RaiseAchievementListResp(AchievementRep resp)
		{
			if (AchievementListResp != null)
			{
				AchievementListResp(resp);
			}
		}

		public static void RaiseActionCam(GameObject targetKart)
		{
			if (ActionCamEvent != null)
			{
				ActionCamEvent(targetKart);
			}
		}

		public static void RaiseApplyForFriendReq(int userid)
		{
			if (ApplyForFriendReqEvent != null)
			{
				ApplyForFriendReqEvent(userid);
			}
		}

		public static void RaiseBonusStack(int bonus)
		{
			if (BonusStackEvent != null)
			{
				BonusStackEvent(bonus);
			}
		}

		public static void RaiseBossGoRage()
		{
			if (BossGoRageEvent != null)
			{
				BossGoRageEvent();
			}
		}

		public static void RaiseBossHealthChange(PveBotBossCtrl boss)
		{
			if (BossHealthChangeEvent != null)
			{
				BossHealthChangeEvent(boss);
			}
		}

		public static void RaiseBossReady()
		{
			if (BossReadyEvent != null)
			{
				BossReadyEvent();
			}
		}

		public static void RaiseBossWillAttack(PveBotBossCtrl boss)
		{
			if (BossWillAttackEvent != null)
			{
				BossWillAttackEvent(boss);
			}
		}

		public static void RaiseBroadCast(BroadCastPacket p)
		{
			if (BroadCastEvent != null)
			{
				BroadCastEvent(p);
			}
		}

		public static void RaiseBuyGameItem(BuyGameItemReq packet)
		{
			if (buyGameItem != null)
			{
				buyGameItem(packet);
			}
		}

		public static void RaiseBuyItemCount(BuyItemCountReq packet)
		{
			if (buyItemCount != null)
			{
				buyItemCount(packet);
			}
		}

		/// <summary>
		/// This is the only overload that forwards a curve. It fixes the camera name to "drive",
		/// the fov to 60 and the wrap mode to WrapMode.Default.
		/// </summary>
		public static void RaiseCameraChanged(GoKart kart, AnimationCurve curve)
		{
			if (CameraChangedEvent != null)
			{
				CameraChangedEvent("drive", 60f, WrapMode.Default, kart, curve);
			}
		}

		/// <summary>
		/// This uses fov 60 and WrapMode.Default and passes through the four-argument overload,
		/// which supplies a null curve.
		/// </summary>
		public static void RaiseCameraChanged(string cameraName, GoKart kart)
		{
			RaiseCameraChanged(cameraName, 60f, WrapMode.Default, kart);
		}

		/// <summary>
		/// Giving a wrap mode switches the fov to 45 instead of 60. For example,
		/// RaiseCameraChanged(name, WrapMode.Once, kart) reaches subscribers as (name, 45, Once,
		/// kart, null).
		/// </summary>
		public static void RaiseCameraChanged(string cameraName, WrapMode wrapMode, GoKart kart)
		{
			RaiseCameraChanged(cameraName, 45f, wrapMode, kart);
		}

		/// <summary>
		/// This is the base overload; from here the curve is always null, so subscribers must
		/// accept a null AnimationCurve.
		/// </summary>
		public static void RaiseCameraChanged(string cameraName, float fov, WrapMode wrapMode, GoKart kart)
		{
			if (CameraChangedEvent != null)
			{
				CameraChangedEvent(cameraName, fov, wrapMode, kart, null);
			}
		}

		/// <summary>
		/// index defaults to -1, which subscribers receive whenever the caller gives no slot.
		/// </summary>
		public static void RaiseCancelItem(ItemBasicController item, int index = -1)
		{
			if (CancelItemEvent != null)
			{
				CancelItemEvent(item, index);
			}
		}

		public static void RaiseChangeRaceUITitle(bool raceType, bool backToMainUI)
		{
			if (ChangeRaceUITitleEvent != null)
			{
				ChangeRaceUITitleEvent(raceType, backToMainUI);
			}
		}

		public static void RaiseCharacterAnimationChanged(CharacterAnimation anim, WrapMode mode)
		{
			if (CharacterAnimationChangedEvent != null)
			{
				CharacterAnimationChangedEvent(anim, mode);
			}
		}

		public static void RaiseCloseKartShop()
		{
			if (CloseKartShop != null)
			{
				CloseKartShop();
			}
		}

		public static void RaiseCloseLotto()
		{
			if (CloseLotto != null)
			{
				CloseLotto();
			}
		}

		public static void RaiseComboBreak()
		{
			if (ComboBreakEvent != null)
			{
				ComboBreakEvent();
			}
		}

		public static void RaiseComboStack(int combo)
		{
			if (ComboStackEvent != null)
			{
				ComboStackEvent(combo);
			}
		}

		public static void RaiseCompoundOnItemClick(DecomposeItemInfo info)
		{
			if (CompoundOnItemClick != null)
			{
				CompoundOnItemClick(info);
			}
		}

		public static void RaiseDecomposeOnItemClick(RushItemInfo curInfo, RushItemInfo nextInfo)
		{
			if (DecomposeOnItemClick != null)
			{
				DecomposeOnItemClick(curInfo, nextInfo);
			}
		}

		public static void RaiseDeleteFriendReq(int userid)
		{
			if (DeleteFriendReqEvent != null)
			{
				DeleteFriendReqEvent(userid);
			}
		}

		public static void RaiseDeleteMail(int uid)
		{
			if (DeleteMail != null)
			{
				DeleteMail(uid);
			}
		}

		public static void RaiseElephantTrigger(int slot)
		{
			if (ElephantTriggerEvent != null)
			{
				ElephantTriggerEvent(slot);
			}
		}

		public static void RaiseGameLapChanged(int lap)
		{
			if (GameLapChangedEvent != null)
			{
				GameLapChangedEvent(lap);
			}
		}

		public static void RaiseHideCompoundInfoPanel()
		{
			if (HideCompoundInfoPanel != null)
			{
				HideCompoundInfoPanel();
			}
		}

		/// <summary>
		/// params lets callers list the windows to keep. Calling RaiseHideUI() with none passes an
		/// empty array rather than null, so subscribers can iterate it directly.
		/// </summary>
		public static void RaiseHideUI(params UISTATE[] exceptions)
		{
			if (HideUIEvent != null)
			{
				HideUIEvent(exceptions);
			}
		}

		/// <summary>
		/// This creates the in-game windows in a fixed order and hides two of them right after
		/// creating them. LEVELUP and PVP_RESULT must exist before RaiseWindowVisible can hide
		/// them, which is why each visibility call follows its create. Every step depends on
		/// subscribers: with none, nothing is created and the visibility calls return null.
		/// </summary>
		public static void RaiseInGameUICreate()
		{
			RaiseWindowCreate(UISTATE.FACE_UI);
			RaiseWindowCreate(UISTATE.INGAME_PANEL);
			RaiseWindowCreate(UISTATE.PVE_BOSS);
			RaiseWindowCreate(UISTATE.LEVELUP);
			RaiseWindowVisible(UISTATE.LEVELUP, false);
			RaiseWindowCreate(UISTATE.PVP_RESULT);
			RaiseWindowVisible(UISTATE.PVP_RESULT, false);
		}

		/// <summary>
		/// This toggles only INGAME_PANEL and FACE_UI, in that order; PVE_BOSS, LEVELUP and
		/// PVP_RESULT are not touched. The GameObjects returned by RaiseWindowVisible are
		/// discarded.
		/// </summary>
		public static void RaiseInGameUIVisble(bool vis)
		{
			RaiseWindowVisible(UISTATE.INGAME_PANEL, vis);
			RaiseWindowVisible(UISTATE.FACE_UI, vis);
		}

		public static void RaiseInitActivityInfo()
		{
			if (InitActivityInfo != null)
			{
				InitActivityInfo();
			}
		}

		public static void RaiseMailAccepted(AcceptAttachmentRep rep)
		{
			if (MailAccepted != null)
			{
				MailAccepted(rep);
			}
		}

		public static void RaiseMissionDoResp(MissionDoRep resp)
		{
			if (MissionDoResp != null)
			{
				MissionDoResp(resp);
			}
		}

		public static void RaiseMissionListResp(MissionRep resp)
		{
			if (MissionListResp != null)
			{
				MissionListResp(resp);
			}
		}

		public static void RaiseMonkeyFallen(int slot)
		{
			if (MonkeyFallenEvent != null)
			{
				MonkeyFallenEvent(slot);
			}
		}

		public static void RaiseNeedTreasureCloseMask(bool needClose)
		{
			if (NeedTreasureCloseMask != null)
			{
				NeedTreasureCloseMask(needClose);
			}
		}

		/// <summary>
		/// OilUpdateResp is a System Action&lt;OilRep&gt;; the response object is shared by all
		/// subscribers.
		/// </summary>
		public static void RaiseOilUpdateResp(OilRep resp)
		{
			if (OilUpdateResp != null)
			{
				OilUpdateResp(resp);
			}
		}

		public static void RaiseOnBagItemUsed()
		{
			if (onBagItemUsed != null)
			{
				onBagItemUsed();
			}
		}

		public static void RaiseOnBuyFailed()
		{
			if (OnBuyFailed != null)
			{
				OnBuyFailed();
			}
		}

		public static void RaiseOnBuySucceed()
		{
			if (OnBuySucceed != null)
			{
				OnBuySucceed();
			}
		}

		public static void RaiseOnCompoundFailed()
		{
			if (OnCompoundFailed != null)
			{
				OnCompoundFailed();
			}
		}

		public static void RaiseOnCompoundSucceed(RushItemInfo itemInfo)
		{
			if (OnCompoundSucceed != null)
			{
				OnCompoundSucceed(itemInfo);
			}
		}

		public static void RaiseOnDecomposeFailed()
		{
			if (OnDecomposeFailed != null)
			{
				OnDecomposeFailed();
			}
		}

		public static void RaiseOnDecomposeSucceed(RushItemInfo nextInfo)
		{
			if (OnDecomposeSucceed != null)
			{
				OnDecomposeSucceed(nextInfo);
			}
		}

		/// <summary>
		/// OnMailCountPacketRecv and OnMailListPacketRecv are public fields, so they can also be
		/// invoked or replaced outside this method.
		/// </summary>
		public static void RaiseOnMailCountPacketRecv(int mailCount)
		{
			if (OnMailCountPacketRecv != null)
			{
				OnMailCountPacketRecv(mailCount);
			}
		}

		public static void RaiseOnMailListPacketRecv(MailListPacket packet)
		{
			if (OnMailListPacketRecv != null)
			{
				OnMailListPacketRecv(packet);
			}
		}

		public static void RaiseOnRefreshShopItemPrice()
		{
			if (OnRefreshShopItemPrice != null)
			{
				OnRefreshShopItemPrice();
			}
		}

		public static void RaiseOnShopLeftBtnClick()
		{
			if (OnShopLeftBtnClick != null)
			{
				OnShopLeftBtnClick();
			}
		}

		public static void RaiseOnStrengthFailed()
		{
			if (OnStrengthFailed != null)
			{
				OnStrengthFailed();
			}
		}

		public static void RaiseOnStrengthSucceed()
		{
			if (OnStrengthSucceed != null)
			{
				OnStrengthSucceed();
			}
		}

		public static void RaiseOpenGarage()
		{
			if (OpenGarage != null)
			{
				OpenGarage();
			}
		}

		public static void RaiseOpenShop()
		{
			if (OpenShop != null)
			{
				OpenShop();
			}
		}

		public static void RaiseOutRoom()
		{
			if (OutRoomEvent != null)
			{
				OutRoomEvent();
			}
		}

		public static void RaisePowerSendSucceed()
		{
			if (PowerSendSucceed != null)
			{
				PowerSendSucceed();
			}
		}

		/// <summary>
		/// The PVE end packet and the start packet in RaisePVEStart go to the pveEnd and pveStart
		/// events, each as the same object for every subscriber.
		/// </summary>
		public static void RaisePVEEnd(PveEndRep packet)
		{
			if (pveEnd != null)
			{
				pveEnd(packet);
			}
		}

		public static void RaisePveFriendResult(ChallengeEndRep rep)
		{
			if (PveFriendResult != null)
			{
				PveFriendResult(rep);
			}
		}

		public static void RaisePveGetPartners(GetPartnerListRep resp)
		{
			if (PveGetPartners != null)
			{
				PveGetPartners(resp);
			}
		}

		public static void RaisePveKartIsKnockedOut(int kartIndex)
		{
			if (PveKartIsKnockedOutEvent != null)
			{
				PveKartIsKnockedOutEvent(kartIndex);
			}
		}

		public static void RaisePVEMopUp(PveResultUIData data)
		{
			if (MopUpEvent != null)
			{
				MopUpEvent(data);
			}
		}

		public static void RaisePveSelectPartners(FriendInfo info)
		{
			if (pveSelectPartners != null)
			{
				pveSelectPartners(info);
			}
		}

		public static void RaisePVEStart(PveBeginRep packet)
		{
			if (pveStart != null)
			{
				pveStart(packet);
			}
		}

		public static void RaiseRankUpFailed()
		{
			if (RankUpFailed != null)
			{
				RankUpFailed();
			}
		}

		/// <summary>
		/// The new car id is a long, matching the EventWithOneParam&lt;long&gt; type of
		/// RankUpSucceed, and is forwarded unchanged.
		/// </summary>
		public static void RaiseRankUpSucceed(long newCarId)
		{
			if (RankUpSucceed != null)
			{
				RankUpSucceed(newCarId);
			}
		}

		public static void RaiseRefreshFriendsCount(int count)
		{
			if (RefreshFriendsCount != null)
			{
				RefreshFriendsCount(count);
			}
		}

		public static void RaiseRefreshGarage()
		{
			if (RefreshGarage != null)
			{
				RefreshGarage();
			}
		}

		public static void RaiseRefreshGarageDetail()
		{
			if (RefreshGarageDetail != null)
			{
				RefreshGarageDetail();
			}
		}

		public static void RaiseRefreshKartShop()
		{
			if (RefreshKartShop != null)
			{
				RefreshKartShop();
			}
		}

		public static void RaiseRefreshMissionCount(int count)
		{
			if (RefreshMissionCount != null)
			{
				RefreshMissionCount(count);
			}
		}

		public static void RaiseRefreshMoneyshop()
		{
			if (RefreshMoneyshopEvent != null)
			{
				RefreshMoneyshopEvent();
			}
		}

		public static void RaiseRefreshMonth()
		{
			if (RefreshMonth != null)
			{
				RefreshMonth();
			}
		}

		public static void RaiseRefreshPVECheckInfoPanel(check_point data)
		{
			if (refreshPVECheckInfoPanel != null)
			{
				refreshPVECheckInfoPanel(data);
			}
		}

		public static void RaiseRefreshPVERandomItem()
		{
			if (RefreshPVERandomItem != null)
			{
				RefreshPVERandomItem();
			}
		}

		public static void RaiseRefreshPveResult(PveResultUIData data)
		{
			if (RefreshPveResult != null)
			{
				RefreshPveResult(data);
			}
		}

		public static void RaiseRefreshPvpResult(PvpResultUIData data)
		{
			if (RefreshPvpResult != null)
			{
				RefreshPvpResult(data);
			}
		}

		/// <summary>
		/// result and the two ids are forwarded in order as three ints, so swapping them compiles
		/// silently.
		/// </summary>
		public static void RaiseRefreshQuickStartRondomItem(int result, int id1, int id2)
		{
			if (RefreshQuickStartRondomItemEvent != null)
			{
				RefreshQuickStartRondomItemEvent(result, id1, id2);
			}
		}

		public static void RaiseRefreshRank()
		{
			if (RefreshRank != null)
			{
				RefreshRank();
			}
		}

		public static void RaiseRefreshRankGem()
		{
			if (RefreshRankGem != null)
			{
				RefreshRankGem();
			}
		}

		/// <summary>
		/// srcCarId, srcCarRank and subCarId are three ints in that order. The compiler cannot
		/// catch a misordered call.
		/// </summary>
		public static void RaiseRefreshRankupMap(int srcCarId, int srcCarRank, int subCarId)
		{
			if (RefreshRankupMap != null)
			{
				RefreshRankupMap(srcCarId, srcCarRank, subCarId);
			}
		}

		/// <summary>
		/// The win flag goes to the event named RefreshReslutAnim, spelled as declared.
		/// </summary>
		public static void RaiseRefreshResultAnim(bool win)
		{
			if (RefreshReslutAnim != null)
			{
				RefreshReslutAnim(win);
			}
		}

		/// <summary>
		/// The message list is passed by reference, so all subscribers read the same list object as
		/// the caller.
		/// </summary>
		public static void RaiseRefreshTopMsg(List<string> msgLst)
		{
			if (RefreshTopMsg != null)
			{
				RefreshTopMsg(msgLst);
			}
		}

		/// <summary>
		/// hasErr is forwarded to an Action&lt;bool&gt; with no interpretation here.
		/// </summary>
		public static void RaiseRelayServerUpdated(bool hasErr)
		{
			if (RelayServerUpdatedEvent != null)
			{
				RelayServerUpdatedEvent(hasErr);
			}
		}

		public static void RaiseResetKartDetail(RushItemInfo info)
		{
			if (ResetKartDetailEvent != null)
			{
				ResetKartDetailEvent(info);
			}
		}

		public static void RaiseResetRoleDetail(RushItemInfo info)
		{
			if (ResetRoleDetailEvent != null)
			{
				ResetRoleDetailEvent(info);
			}
		}

		public static void RaiseRoomInRPKartsResp(RoomInRPKarts resp)
		{
			if (RoomInRPKartsResp != null)
			{
				RoomInRPKartsResp(resp);
			}
		}

		public static void RaiseRushBingPanelInfo(BingoInfoPacket packet)
		{
			if (rushBingPanelInfo != null)
			{
				rushBingPanelInfo(packet);
			}
		}

		public static void RaiseRushOnItemClick(RushItemInfo info)
		{
			if (RushOnItemClick != null)
			{
				RushOnItemClick(info);
			}
		}

		public static void RaiseRushResShop()
		{
			if (RushResShop != null)
			{
				RushResShop();
			}
		}

		public static void RaiseSetMatchStageDisable()
		{
			if (SetMatchStageDisableEvent != null)
			{
				SetMatchStageDisableEvent();
			}
		}

		/// <summary>
		/// setPrivateMessageActive is a public field, so this raiser and direct calls both reach
		/// the same handler list.
		/// </summary>
		public static void RaiseSetPrivateMessageActive(bool isActive)
		{
			if (setPrivateMessageActive != null)
			{
				setPrivateMessageActive(isActive);
			}
		}

		public static void RaiseSetStartButtonEnable(bool isEnable)
		{
			if (setStartButtonEnable != null)
			{
				setStartButtonEnable(isEnable);
			}
		}

		public static void RaiseShowBingoAdvancedLotteryResult(BingoAdvancedLotteryPacket packet)
		{
			if (showBingoAdvancedLotteryResult != null)
			{
				showBingoAdvancedLotteryResult(packet);
			}
		}

		public static void RaiseShowBingoNormalLotteryResult(BingoNormalLotteryPacket packet)
		{
			if (showBingoNormalLotteryResult != null)
			{
				showBingoNormalLotteryResult(packet);
			}
		}

		public static void RaiseShowBingoTenAdvancedLotteryResult(BingoTenAdvancedLotteryPacket packet)
		{
			if (showBingoTenAdvancedLotteryResult != null)
			{
				showBingoTenAdvancedLotteryResult(packet);
			}
		}

		public static void RaiseShowBuyRankGemPanel()
		{
			if (ShowBuyRankGemPanel != null)
			{
				ShowBuyRankGemPanel();
			}
		}

		public static void RaiseShowCurPlayerItem()
		{
			if (ShowCurPlayerItem != null)
			{
				ShowCurPlayerItem();
			}
		}

		public static void RaiseShowCurSubRankStuff(long subid)
		{
			if (ShowCurSubRankStuff != null)
			{
				ShowCurSubRankStuff(subid);
			}
		}

		public static void RaiseShowCurSubRankStuffList(long subid)
		{
			if (ShowCurSubRankStuffList != null)
			{
				ShowCurSubRankStuffList(subid);
			}
		}

		public static void RaiseShowFriendList()
		{
			if (ShowFriendList != null)
			{
				ShowFriendList();
			}
		}

		public static void RaiseShowGarage()
		{
			if (ShowGarage != null)
			{
				ShowGarage();
			}
		}

		public static void RaiseShowMailBox(bool visible)
		{
			if (ShowMailBox != null)
			{
				ShowMailBox(visible);
			}
		}

		public static void RaiseShowMainMenu()
		{
			if (ShowMainMenu != null)
			{
				ShowMainMenu();
			}
		}

		public static void RaiseShowMainMenuFromPve()
		{
			if (LoadMainMenuFromPve != null)
			{
				LoadMainMenuFromPve();
			}
		}

		/// <summary>
		/// mailIndex defaults to 0 when the caller does not pass one. friendInfo and isInitiator
		/// are forwarded as given.
		/// </summary>
		public static void RaiseShowPVEFriendMatch(FriendInfo friendInfo, bool isInitiator, int mailIndex = 0)
		{
			if (ShowPVEFriendMatchEvent != null)
			{
				ShowPVEFriendMatchEvent(friendInfo, isInitiator, mailIndex);
			}
		}

		public static void RaiseShowPVEFriendResult()
		{
			if (showPVEFriendResult != null)
			{
				showPVEFriendResult();
			}
		}

		public static void RaiseShowPveItemChoose()
		{
			if (ShowPVEItemChoose != null)
			{
				ShowPVEItemChoose();
			}
		}

		public static void RaiseShowPVEResult()
		{
			if (showPVEResult != null)
			{
				showPVEResult();
			}
		}

		public static void RaiseShowPVPItemMatch()
		{
			if (ShowPVPItemMatch != null)
			{
				ShowPVPItemMatch();
			}
		}

		public static void RaiseShowPVPTeamMatch()
		{
			if (ShowPVPTeamMatch != null)
			{
				ShowPVPTeamMatch();
			}
		}

		public static void RaiseShowSevenDayLoginPanel(SevenDayLoginPacket packet)
		{
			if (showSevenDayLoginPanel != null)
			{
				showSevenDayLoginPanel(packet);
			}
		}

		public static void RaiseShowSilenceUI(bool silence)
		{
			if (ShowSilenceUIEvent != null)
			{
				ShowSilenceUIEvent(silence);
			}
		}

		public static void RaiseShowSpeedUp()
		{
			if (ShowSpeedUpEvent != null)
			{
				ShowSpeedUpEvent();
			}
		}

		public static void RaiseShowSrcRankStuff(long srcCarUid)
		{
			if (ShowSrcRankStuff != null)
			{
				ShowSrcRankStuff(srcCarUid);
			}
		}

		public static void RaiseShowSrcRankStuffList(long srcCarUid)
		{
			if (ShowSrcRankStuffList != null)
			{
				ShowSrcRankStuffList(srcCarUid);
			}
		}

		public static void RaiseShowUserInfo()
		{
			if (ShowUserInfo != null)
			{
				ShowUserInfo();
			}
		}

		/// <summary>
		/// isPermanent defaults to false, so callers that omit it report a non-permanent
		/// activation.
		/// </summary>
		public static void RaiseSkillActivate(Skill skill, bool isPermanent = false)
		{
			if (SkillActivateEvent != null)
			{
				SkillActivateEvent(skill, isPermanent);
			}
		}

		/// <summary>
		/// The skills array is shared with every subscriber rather than copied.
		/// </summary>
		public static void RaiseSkillCreate(Skill[] skills)
		{
			if (SkillCreateEvent != null)
			{
				SkillCreateEvent(skills);
			}
		}

		public static void RaiseSocketClose(RushServerType t)
		{
			if (SocketCloseEvent != null)
			{
				SocketCloseEvent(t);
			}
		}

		public static void RaiseStrength(int itemid, long uuid)
		{
			if (StrengthEvent != null)
			{
				StrengthEvent(itemid, uuid);
			}
		}

		public static void RaiseTeamWorkClick(GameItem item, int index)
		{
			if (TeamWorkClickEvent != null)
			{
				TeamWorkClickEvent(item, index);
			}
		}

		public static void RaiseTriggerSkill(SKILL_TRIGGER trigger)
		{
			if (TriggerSkill != null)
			{
				TriggerSkill(trigger);
			}
		}

		public static void RaiseUIGoldChange(int gold)
		{
			if (UIGoldChangeEvent != null)
			{
				UIGoldChangeEvent(gold);
			}
		}

		public static void RaiseWrongWayEvent(bool active)
		{
			if (WrongWayEvent != null)
			{
				WrongWayEvent(active);
			}
		}

		/// <summary>
		/// This method's name differs from the event it fires, RushKartDetail; subscribers attach
		/// to RushKartDetail.
		/// </summary>
		public static void RushKartportDetail()
		{
			if (RushKartDetail != null)
			{
				RushKartDetail();
			}
		}

		/// <summary>
		/// This fires StartGameEvent, which is separate from RoomStartGameEvent, raised by
		/// RoomStartGame.
		/// </summary>
		public static void StartGame()
		{
			if (StartGameEvent != null)
			{
				StartGameEvent();
			}
		}
    }
}
