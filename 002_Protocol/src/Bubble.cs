/*
 * When a collider with a KartBasicController enters this trigger, that kart is told it hit a
 * bubble; other colliders are ignored.
 */
using UnityEngine;

public class Bubble : MonoBehaviour
{
    void OnTriggerEnter(Collider collider)
    {
        KartBasicController kart = collider.GetComponent<KartBasicController>();
        if (kart != null)
        {
            kart.CollideBubble();
        }
    }
}
