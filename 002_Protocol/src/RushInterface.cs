/*
 * Declares the Rush connection-state, server, room, currency and item enums, and the
 * packet-handler, serializer and net-stage contracts. RushServerState walks a wait, connecting,
 * connected triple for each of the four servers that RushServerType lists before TYPE_MAX.
 * RushPacketHandler and RushNetStage both report a failure by an Int32 request type rather than by
 * a packet.
 */
using System;
using System.IO;

using SelriRex;

public enum RushServerState
{
    NOT_AVAILABLE,

    //RushPvpGameDefine
    AVAILABLE,

    CONNECTING,//TCP only

    CONNECTED,//TCP only

    /// <summary>
    /// LOGIN_WAIT is 4, and each later triple starts three higher: GAME_WAIT is 7, RELAY_WAIT 10
    /// and NOTIFY_WAIT 13.
    /// </summary>
    LOGIN_WAIT,

    LOGIN_CONNECTING,

    LOGIN_CONNECTED,

    GAME_WAIT,

    GAME_CONNECTING,

    GAME_CONNECTED,

    RELAY_WAIT,

    RELAY_CONNECTING,

    RELAY_CONNECTED,

    NOTIFY_WAIT,

    NOTIFY_CONNECTING,

    NOTIFY_CONNECTED,

};

public enum RushSessionMode
{
    NONE,
    HOST,
    CLIENT,

};

public enum RushSocketState
{
    NO,
    CONNECTING,
    CONNECTED,
};

//RushServerDefine
public enum RushServerType
{
    TYPE_LOGIN,
    TYPE_GAME,
    TYPE_RELAY,
    TYPE_NOTIFY,

    /// <summary>
    /// TYPE_MAX is 4, the count of server types. TYPE_NONE is pinned to -1 and does not shift it.
    /// </summary>
    TYPE_MAX,
    TYPE_NONE = -1,
};

//RushServerDefine
public enum RushRelayRequstType
{
    RelayReqType_None = -1,

    /// <summary>
    /// Numbering starts at 1, so Create is 2, and RushRoomType uses the same two values.
    /// </summary>
    RelayReqType_CheckIn = 1,
    RelayReqType_Create,
};

public enum RushRoomType
{
    RushRoomType_None = -1,

    RushRoomType_CheckIn = 1,
    RushRoomType_Create,
};

public enum RushCurrencyType
{
    CURRENCY_CASH = 0,
    CURRENCY_LUCCI = 1,
    /// <summary>
    /// 2 is skipped.
    /// </summary>
    CURRENCY_MONTH_EVENT = 3,
    CURRENCY_GENERAL_EVENT = 4,
};

public enum RushItemType
{
    NONE,
    MISSION_ITEM,
    SHOP_ITEM,
};

public enum RushItemUseType
{
    USE_PERMANENT,
    USE_CONSUMABLE,
    USE_SUBSCRIPTION,
    USE_TREASURE,
};

public interface RushSerializable
{
    void ReadFrom(BinaryReader reader);
    void WriteTo(BinaryWriter writer);
}

public interface RushPacketHandler
{
    /// <summary>
    /// IN-game
    /// </summary>
    bool ProcessPacket(RushPacket packet, String senderID);

    //util-request
    bool ProcessPacket(Byte[] pbyte, String senderID, int httpRequest = 0);

    bool ProcessPacketFailed(Int32 requestType);
    void TerminationEvent();
}

public enum RushSendDataType
{
    INGAME,
    UNINGAME,
    TYPE_HTTP_HEART

}

public enum RushSendDataMode
{
    RELIABLE,
    UNRELIABLE,
    /// <summary>
    /// NOT_BLOCK is the one mode beyond SendDataMode's two.
    /// </summary>
    NOT_BLOCK
}

public interface RushNetStage
{
    bool ProcessPacket(RushPacket packet);
    bool ProcessPacket(RushPacket packet, String senderID);
    bool ProcessPacketFailed(Int32 requesttype);
}

public enum RushNetworkStatus
{
    /// <summary>
    /// These values match NetworkStatus member for member.
    /// </summary>
    NOT_REACHABLE = 0,
    REACHABLE_VIA_WIFI = 1,
    REACHABLE_VIA_WWAN = 2
};
