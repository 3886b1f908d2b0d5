/// <summary>
/// One compound rule: maxNum chips of item itemId make the product produceId.
/// </summary>
public class CompoundConfInfo
{
	public int produceId;
	public int itemId;
	public int maxNum;
}
