/// <summary>
/// One product of a compound or decompose: its type (1 money, 6 counted item, 7 rank gem), the
/// item, the count and the name shown.
/// </summary>
public class ProductInfo
{
    public byte item_type;
    public int item_id;
    public int item_count;
    public string product_name;
}
