/// <summary>
/// Fields for one ten-draw advanced lottery result, including a bingo number.
/// </summary>
public class TenAdvancedLottery
{
    public byte item_type;
    public int item_num;
    public int item_type_id;
    public long item_id;
    public byte bingo_num;
}
