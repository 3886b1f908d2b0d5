/*
 * Holds one PVE map's checkpoints in three lists, one per difficulty, along with per-difficulty
 * claim flags for the progress and star rewards. set_difficulty points current_points at one of
 * the lists, so edits made through current_points change that list. add_check_point also records
 * each checkpoint by id in a static dictionary shared by every map, and get_check_point reads from
 * it. The Is... checks scan one whole list and return true when the list is empty.
 */
using System.Collections.Generic;

public class pve_map_data
{
    /// <summary>
    /// Shared by all maps. A later add with the same id replaces the earlier entry.
    /// </summary>
    public static Dictionary<int, check_point> all_check_points = new Dictionary<int, check_point>();

    /// <summary>
    /// This is a position within current_points, not a checkpoint id.
    /// </summary>
    public int current_check_point;
    public int map_id;
    public string map_bg;
    private PVE_DIFFICULTY dif = PVE_DIFFICULTY.NORMAL;
    /// <summary>
    /// map_list checks this flag before allowing selection. It is separate from unlocked, which
    /// drives pve_map's lock overlay.
    /// </summary>
    public bool isunlock = true;

    //true的时候是解锁状态
    //false未解锁状态 
    public List<check_point> normal_points = new List<check_point>();
    public List<check_point> difficulty_points = new List<check_point>();
    public List<check_point> limit_points = new List<check_point>();
    #region Unlock Settlement

    /// <summary>
    /// One flag per difficulty, indexed by the difficulty's value minus one. pve_map treats true as
    /// already claimed.
    /// </summary>
    public bool[] progressAward;
    public bool[] starAward;
    public bool unlocked;
    /// <summary>
    /// pve_map compares this with the stars earned in the map whose id is one lower.
    /// </summary>
    public int starNeeded;

    #endregion
    public PVE_DIFFICULTY pve_difficulty
    {
        get { return dif; }
        set { dif = value; }
    }

    /// <summary>
    /// Refers to one of the three lists and is never a copy.
    /// </summary>
    public List<check_point> current_points;

    public pve_map_data() 
    {
        // Safe before the arrays exist, because it only touches the lists, which the field
        // initializers have already created.
        set_difficulty(PVE_DIFFICULTY.NORMAL);
        progressAward = new bool[3];
        starAward = new bool[3];
        unlocked = false;
    }
    #region set_difficulty 
    public void add_check_point(PVE_DIFFICULTY difficulty, check_point cp)
    {
        // Any difficulty other than NORMAL and DIFFICULTY goes to the limit list.
        if (difficulty == PVE_DIFFICULTY.NORMAL)
        {
            normal_points.Add(cp);
        }
        else if (difficulty == PVE_DIFFICULTY.DIFFICULTY)
        {
            difficulty_points.Add(cp);
        }
        else
        {
            limit_points.Add(cp);
        }
        all_check_points[cp.id] = cp;
    }

    public check_point get_check_point(int id)
    {
        // Unknown ids return null. The lookup spans every map because the dictionary is static.
        if(all_check_points.ContainsKey(id))
        {
            return all_check_points[id];
        }
        return null;
    }
    
    /// <summary>
    /// 四个check_point是不是都解锁了
    /// </summary>
    public bool IsCheckPointAllOpened(PVE_DIFFICULTY difficulty)
    {
        // True when no checkpoint in that difficulty's list is locked, whatever the list's length.
        if (difficulty == PVE_DIFFICULTY.NORMAL)
        {
            for (int i = 0; i < normal_points.Count; i++)
            {
                if(normal_points[i].islock)
                {
                    return false;
                }
            }
        }
        else if (difficulty == PVE_DIFFICULTY.DIFFICULTY)
        {
            
            for (int i = 0; i < difficulty_points.Count; i++)
            {
                if (difficulty_points[i].islock)
                {
                    return false;
                }
            }
        }
        else
        {
            for (int i = 0; i < limit_points.Count; i++)
            {
                if (limit_points[i].islock)
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// 四个check_point是不是都通过了
    /// </summary>
    public bool IsCheckPointAllPassed(PVE_DIFFICULTY difficulty)
    {
        if (difficulty == PVE_DIFFICULTY.NORMAL)
        {
            for (int i = 0; i < normal_points.Count; i++)
            {
                // A checkpoint counts as passed once it has at least one star.
                if (normal_points[i].haved_stars == 0)
                {
                    return false;
                }
            }
        }
        else if (difficulty == PVE_DIFFICULTY.DIFFICULTY)
        {

            for (int i = 0; i < difficulty_points.Count; i++)
            {
                if (difficulty_points[i].haved_stars == 0)
                {
                    return false;
                }
            }
        }
        else
        {
            for (int i = 0; i < limit_points.Count; i++)
            {
                if (limit_points[i].haved_stars == 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public bool IsCheckPointAllStar(PVE_DIFFICULTY difficulty)
    {
        if (difficulty == PVE_DIFFICULTY.NORMAL)
        {
            for (int i = 0; i < normal_points.Count; i++)
            {
                // Requires three or more stars on each checkpoint.
                if (normal_points[i].haved_stars < 3)
                {
                    return false;
                }
            }
        }
        else if (difficulty == PVE_DIFFICULTY.DIFFICULTY)
        {

            for (int i = 0; i < difficulty_points.Count; i++)
            {
                if (difficulty_points[i].haved_stars < 3)
                {
                    return false;
                }
            }
        }
        else
        {
            for (int i = 0; i < limit_points.Count; i++)
            {
                if (limit_points[i].haved_stars < 3)
                {
                    return false;
                }
            }
        }
        return true;
    }


    public void set_difficulty(PVE_DIFFICULTY difficulty)
    {
        // An unlisted value leaves current_points unchanged but still stores the difficulty.
        switch (difficulty)
        {
            case PVE_DIFFICULTY.NORMAL: current_points = normal_points; break;
            case PVE_DIFFICULTY.DIFFICULTY: current_points = difficulty_points; break;
            case PVE_DIFFICULTY.LIMIT: current_points = limit_points; break;
            default: break;
        }
        this.pve_difficulty = difficulty; 
    }
    #endregion

    #region 主动排序
    /// <summary>
    /// 排序
    /// </summary>
    public void short_check_point()
    {
        // Each list is sorted in place by index, in ascending order.
        this.sort_points(this.normal_points);
        this.sort_points(this.difficulty_points);
        this.sort_points(this.limit_points);
    }
    private void sort_points(List<check_point> list)
    {
        // Exchange sort: pass i swaps in any later entry with a smaller index. Example: 3,1,2
        // becomes 1,3,2 after pass 0 and 1,2,3 after pass 1.
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = i; j < list.Count; j++)
            {
                if (list[i].index > list[j].index)
                {
                    check_point t = list[i];
                    list[i] = list[j];
                    list[j] = t;
                }
            }
        }
    }
    #endregion

    #region 主动解锁
    /// <summary>
    /// 解锁当前节点和之前节点
    /// </summary>
    public void unlock_check_point(int index, PVE_DIFFICULTY difficulty)
    {
        // Unlocks positions 0 through index inclusive, clipped to the list length. Index 2 on four
        // entries unlocks the first three, and a negative index unlocks none. Nothing is ever
        // locked again here.
        switch (difficulty)
        {
            case PVE_DIFFICULTY.NORMAL:
                for (int i = 0; i <= index && i < normal_points.Count; i++)
                {
                    normal_points[i].islock = false;
                }
                break;
            case PVE_DIFFICULTY.DIFFICULTY:
                for (int i = 0; i <= index && i < difficulty_points.Count; i++)
                {
                    difficulty_points[i].islock = false;
                }
                break;
            case PVE_DIFFICULTY.LIMIT:
                for (int i = 0; i <= index && i < limit_points.Count; i++)
                {
                    limit_points[i].islock = false;
                }
                break;
        }
    }
    #endregion
}
