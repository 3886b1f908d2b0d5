/*
 * Ad-boost state: a trigger flag and two timers that Initialize resets to false and zero.
 */
using UnityEngine;

public struct AdBoost
{
    public bool validTrigger;
    public float validTime;
    public float useLeftTime;

    public void Initialize()
    {
        validTrigger = false;
        validTime = 0.0f;
        useLeftTime = 0.0f;
    }
}
