/// <summary>
/// Animations of the kart body. They travel as one byte in RushKartAnimationPacket, so values stay
/// below 256; the clip played is the lower-case name.
/// </summary>
public enum KartBodyAnimation
{
    IDLE,
    DRIFT_LEFT_IN,
    DRIFT_LEFT_OUT,
    DRIFT_RIGHT_IN,
    DRIFT_RIGHT_OUT,
    ROLLING,
    JUMP_ROLLING,
    LEVITATION,
}
