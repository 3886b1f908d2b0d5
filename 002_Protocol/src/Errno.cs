/// <summary>
/// Result codes some packets test by name; the numbers are RushPacket.Result's (slot limit: the
/// garage is full; mail not found; rank-up gems lacking).
/// </summary>
public enum Errno
{
    Result_SUCCESS = (int)RushPacket.Result.RES_SUCCESS,
    CAPACITY_IS_FULL = (int)RushPacket.Result.Error_SlotLimit,
    MAIL_IS_EMPTY = (int)RushPacket.Result.Error_EmailNotExist,
    LACK_RANKUP_STUFF = (int)RushPacket.Result.Error_RankGemLack,
}
