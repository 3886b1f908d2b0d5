/// <summary>
/// Kinds of pass plane; DENT marks a plane in a dip, where a stuck kart is put back.
/// </summary>
public enum PassPlaneType
{
    NORMAL,
    DENT,
}
