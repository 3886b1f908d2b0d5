/// <summary>
/// Physics layers of track objects, as layer indices (a mask is 1 &lt;&lt; value). The track
/// itself is layer 8 and walls are 23; ACCEL is the boost zone of KartCollisionHandle (28).
/// </summary>
public enum Layers
{
    TELEPORT = 20,
    APC = 21,
    LIGHT = 22,
    NET_PLAYER = 24,
    ONLY_KART = 25,
    COLLAPSIBLE_FLOOR = 26,
    ACCEL = 28,
}
