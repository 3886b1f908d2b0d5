/// <summary>
/// Declares the popup, mail, menu, shop, game-mode, store, ranking, medal, price, gender, network
/// and UI-state enums. Each one is a plain named set of integers, and RaceType is byte-backed. Some
/// types repeat member names, as the two popup enums do, yet their values differ. A member
/// therefore can't be moved from one type to another by a numeric cast.
/// </summary>
public enum POPUP_MSG_TYPE
{
    AUTO,
    YESORNO,
    OKORCANCEL,
    /// <summary>
    /// OK is 3 here but 2 in POPUP_TYPE, which has no OKORCANCEL.
    /// </summary>
    OK,
    Tip,
    NOCONFIRM
}

public enum MAIL_TYPE
{
    FRIEND = 1,
    SYSTEM = 2,
}

public enum MAIN_MANU
{
    NO = 0,

    MONEY_SHOP,
    ITEM_SHOP,
    ROOMLIST,

    RANK_LIST_LEFT,
}

public enum POPUP_TYPE
{
    AUTO,
    YESORNO,
    OK,
    GIFT,
    NXMP_OK,
}

public enum MONEY_SHOP_TYPE
{
    /// <summary>
    /// The values are zero or negative and spaced 750 apart: -1500, -750, 0.
    /// </summary>
    TYPE_GEM = -1500,
    TYPE_GOLD = -750,
    TYPE_OIL = 0,
}

public enum PVE_DIFFICULTY
{
    /// <summary>
    /// Numbering starts at 1, so DIFFICULTY is 2 and LIMIT is 3, and 0 names no member.
    /// </summary>
    NORMAL = 1,
    DIFFICULTY,
    LIMIT
};

public enum PVE_RESULT_TYPE
{
    NONE,
    PERFECT,
    WIN,
    LOSE,

}

public enum MATCH_ITEM_TYPE
{
    RANDOM = 1,
    NORMAL = 2,
}

public enum MATCH_TYPE
{
    NONE = 0,
    SOLO,
    MULTI,
    ALL,

    /// <summary>
    /// Values 4 and 5 are skipped. SPEED sits at 6, the same number as RaceType.Person_Speed_Model.
    /// </summary>
    SPEED = 6
}


public enum ProductType
{
    ITEM,
    KART,
    CHARACTER,
    PARTS,//This only means PART table contains every part. (for client ui)
    UPGRADE_PARTS,
    BUNDLE_SET,
};

public enum StoredType
{
    STORED_TYPE_IOS = 0,
    STORED_TYPE_KUAIYONG,
    STORED_TYPE_QIHOO,
    STORED_TYPE_TENCENT,
    STORED_TYPE_91IOS,
    STORED_TYPE_91ANDROID,
    STORED_TYPE_UC,
    STORED_TYPE_TSI,
    /// <summary>
    /// Values 0 through 7 run in sequence, then numbering jumps to 11, so the next three members
    /// take 12, 13 and 14.
    /// </summary>
    STORED_TYPE_OLLEH = 11,
    STORED_TYPE_OZ,
    STORED_TYPE_NSTORE,
    STORED_TYPE_ANDROID,

    /// <summary>
    /// 99 stands apart from every other value.
    /// </summary>
    STORED_TYPE_PRESENT = 99,

};

// pvp game type
public enum PvpGameType : int
{
    NONE = 0,

    PVP_ITEM,       // 一般道具
    PVP_TEAM,       // 团队模式
    PVP_TEMP,       // 临时模式
    PVP_RP,         // 天梯模式
    PVP_FRIEND,     // 好友模式
    PVP_SPEED,      // 速度模式
};

namespace Pvp
{
    public enum RaceType : byte
    {
        /// <summary>
        /// None is 200, not 0, so default(RaceType) is 0, a value no member names. 200 still fits
        /// in the byte backing type.
        /// </summary>
        None                  = 200,
        Person_Item_Model     = 1,  //个人道具赛
        Team_Item_Model       = 2,  //组队道具赛
        RP_Item_Model         = 3,  //天梯模式
        Bet_Model             = 4,  //金币赌注模式
        Person_Speed_Model    = 6,  //速度赛
    }
}

public enum RankingType
{
    ALL_TIME,
    THIS_MONTH
}

public enum MedalType
{
    BRONZE,
    SILVER,
    GOLD,
    COMPLETE,
}

public enum PRICE_TYPE
{
    NONE,
    RMB,
    SILVER,
    GOLD,
    REPUTATION,
};

namespace Test.Abc
{
	/// <summary>
	/// NONE is -1, so default(Gender) is 0, which names no member. MALE is 10 and FEMALE is 20.
	/// </summary>
	public enum Gender { NONE = -1, FEMALE = 20, MALE  = 10 };
}

public enum NetworkStatus
{
	/// <summary>
	/// These are the same three values as RushNetworkStatus, so an int cast maps one enum onto the
	/// other.
	/// </summary>
	NOT_REACHABLE = 0,
	REACHABLE_VIA_WIFI = 1,
	REACHABLE_VIA_WWAN = 2
};

public enum UISTATE
{
    /// <summary>
    /// Only NONE is pinned. Each later member is one more than the one above it, so inserting a
    /// member renumbers everything after it.
    /// </summary>
    NONE = 0,
    POPUP_MONEY_SHOP_NEW,
    POPUP_BUYOIL,
    ITEM_SHOP,
    SHOP_LEFT_TOP,
    SHOP_LEFT,
    SHOP_RIGHT,
    SHOP_RIGHT_TOP,
    MAIN_MENU_TOP,
    MAIN_MENU_LEFT_TOP,
    MAIN_MENU_RIGHT_TOP,
    MAIN_MENU_CENTER,
    MAIN_MENU_RIGHT,
    MAIN_MENU_RIGHT_BOTTOM,
    MAIN_MENU_LEFT_BOTTOM,
    MAIN_MENU_USERINFO,
    POPUP_GAME_ROOM,
    POPUP_MAIL,
    BINGO,
    PVE_MAP,
    PVE_PAUSE,
    PVE_BOSS,
    PVE_FRIEND,
    PVE_RESULT,
    PVP_RESULT,
    PVE_FRIEND_RESULT,
    SEVEN_DAY_LOGIN,
    STOP_ALL,
    RANK_LIST_RIGHT,
    RANK_LIST_LEFT,
    RANK,
    SOCIAL_FRIEND_LIST,
    INGAME_PANEL,
    MAIN_MENU_INVITE_FRIEND,
    MAIN_MENU_MAIL_LIST,
    MAIN_MENU,
    PVP_START,
    PVP_TEAM,
    PVP_MATCH,
    UIRACETYPE,
    UIMATCHING,

    SET_NICK_NAME,
    POPUO_BUBBLE_AWARD,
    SETTING,
    LEVELUP,
    GAME_LOADING,
    LOADING,
    POPUP_MSGBOX,
    ACTIVE_NUMBER,
    KART_DETAIL,
    QUESTION,
    INIT,
    CART_PORT,
    TREASURE,
    MAIL,
    FRIEND,
    ASSIGN,



    SHOP,
    EVENT,
    BAG,
    MISSION,
    ACHIEVEMENT,
    CHAT_DIALOG,

    PERSONAL_INFO,
    PLAYER_ICON,
    CREATE_USER,

    ACTIVITY,
    VIPDETAIL,

    NEWER_INGAME,
    NEWER_INGAME2,
    NEWER_INGAME3,
    NEWER_INGAME4,
    NEWER_INGAME5,
    NEWER_INGAME6,
    NEWER_INGAME6H,

    NEWER_UI,
	
	MONTH_CARD,
    FACE_UI,
    CHOOSESEVER,//choose sever
    WORLD_CHALLENGE,//世界级挑战
    PVP_DIRECTOR // pvp play
};
