/// <summary>
/// Where a boost came from; GoPlayKart keeps one remaining time per kind.
/// </summary>
public enum BoostKind
{
    BoostNormal,
    BoostStart,
    BoostWhenStart,
    BoostDrift,
    BoostCrossZone,
    /// <summary>
    /// Number of kinds.
    /// </summary>
    BoostMax,
}
