/// <summary>
/// 结算的过程中每一项的属性
/// </summary>
public class EndItem
{
    //（以后可以根据type 选择加载Icon，现在暂时只有金币）
    public int type;
    /// <summary>
    /// Amount of the item; the type field chooses the icon.
    /// </summary>
    public int num;
    public int index;
}
