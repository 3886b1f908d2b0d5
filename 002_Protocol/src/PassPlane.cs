using UnityEngine;

/// <summary>
/// One gate across the track. A kart has passed it once it is on the side its normal points to;
/// length is the track width at the gate, toNextPlane_ the way to the next gate's centre.
/// </summary>
public class PassPlane
{
    public Vector3 centerPos_;
    public Vector3 normal_;
    public Vector3 toNextPlane_;
    public float length;
    public PassPlaneType type_;

    public PassPlane(Vector3 center, Vector3 normal, float length)
    {
        centerPos_ = center;
        normal_ = normal.normalized;
        this.length = length;
    }

    /// <summary>
    /// Signed distance of a point in front of the gate; 0 or more means passed.
    /// </summary>
    public float Distance(Vector3 pos)
    {
        return Vector3.Dot(pos - centerPos_, normal_);
    }
}
