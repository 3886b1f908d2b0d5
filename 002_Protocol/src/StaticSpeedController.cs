/// <summary>
/// Sets an AI kart's delta tick (how fast it runs through its course) to a fixed value for a
/// while; after duration seconds the kart's default comes back.
/// </summary>
public class StaticSpeedController
{
    protected float speed_;
    protected float duration_;
    protected float defaultDeltaTick_;
    protected float time_;

    public StaticSpeedController() : this(0f, 0f, 0f)
    {
    }

    public StaticSpeedController(float speed, float duration, float defaultDeltaTick)
    {
        speed_ = speed;
        duration_ = duration;
        defaultDeltaTick_ = defaultDeltaTick;
    }

    public virtual SpeedControllerType GetSpeedControllerType()
    {
        return SpeedControllerType.STATIC_SPEED;
    }

    public bool IsFinished
    {
        get { return time_ >= duration_; }
    }

    /// <summary>
    /// Moves the controller on by dt seconds and gives the delta tick for that step.
    /// </summary>
    public virtual float Update(float dt)
    {
        time_ += dt;
        return time_ <= duration_ ? speed_ : defaultDeltaTick_;
    }
}
