/// <summary>
/// Result codes of room actions (room chat, speed champion result); 0 is success.
/// </summary>
public enum RushActionResultCode
{
    SUCCESS = 0,
    ERR_ROOM_CHAT_ITEM,
    ERR_ROOM_CHAT_LAMP,
    ERR_ROOM_CHAT_DISCONNECT,
    ERR_ROOM_CHAT_ERROR,
}
