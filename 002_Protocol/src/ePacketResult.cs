/// <summary>
/// Result of a shop purchase (RushPacket_Buy_*): success, or what the player lacks.
/// </summary>
public enum ePacketResult
{
    NONE_ERROR = 0,
    NOT_ENOUGH_GOLD,
    NOT_ENOUGH_ITEM,
    NOT_ENOUGH_LUCCI,
    NOT_ENOUGH_RUBY,
}
