/// <summary>
/// Declares the player, sensor, speed-controller, speed and wheel enums. SensorType and SpeedType
/// use sparse explicit values. PlayerType and WheelType each end in a member that counts the ones
/// before it.
/// </summary>
public enum PlayerType
{
    NONE,
    PLAYER,
    GHOST,
    AI,
    NET,
    PVE,
    /// <summary>
    /// SIZE is 6, the number of members declared above it.
    /// </summary>
    SIZE,
}

public enum SensorType
{
    UNKOWN = 0,
    BRIDGE_L = 100,
    BRIDGE_R = 101,
    BRIDGE_C = 102,
    SHORTCUT_L = 110,
    SHORTCUT_R = 111,
    WALL_L = 200,
    WALL_R = 201,
    DRIFT_IN = 210,
    DRIFT_OUT = 221,
    TRAFFIC_LIGHT = 230,
    TELEPORT = 231,
    TURN_L = 300,
    TURN_R = 311,
    BOOSTER_L = 400,
    BOOSTER_R = 401,
    BOOST_STRAIGHT_L = 410,
    BOOST_STRAIGHT_R = 411,
    WATER_BOMB = 700,
    TIMER_BOMB = 701,
    POISON_BOMB = 702,
    BANANA = 703,
    ITEM_BOX = 800,
    ACCEL = 910,
    ROLE_USER = 920,
    ROLE_BOT = 921,
}

public enum SpeedControllerType
{
    DEFAULT,
    STATIC_SPEED,
    BOOST_SPEED,
    LERP,
    MAINTAINED_LERP,
}

public enum SpeedType
{
    NORMAL = 1,
    BOOST = 2,
    DAMPING = 3,
    DEBUFF = 4,
    STOP = 5,
    /// <summary>
    /// Values 21 to 23 are kept apart from the plain speed types, which run from 1 to 5.
    /// </summary>
    BOOST_ON_START = 21,
    BOOST_AFTER_DRIFT = 22,
    BOOST_ACCEL_ZONE = 23,
}

public enum WheelType
{
    FRONT_LEFT,
    FRONT_RIGHT,
    BACK_LEFT,
    BACK_RIGHT,
    /// <summary>
    /// WHEEL_TYPE_SIZE is 4, one past BACK_RIGHT.
    /// </summary>
    WHEEL_TYPE_SIZE,
}
