/*
 * Keeps loaded dungeon map data in a lazily created singleton, indexed by id for lookup and listed
 * in insertion order.
 */
using System.Collections.Generic;

public class pve_map_config
{

    private static pve_map_config instance;

    public pve_map_data current_map;                            //副本
    private Dictionary<int, pve_map_data> maps = new Dictionary<int, pve_map_data>();
    private List<pve_map_data> list = new List<pve_map_data>();

    private pve_map_config()
    {
    }

    public void add_map(pve_map_data map)
    {
        // A repeated id replaces the dictionary entry, but the list keeps both maps.
        maps[map.map_id] = map;
        list.Add(map);
    }

    public static void Destoryme() 
    {
        // The next Instance access then builds a new, empty config.
        instance = null;
    }

    public static pve_map_config Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new pve_map_config();
            }
            return instance;
        }
    }

    public pve_map_data get_map(int map_id)
    {
        // Unknown ids give null.
        return maps.ContainsKey(map_id) ? maps[map_id] : null;
    }
    //! 按照次序，后去地图数据。。
    public List<pve_map_data> get_map_list()
    {
        return list;
    }

    public void sort_map_check_points()
    {
        foreach (var kv in maps)
        {
            // Only dictionary values are visited, so a map replaced by a duplicate id is skipped.
            kv.Value.short_check_point();
        }
    }
}
