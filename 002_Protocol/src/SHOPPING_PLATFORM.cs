/// <summary>
/// The store a purchase goes through, as iOSUtil.STORE_TYPE holds it (0 by default; the
/// platform login sets 1).
/// </summary>
public enum SHOPPING_PLATFORM
{
    STORE_OWN = 0,
    STORE_TSTORE = 1,
    STORE_TSTORE_AMAZON = 2,
}
