/// <summary>
/// One reward slot in a bingo template: type, number and id.
/// </summary>
public class BingoTemplateItem
{
    public byte type;
    public int number;
    public int id;
}
