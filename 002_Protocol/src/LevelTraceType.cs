/// <summary>
/// What a LevelTrace event reports.
/// </summary>
public enum LevelTraceType
{
    UseItemOnce,
    UseDriftOnce,
    UseAccelZoneOnce,
    CollideOnce,
    FinishLevel,
}
