/*
 * Spins this object each frame around all three local axes, by speed degrees per second.
 */
using UnityEngine;

public class ActRotatorExample : MonoBehaviour
{
    [Range(1, 100)]
    public float speed = 5.0F;

    void Update()
    {
        transform.Rotate(speed * Time.deltaTime,
                         speed * Time.deltaTime,
                         speed * Time.deltaTime);
    }
}
