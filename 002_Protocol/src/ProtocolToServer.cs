/// <summary>
/// Ids of the requests the client sends to the game server, by the names their classes use; the
/// numbers are ProtocolList's.
/// </summary>
public enum ProtocolToServer
{
    /// <summary>
    /// Every member takes its value from the ProtocolList constant on the right, so casting a
    /// member to its underlying type gives exactly that request number. A renumbering in
    /// ProtocolList carries over here when the code is rebuilt.
    /// </summary>
    GAME_LOGIN_REQ = ProtocolList.GAMELOGIN_REQ,
    HEAT_BEAT_REQ = ProtocolList.HEART_REQ,
    LOGIN_REQ = ProtocolList.LOGIN_REQ,
    ROOM_JION_TEAM = ProtocolList.ROOMJOINTEAM_REQ,
    SEND_MESSAGE_IN_ROOM = ProtocolList.ROOMSENDMSG_REQ,
    /// <summary>
    /// The three invite members point to different ProtocolList requests, and names on the left
    /// need not match those on the right. To find the wire id, look up the constant rather than the
    /// member name.
    /// </summary>
    NINVITE_ASK_ALL = ProtocolList.ROOMINVITEFRIEND_REQ,
    NINVITE_RES = ProtocolList.ROOMACCEPTFRIEND_REQ,
    NINVITE_ASK = ProtocolList.ROOMSENDTEAM_REQ,
    ROOM_GAME_END = ProtocolList.ROOMGAMEENDIN_REQ,
    RUSHP_QUICK_JOIN_ROOM_REQ = ProtocolList.ROOMTEAMMATCH_REQ,
    RUSHP_CHANGE_CAR_REQ = ProtocolList.ROOMCHANGECAR_REQ,
    RUSHP_GAME_CONTROLL_REQ = ProtocolList.FIGHTCONTROL_REQ,
    RUSHP_GAME_KART_REQ = ProtocolList.FIGHTSYN_REQ,
    RUSHP_FIGHT_PVP_EVENT_REQ = ProtocolList.FIGHTPVPEVT_REQ,
    RUSHP_GAME_END_REQ = ProtocolList.GAMEEND_REQ,
    RUSHP_PVP_RESULT_REQ = ProtocolList.PVPRESULT_REQ,
    RUSHP_SHIELD_EFFECT_REQ = ProtocolList.PVPUSESHIELD_REQ,
    RUSHP_GUARD_EFFECT_REQ = ProtocolList.PVPUSEGUARD_REQ,
    RUSHP_TEAMBOUNOUS_DEPLOY_REQ = ProtocolList.PVPUSETEAMBONUS_REQ,
    RUSHP_TEAMBONUS_ENGAGE_REQ = ProtocolList.PVPTEAMBONUSENGAGE_REQ,
    RUSHP_FIGHT_RANK_VALUE = ProtocolList.PVPRANKVALUE_REQ,
    OIL_REQ = ProtocolList.OIL_REQ,
    GET_INFO_REQ = ProtocolList.GETINFO_REQ,
    GET_ITEM_INFO_REQ = ProtocolList.ITEM_REQ,
    /// <summary>The reply's id; FaceResponse takes its id from here.</summary>
    FACE_RES = ProtocolList.FACE_RESP,
    MISSION_REQ = ProtocolList.MISSION_REQ,
    MISSION_DO_REQ = ProtocolList.MISSIONDO_REQ,
    MARK_REQ = ProtocolList.MARK_REQ,
    MALL_GET_ITEM_REQ = ProtocolList.MALLOPEN_REQ,
    MALL_DO_REQ = ProtocolList.MALLDO_REQ,
}
