/*
 * Four KartJob subclasses, each setting the inherited type_ tag in its constructor and carrying
 * one float time value that is read back through a getter.
 */
using UnityEngine;

public class JobFinishNotices : KartJob
{
    private float driveEndTime_ = 0f;

    public JobFinishNotices(float driveEndTime)
    {
        type_ = KartJobType.FINISH_NOTICES;
        driveEndTime_ = driveEndTime;
    }

    public float GetDriveEndTime()
    {
        return driveEndTime_;
    }
}
public class JobRacingOver : KartJob
{
    private float raceOverTime_ = 0f;

    public JobRacingOver(float raceOverTime)
    {
        type_ = KartJobType.RACE_OVER;
        raceOverTime_ = raceOverTime;
    }

    public float GetRaceOverTime()
    {
        return raceOverTime_;
    }
}
public class JobRacingStart : KartJob
{
    private float startTime_ = 0.0f;

    /// <summary>
    /// Used by the parameterless constructor, so new JobRacingStart() carries a start time of 10.
    /// </summary>
    public const float DEFAULT_START_TIME = 10f;

    public JobRacingStart()
        : this(DEFAULT_START_TIME)
    {

    }
    public JobRacingStart(float racingStartTime)
    {
        type_ = KartJobType.RACING_START;
        startTime_ = racingStartTime;
    }

    public float GetStartTime()
    {
        return startTime_;
    }
}
public class JobTimeOver : KartJob
{
    private float driveEndTime_ = 0f;

    /// <summary>
    /// JobTimeOver holds the same data as JobFinishNotices; only the type_ tag set here tells the
    /// two apart.
    /// </summary>
    public JobTimeOver(float driveEndTime)
    {
        type_ = KartJobType.TIME_OVER;
        driveEndTime_ = driveEndTime;
    }

    public float GetDriveEndTime()
    {
        return driveEndTime_;
    }
}
