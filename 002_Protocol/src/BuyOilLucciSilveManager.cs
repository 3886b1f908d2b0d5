/// <summary>
/// Lazily created singleton that holds a purchase category code, meant to be one of the five static
/// type constants, and an item id as public fields any caller can set and read.
/// </summary>
public class BuyOilLucciSilveManager
{
    public static int TYPE_BUY_OIL = 1;
    public static int TYPE_BUY_LUCCI = 2;
    public static int TYPE_BUY_SILVER = 3;
    public static int TYPE_BUY_COMMONPART = 4;
    public static int TYPE_BUY_COMMONCARD = 5;
    public int type_buy;
	public int item_id;
    private static BuyOilLucciSilveManager instance;
    public static BuyOilLucciSilveManager Instance
	{
        get
		{
            if (instance == null)
            {
                instance = new BuyOilLucciSilveManager();
            }
            return instance;
        }
    }
}
