/// <summary>
/// A StaticSpeedController that passes its arguments to the base unchanged and reports its type as
/// BOOST_SPEED.
/// </summary>
public class BoostSpeedController : StaticSpeedController
{
    public BoostSpeedController() : base() { }
    public BoostSpeedController(float speed, float duration, float defaultDeltaTick) : base(speed, duration, defaultDeltaTick) { }

    public override SpeedControllerType GetSpeedControllerType()
    {
        return SpeedControllerType.BOOST_SPEED;
    }
}
