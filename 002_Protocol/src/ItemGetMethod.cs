/// <summary>
/// How a PVE bot gets its items (item_get of t_conf_pve_ai).
/// </summary>
public enum ItemGetMethod
{
    NONE = 0,
    BY_PLANE = 1,
    BY_USER = 2,
    BY_RANK = 3,
    BY_BOSS = 4,
}
