// Stand-in for iTween: ShakePosition, a shake that fades out over its time, run frame by frame on a component it adds.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
    static readonly System.Random random = new System.Random(1);
    Vector3 amount, home;
    float time, elapsed;

    /// <summary>Shakes the object's local position by up to amount on each axis, less each frame, for time seconds; it ends where it started.</summary>
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        iTween old = target.Own<iTween>();
        Vector3 home = old != null ? old.home : target.transform.localPosition;
        if (old != null) Destroy(old);
        iTween shake = target.AddComponent<iTween>();
        shake.amount = amount;
        shake.time = time;
        shake.home = home;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= time)
        {
            transform.localPosition = home;
            Destroy(this);
            return;
        }
        float left = 1f - elapsed / time;
        transform.localPosition = home + new Vector3(Swing(amount.x), Swing(amount.y), Swing(amount.z)) * left;
    }

    static float Swing(float max) { return (float)(random.NextDouble() * 2.0 - 1.0) * max; }
}
