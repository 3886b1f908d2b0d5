using UnityEngine;

/// <summary>
/// Moves an AI kart's delta tick from its value now to a goal over lerpDuration, holds the goal
/// for maintainDuration, then gives the starting value back.
/// </summary>
public class MaintainedLerpSpeedController : StaticSpeedController
{
    private float from_;
    private float lerpDuration_;

    public MaintainedLerpSpeedController(float from, float goal, float lerpDuration, float maintainDuration)
        : base(goal, lerpDuration + maintainDuration, from)
    {
        from_ = from;
        lerpDuration_ = lerpDuration;
    }

    public override SpeedControllerType GetSpeedControllerType()
    {
        return SpeedControllerType.MAINTAINED_LERP;
    }

    public override float Update(float dt)
    {
        time_ += dt;
        if (time_ < lerpDuration_)
        {
            return Mathf.Lerp(from_, speed_, time_ / lerpDuration_);
        }
        return time_ <= duration_ ? speed_ : defaultDeltaTick_;
    }
}
