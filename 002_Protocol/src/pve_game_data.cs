/*
 * Holds the statistics of one PvE race (counters, per-item use counts keyed by GameItem, and
 * result values) and turns them into numbers by CONDITION_TYPE. Most counters are public fields
 * written directly, while the speed-up and collision counts only grow through their add methods.
 * get_result rebuilds its lookup table from the current values on every call.
 */
using UnityEngine;
using System.Collections.Generic;

public enum GameItem
{
    NONE = -1,
    ITEM_QUESTION = 0,
    MISSILE,
    TURBO,
    AIDING,
    DEFENSE,
    BOMB_SCORPION,
    MAGIC_HAT,
    // Kart race items. Values 0 to 26 follow the columns of t_conf_game_item_probability (the
    // weight of item i is column i); they reuse the numbers above, which nothing else reads.
    BOOSTER = 0, BANANA = 1, UFO = 2, WATER_FLY = 3, WATER_BOMB = 4, GUARD = 5, ROCKET = 6, TRACE_ROCKET = 7,
    TELEPORT = 8, OCTOPUS = 9, MAGNET = 10, BOMB = 11, COIN = 12, WEIGHT = 13, BLACK_ANGEL = 14,
    TEAMWORK_WEIGHT = 17, TRI_ROCKET = 18, GOLDEN_ROCKET = 19, GOLD_ROCKET = 19, TRI_BANANA = 21,
    TRI_WATER_FLY = 22, GIANT_UFO = 24, MYTH = 25, POISON_WATER_BOMB = 26,
    // Items outside the table, up to 32 (icon32); ITEM_MAX follows them.
    WATER_MISSILE = 27, SIREN = 28, EMP = 29, DEVIL = 30, SHIT = 31, SHIELD = 32,
    /// <summary>
    /// ITEM_MAX takes the value after SHIELD, which is 33.
    /// </summary>
    ITEM_MAX
}

public class pve_game_data {
    public bool is_complete_game = false;
    public int game_cost_time = 0;
    public int complete_game_rank = -1;

    public int boss_count = 100;

    public int keep_first_time = 0;
    public int cost_time_to_first = 0;
	public RaceResultElem[] elems_;
    public int get_item_times = 0;
    private int use_speed_up_times_ = 0;
    public int through_teleport_times = 0;
    public int use_drift_times = 0;
    
    public int obtain_gold_count = 0;
    private int collide_wall_or_ai_times_ = 0;

    public int stars = 3;

    /// <summary>
    /// Per-item counters: get_times treats missing keys as zero, and get_total_times sums whatever
    /// keys exist.
    /// </summary>
    public Dictionary<GameItem, int> used_item_times = new Dictionary<GameItem,int>();
    public Dictionary<GameItem, int> defense_item_times = new Dictionary<GameItem,int>();
    public Dictionary<GameItem, int> be_attacked_by_item_times = new Dictionary<GameItem,int>();


    /// <summary>
    /// Reused by get_result; it only ever holds the thirteen keys set there.
    /// </summary>
    Dictionary<CONDITION_TYPE, int> dic = new Dictionary<CONDITION_TYPE, int>();


    public void add_collide_wall_or_ai_times()
    {
        collide_wall_or_ai_times_++;
    }

    public  void add_use_speed_up_times()
    {
        use_speed_up_times_ ++;
    }

    public int collide_wall_or_ai_times {
        get
        {
           return  collide_wall_or_ai_times_;
        }
    }

    public int use_speed_up_times {
        get
        {
            // Integer division by two, e.g. 5 raw counts read as 2.
            return use_speed_up_times_ / 2;
        }
    }

    /// <summary>
    /// Refreshes every entry from current fields each call. USE_SPEED_UP_TIMES gets the halved
    /// property, one for each boost. A type not listed here throws KeyNotFoundException.
    /// </summary>
    public int get_result(CONDITION_TYPE type)
    {
        dic[CONDITION_TYPE.COMPLETE_GAME_RANK] = complete_game_rank;
        dic[CONDITION_TYPE.GAME_COST_TIME] = game_cost_time;
        dic[CONDITION_TYPE.KEEP_FIRST_TIME] = keep_first_time;
        dic[CONDITION_TYPE.COST_TIME_TO_FIRST] = cost_time_to_first;
        dic[CONDITION_TYPE.GET_ITEM_TIMES] = get_item_times;
        dic[CONDITION_TYPE.USE_SPEED_UP_TIMES] = use_speed_up_times;
        dic[CONDITION_TYPE.THROUGH_TELEPORT_TIMES] = through_teleport_times;
        dic[CONDITION_TYPE.USE_DRIFT_TIMES] = use_drift_times;
        // Reads the backing field, which gives the same value as the collide_wall_or_ai_times
        // property.
        dic[CONDITION_TYPE.COLLIDE_WALL_OR_AI_TIMES] = collide_wall_or_ai_times_ ;




        dic[CONDITION_TYPE.USED_ITEM_TIMES] = get_total_times(used_item_times);
        dic[CONDITION_TYPE.DEFENSE_ITEM_TIMES] = get_total_times(defense_item_times);
        dic[CONDITION_TYPE.BE_ATTACKED_BY_ITEM_TIMES] = get_total_times(be_attacked_by_item_times);

        dic[CONDITION_TYPE.BOSS_COUNT] = boss_count;
        return dic[type];
    }

    public int get_times(Dictionary<GameItem, int> times, GameItem item)
    {
        // Reads without inserting, so querying an unused item does not add a key.
        if (times.ContainsKey(item))
        {
            return times[item];
        }

        return 0;
    }

    public int get_total_times(Dictionary<GameItem, int> times)
    {
        // Sums every value; an empty dictionary gives 0.
        int result = 0;
        foreach(KeyValuePair<GameItem, int> pair in times)
        {
            result += pair.Value;
        }

        return result;
    }
}
