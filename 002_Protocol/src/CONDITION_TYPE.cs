/// <summary>
/// Result conditions of a PVE check point. Condition types below 150 count items by GameItem;
/// these start at 150, and 151 is the one that carries a time.
/// </summary>
public enum CONDITION_TYPE
{
    COMPLETE_GAME_RANK = 150,
    GAME_COST_TIME = 151,
    KEEP_FIRST_TIME = 152,
    COST_TIME_TO_FIRST = 153,
    GET_ITEM_TIMES = 154,
    USE_SPEED_UP_TIMES = 155,
    THROUGH_TELEPORT_TIMES = 156,
    USE_DRIFT_TIMES = 157,
    COLLIDE_WALL_OR_AI_TIMES = 158,
    USED_ITEM_TIMES = 159,
    DEFENSE_ITEM_TIMES = 160,
    BE_ATTACKED_BY_ITEM_TIMES = 161,
    BOSS_COUNT = 162,
}
