/// <summary>
/// 分解装备信息
/// </summary>
public class DecomposeItemInfo//分解装备信息
{
    /// <summary>
    /// Item to break down, with its count and the most that can be chosen.
    /// </summary>
    public int iItemId;//道具Id
    public int iProductId;//道具原型id
    public int iCount;//数量
    public int iMaxNum;//最大数量
    /// <summary>
    /// Unique per item in the bag, unlike iItemId.
    /// </summary>
    public long iUniqueId;//道具在背包中的唯一标识
}
