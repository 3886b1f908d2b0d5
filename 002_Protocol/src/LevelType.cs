/// <summary>
/// Kind of a PVE level, the match_type of its check point.
/// </summary>
public enum LevelType
{
    Invalid = 0,
    Ranking = 1,
    Team = 2,
    OneVsOne = 3,
    KnockOut = 4,
}
