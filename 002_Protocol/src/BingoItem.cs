/// <summary>
/// Fields for one bingo reward entry: index, type, count and identifiers.
/// </summary>
public class BingoItem
{
    public byte index;
    public byte item_type;
    public int item_num;
    public int item_type_id;
    public long item_id;
}
