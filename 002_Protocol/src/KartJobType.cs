/// <summary>
/// Kinds of remote race message kept as a KartJob.
/// </summary>
public enum KartJobType
{
    RACING_START,
    FINISH_NOTICES,
    RACE_OVER,
    TIME_OVER,
}
