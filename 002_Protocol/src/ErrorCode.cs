/// <summary>
/// Result codes of the chat replies (ChatPacket); 0 is success.
/// </summary>
public enum ErrorCode
{
    SUCCESS = 0,
    RUSH_GAME_CHAT_ERROR1,
    RUSH_GAME_CHAT_ERROR2,
    RUSH_GAME_CHAT_ERROR3,
    RUSH_GAME_CHAT_USER_NOT_EXIT,
}
