/*
 * Holds one position and one facing direction, both starting as zero vectors.
 */
using UnityEngine;

public class RegenInfo
{
    public Vector3 position_ = new Vector3();
    public Vector3 direction_ = new Vector3();
}
