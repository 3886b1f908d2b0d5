/// <summary>
/// Groups integer codes as public constants, so callers compare or pass plain ints rather than an
/// enum. Values run from -1 and 0 up to 92 with gaps, and do not follow declaration order. They are
/// not unique: 70 is both TENCENTBUYITEM and CHANGEKARTCHARATER, and 71 both VERIFYCHALLENGE and
/// SENDCHATMESSAGE. An int check against either name of such a pair therefore also matches the
/// other, and a switch using both names of a pair would not compile because of duplicate case
/// labels.
/// </summary>
public class RushNetworkStateMID
{
	/// <summary>
	/// The only negative code; 0 follows, and every other constant is positive.
	/// </summary>
	public const int RUSHSERVER_NOTAVAILABLE = -1;

	public const int RUSHSERVER_ERRORRESPONSE = 0;

	public const int LOGIN = 1;

	public const int GAME_LOGIN = 2;

	public const int RELAY_LOGIN = 3;

	public const int ROOMLIST = 11;

	public const int ROOMCREATE = 14;

	public const int ROOMIN = 15;

	public const int ROOMIN2 = 16;

	public const int ROOMOUT = 17;

	public const int ROOMOUT2 = 18;

	public const int HOST_CHANGE = 19;

	public const int MULTI_CHANGE_TRACK = 21;

	public const int MULTI_CHANGE_GAMEMODE = 22;

	public const int MULTI_CHANGE_READY = 23;

	public const int GAMESTART = 24;

	public const int GAMEEND = 25;

	public const int COMPENSATION = 26;

	public const int GETRECORD = 27;

	public const int UPDATERECORD = 28;

	public const int TOTALRANKING = 31;

	public const int TRACKRANKING = 32;

	public const int PURCHASEITEM = 34;

	public const int SINGLECOMPENSATION = 41;

	public const int MISSIONDATASAVE = 42;

	public const int MISSIONDATASAVE2 = 43;

	public const int USEITEM = 44;

	public const int LUCCIITEMBUY = 46;

	public const int HOSTWARNING = 47;

	public const int VSCCAMP = 48;

	public const int ATTENDEVENT = 49;

	public const int PRESENT = 50;

	public const int GARAGE_ITEM = 51;

	public const int AIGAMEEND = 52;

	public const int SINGLE_START = 53;

	public const int SINGLE_END = 54;

	public const int ROOM_IN_READY = 55;

	public const int GAME_RELOGIN = 56;

	public const int FRIEND_ADD = 57;

	public const int FRIEND_DELETE = 58;

	public const int FRIEND_LIST = 59;

	/// <summary>
	/// Same value as CHANGEKARTCHARATER below.
	/// </summary>
	public const int TENCENTBUYITEM = 70;

	public const int RIDERNAME = 60;

	public const int TREASURE = 61;

	public const int CHALLENGERECOMMENDFRIEND = 73;

	public const int RECOMMENDFRIEND = 63;

	public const int PHOTO = 62;

	public const int VERIFYCHALLENGE = 71;

	public const int CHALLENGERESULT = 72;

	public const int FINDFRIEND = 64;

	public const int RECOMFRIEND = 65;

	public const int ADDFRIEND = 66;

	public const int ADDFRIENDLIMIT = 67;

	public const int DELETEFRIEND = 68;

	public const int GETRANKINGINFO = 69;

	public const int CHANGEKARTCHARATER = 70;

	public const int SENDCHATMESSAGE = 71;

	public const int CHALLENGELIST = 74;

	public const int CHALLENGELISTDETAIL = 75;

	public const int GIFTFRIENDPOWER = 76;

	public const int RECEIVEPOWER = 77;

	public const int ACCEPTCHALLENGE = 78;

	public const int BUYPOWER = 79;

	public const int ACCEPTCHALLENGERESULT = 80;

	public const int SPEEDCHAMPIONRANK = 82;

	public const int SPEEDCHAMPIONRESULT = 83;

	public const int AWARDLIST = 81;

	public const int SPEEDCHAMPIONFRIENDRANK = 84;

	public const int BUYSTARTITEM = 85;

	public const int BUYSTARTITEMRESULT = 86;

	public const int BUYOILMONEY = 87;

	public const int DELETEOIL = 88;

	public const int LOOPGETOIL = 89;

	public const int MAILLIST = 90;

	public const int MAILCOUNT = 91;

	public const int QUICKINROOM = 92;
}
