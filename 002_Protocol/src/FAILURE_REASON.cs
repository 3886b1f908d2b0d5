/// <summary>
/// Why an item strengthening failed (ItemStrengthPacket); the numbers are RushPacket.Result's.
/// </summary>
public enum FAILURE_REASON
{
    itemexist = (int)RushPacket.Result.Error_NoUserItem,
    ItemLvlWrong = (int)RushPacket.Result.Error_ItemLevelWorng,
}
