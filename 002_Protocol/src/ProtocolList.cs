/// <summary>
/// Names message ids as int constants grouped by feature: each MOD_ or _ROOT constant is a multiple
/// of 256 that opens a block, and most request and reply ids of that feature follow it within the
/// same 256. The request and response classes shown here pass these same numbers as literals to
/// their base constructors and take the reply constant as ID; for example BuyItemCountRequest
/// passes 4360 (BUYITEMCOUNT_REQ) and its ID is 4361, the number BuyItemCountResponse passes.
/// Editing a value here leaves those literals unchanged, so both sides must be kept equal by hand.
/// </summary>
public class ProtocolList
{
	/// <summary>
	/// A block constant shares its value with the first request under it (here 0 with TEST_REQ), so
	/// one switch cannot list both as case labels.
	/// </summary>
	public const int MOD_SYS = 0;

	public const int TEST_REQ = 0;

	public const int TEST_RESP = 1;

	public const int GAMELOGIN_REQ = 2;

	public const int GAMELOGIN_RESP = 3;

	public const int LOGOUT_REQ = 4;

	public const int HEART_REQ = 5;

	public const int HEART_RESP = 6;

	public const int UPDATE_PID_REQ = 9;

	public const int UPDATE_PID_RESP = 10;

	public const int LOGIN_REQ = 16;

	public const int LOGIN_RESP = 17;

	/// <summary>
	/// Room ids start as even request, odd reply, but the extra ROOMIN2_RESP at 264 shifts the
	/// rest, so ROOMREADYCHANGE_REQ is 265 and its reply 266.
	/// </summary>
	public const int MOD_ROOM = 256;

	public const int ROOMLIST_REQ = 256;

	public const int ROOMLIST_RESP = 257;

	public const int ROOMCREATE_REQ = 258;

	public const int ROOMCREATE_RESP = 259;

	public const int TRACKCHANGE_REQ = 260;

	public const int TRACKCHANGE_RESP = 261;

	public const int ROOMIN_REQ = 262;

	public const int ROOMIN_RESP = 263;

	public const int ROOMIN2_RESP = 264;

	public const int ROOMREADYCHANGE_REQ = 265;

	public const int ROOMREADYCHANGE_RESP = 266;

	public const int ROOMRSTART_REQ = 267;

	public const int ROOMRSTART_RESP = 268;

	public const int ROOMREND_REQ = 269;

	public const int ROOMREND_RESP = 270;

	/// <summary>
	/// 271 is skipped, which brings requests back to even numbers from ROOMOUT_REQ on.
	/// </summary>
	public const int ROOMOUT_REQ = 272;

	public const int ROOMOUT_RESP = 273;

	public const int ROOMOUT2_RESP = 274;

	public const int ROOMSENDMSG_REQ = 275;

	public const int ROOMSENDMSG_RESP = 276;

	public const int ROOMRECEIVEMSG_RESP = 277;

	public const int ROOMINVITEFRIEND_REQ = 278;

	public const int ROOMINVITEFRIEND_RESP = 279;

	public const int ROOMACCEPTFRIEND_REQ = 280;

	public const int ROOMRECEIVEFRINDINVITESINGLE_RESP = 281;

	public const int ROOMSENDTEAM_REQ = 282;

	public const int ROOMSENDTEAM_RESP = 283;

	public const int ROOMJOINTEAM_REQ = 284;

	public const int ROOMJOINTEAM_RESP = 285;

	public const int ROOMGAMEENDIN_REQ = 286;

	public const int ROOMGAMEENDIN_RESP = 287;

	/// <summary>
	/// These two replies, 288 and 289, come after ROOMGAMEENDIN and do not sit next to their
	/// requests 278 and 280.
	/// </summary>
	public const int ROOMRECEIVEINVITEFRIEND_RESP = 288;

	public const int ROOMACCEPTFRIEND_RESP = 289;

	public const int ROOMTEAMMATCH_REQ = 290;

	public const int ROOMTEAMMATCH_RESP = 291;

	public const int ROOMCHANGECAR_REQ = 292;

	public const int ROOMCHANGECAR_RESP = 293;

	public const int MOD_SIGN = 3072;

	public const int MARK_REQ = 3072;

	public const int MARK_RESP = 3073;

	public const int MOD_VIP = 3328;

	public const int GETFIRSTCHARGE_REQ = 3328;

	public const int GETFIRSTCHARGE_RESP = 3329;

	public const int BUYOILMONEY_REQ = 3330;

	public const int BUYOILMONEY_RESP = 3331;

	public const int BUYDIAMOND_REQ = 3332;

	public const int BUYDIAMOND_RESP = 3333;

	public const int MOD_SPORT = 5376;

	public const int SPORT_LIST_REQ = 5376;

	public const int SPORT_LIST_RESP = 5377;

	public const int MOD_SETTING = 3840;

	public const int SET_CDKEY_REQ = 3840;

	public const int SET_CDKEY_RESP = 3841;

	/// <summary>
	/// No reply constant follows 3842; LoginSetRequest sends this id.
	/// </summary>
	public const int SET_LOGIN_REQ = 3842;

	/// <summary>
	/// The CONFIG_ ids (11 to 45) lie in the 0 to 255 range of MOD_SYS, though they are listed
	/// after MOD_SETTING.
	/// </summary>
	public const int CONFIG_REQ = 11;

	public const int CONFIG_RESP = 12;

	public const int CONFIG_TREASURE_REQ = 32;

	public const int CONFIG_TREASURE_RESP = 33;

	public const int CONFIG_MALL_PACKAGE_REQ = 34;

	public const int CONFIG_MALL_PACKAGE_RESP = 35;

	public const int CONFIG_MALL_REQ = 36;

	public const int CONFIG_MALL_RESP = 37;

	public const int CONFIG_OilMoney_REQ = 38;

	public const int CONFIG_OilMoney_RESP = 39;

	public const int CONFIG_CONF_CONST_REQ = 40;

	public const int CONFIG_CONF_CONST_RESP = 41;

	public const int CONFIG_LOGIN_REWARD_REQ = 42;

	public const int CONFIG_LOGIN_REWARD_RESP = 43;

	public const int CONFIG_SPORT_REQ = 44;

	public const int CONFIG_SPORT_RESP = 45;

	/// <summary>
	/// The broadcast block defines only a reply, 4097; nothing here uses 4096 as a request.
	/// </summary>
	public const int MOD_BROADCAST = 4096;

	public const int BROADCAST_RESP = 4097;

	public const int MOD_CONTEXT = 512;

	public const int VERICHALLENGE_REQ = 512;

	public const int VERICHALLENGE_RESP = 513;

	public const int MOD_ROOMFIGHT = 768;

	public const int FIGHTCONTROL_REQ = 768;

	public const int FIGHTCONTROL_RESP = 769;

	public const int FIGHTSYN_REQ = 770;

	public const int FIGHTSYN_RESP = 771;

	public const int FIGHTPVPEVT_REQ = 772;

	public const int FIGHTPVPEVT_RESP = 773;

	public const int GAMEEND_REQ = 774;

	public const int GAMEEND_RESP = 775;

	public const int PVPRESULT_REQ = 776;

	public const int PVPRESULT_RESP = 777;

	public const int PVPTEAMRESULT_REQ = 778;

	public const int PVPTEAMRESULT_RESP = 779;

	public const int PVPUSEITEM_REQ = 780;

	public const int PVPUSEITEM_RESP = 781;

	/// <summary>
	/// 782 is a second reply to PVPUSEITEM_REQ, and 783 is skipped so the shield pair keeps an even
	/// request at 784.
	/// </summary>
	public const int PVPUSEITEMSUCCESS_RESP = 782;

	public const int PVPUSESHIELD_REQ = 784;

	public const int PVPUSESHIELD_RESP = 785;

	public const int PVPUSEGUARD_REQ = 786;

	public const int PVPUSEGUARD_RESP = 787;

	public const int PVPUSETEAMBONUS_REQ = 788;

	public const int PVPUSETEAMBONUS_RESP = 789;

	public const int PVPTEAMBONUSENGAGE_REQ = 790;

	public const int PVPTEAMBONUSENGAGE_RESP = 791;

	/// <summary>
	/// 792 has no reply constant here.
	/// </summary>
	public const int PVPRANKVALUE_REQ = 792;

	public const int MOD_USER = 1024;

	public const int OIL_REQ = 1024;

	public const int OIL_RESP = 1025;

	public const int UPDATENAME_REQ = 1026;

	public const int UPDATENAME_RESP = 1027;

	public const int RANK_REQ = 1028;

	public const int RANK_RESP = 1029;

	public const int GETINFO_REQ = 1030;

	public const int GETINFO_RESP = 1031;

	public const int MOD_PACKAGE = 1280;

	public const int ITEM_REQ = 1280;

	public const int ITEM_RESP = 1281;

	public const int SALEITEM_REQ = 1282;

	public const int SALEITEM_RESP = 1283;

	/// <summary>
	/// 1284 and 1285 are skipped between the sale and face pairs.
	/// </summary>
	public const int FACE_REQ = 1286;

	public const int FACE_RESP = 1287;

	public const int MOD_KART = 1536;

	public const int KARTPORT_REQ = 1536;

	public const int KARTPORT_RESP = 1537;

	public const int CHANGEKART_REQ = 1538;

	public const int CHANGEKART_RESP = 1539;

	public const int EXCHANGEKART_REQ = 1540;

	public const int EXCHANGEKART_RESP = 1541;

	public const int UPGRADEPAC_REQ = 1542;

	public const int UPGRADEPAC_RESP = 1543;

	public const int UPGRADESTAR_REQ = 1544;

	public const int UPGRADESTAR_RESP = 1545;

	public const int USEITEM_REQ = 1546;

	public const int USEITEM_RESP = 1547;

	/// <summary>
	/// The chat block names its ids by direction (_SEND, _RECEIVE, _RECIVE) rather than _REQ and
	/// _RESP; the spellings must be used as they stand.
	/// </summary>
	public const int CHAT_ROOT = 2304;

	public const int CHAT_LOGIN_SEND = 2304;

	public const int CHAT_LOGIN_RECEIVE = 2305;

	public const int CHAT_SEND_SEND = 2306;

	public const int CHAT_SEND_RECIVE = 2307;

	public const int CHAT_RECIVE = 2308;

	public const int LOTTO_ROOT = 5120;

	public const int LOTTO_LOTTOREQ = 5120;

	public const int LOTTO_LOTTOREP = 5121;

	public const int LOTTO_LOTTODOREQ = 5122;

	public const int LOTTO_LOTTODOREP = 5123;

	/// <summary>
	/// 5124 is skipped; 5125 has no matching request here.
	/// </summary>
	public const int LOTTO_AWARDINFO = 5125;

	public const int MOD_FRIEND = 2560;

	/// <summary>
	/// The friend block lists all requests first and then all replies, each reply being its request
	/// plus 1 (2560 pairs with 2561, 2592 with 2593); 2570 to 2575 and 2586 to 2591 are unused.
	/// </summary>
	public const int FRIENDAGREE_REQ = 2560;

	public const int FRIENDASK_REQ = 2562;

	public const int FRIENDDELETE_REQ = 2564;

	public const int FRIENDREFUSE_REQ = 2566;

	public const int GETFRIENDASKCOUNT_REQ = 2568;

	public const int GETFRIENDINFO_REQ = 2576;

	public const int GETFRIENDLIST_REQ = 2578;

	public const int SEARCHUSER_REQ = 2580;

	public const int NAPPLYPACKET_REQ = 2582;

	public const int NMineApplyPacket_REQ = 2584;

	public const int SENDPOWER_REQ = 2592;

	public const int FRIENDAGREE_REP = 2561;

	public const int FRIENDASK_REP = 2563;

	public const int FRIENDDELETE_REP = 2565;

	public const int FRIENDREFUSE_REP = 2567;

	public const int GETFRIENDASKCOUNT_REP = 2569;

	public const int GETFRIENDINFO_REP = 2577;

	public const int GETFRIENDLIST_REP = 2579;

	public const int SEARCHUSER_REP = 2581;

	public const int NAPPLYPACKET_REP = 2583;

	public const int NMineApplyPacket_REP = 2585;

	public const int SENDPOWER_REP = 2593;

	public const int MOD_MAIL = 2816;

	/// <summary>
	/// As with friends, mail requests come first; each _REP is its request plus 1, except
	/// MAILLISTPACKET at 2829, which has no request, while 2828 is skipped.
	/// </summary>
	public const int GETMAILLIST_REQ = 2816;

	public const int CHALLENGE_REQ = 2818;

	public const int DELETEMAIL_REQ = 2820;

	public const int ACCEPTATTACHMENT_REQ = 2822;

	public const int GETNEWMAILCOUNT_REQ = 2824;

	public const int READMAIL_REQ = 2826;

	public const int CHALLENGEEND_REQ = 2830;

	public const int GETMAILLIST_REP = 2817;

	public const int CHALLENGE_REP = 2819;

	public const int DELETEMAIL_REP = 2821;

	public const int ACCEPTATTACHMENT_REP = 2823;

	public const int GETNEWMAILCOUNT_REP = 2825;

	public const int READMAIL_REP = 2827;

	public const int MAILLISTPACKET = 2829;

	public const int CHALLENGEEND_REP = 2831;

	public const int MOD_CAREER = 4352;

	/// <summary>
	/// The PVE request and response classes all draw their ids from this block, 4352 to 4369.
	/// </summary>
	public const int PVERANKING_REQ = 4352;

	public const int PVERANKING_RESP = 4353;

	public const int GETPARTNERLIST_REQ = 4354;

	public const int GETPARTNERLIST_RESP = 4355;

	public const int PVEBEGIN_REQ = 4356;

	public const int PVEBEGIN_RESP = 4357;

	public const int PVEEND_REQ = 4358;

	public const int PVEEND_RESP = 4359;

	public const int BUYITEMCOUNT_REQ = 4360;

	public const int BUYITEMCOUNT_RESP = 4361;

	public const int USEGAMEITEM_REQ = 4362;

	public const int USEGAMEITEM_RESP = 4363;

	public const int PVEAWARD_REQ = 4364;

	public const int PVEAWARD_RESP = 4365;

	public const int PVESTARAWARD_REQ = 4366;

	public const int PVESTARAWARD_RESP = 4367;

	public const int PVEUNLOCK_REQ = 4368;

	public const int PVEUNLOCK_RESP = 4369;

	public const int MOD_RANK = 2048;

	public const int CUPRANK_REQ = 2048;

	public const int CUPRANK_RESP = 2049;

	public const int MOD_MALL = 3584;

	public const int MALLOPEN_REQ = 3584;

	public const int MALLOPEN_REP = 3585;

	public const int MALLDO_REQ = 3586;

	public const int MALLDO_REP = 3587;

	/// <summary>
	/// 4608, the 256-multiple between MOD_CAREER and MOD_HONOUR, opens no block here.
	/// </summary>
	public const int MOD_HONOUR = 4864;

	public const int ACHIEVEMENT_REQ = 4864;

	public const int ACHIEVEMENT_REP = 4865;

	public const int ACHIEVEMENTDO_REQ = 4866;

	public const int ACHIEVEMENTDO_REP = 4867;

	public const int MOD_TASK = 1792;

	public const int MISSION_REQ = 1792;

	public const int MISSION_REP = 1793;

	public const int MISSIONDO_REQ = 1794;

	public const int MISSIONDO_REP = 1795;
}
