/*
 * Moves any KartWalker entering this trigger onto the configured plane.
 */
using UnityEngine;

public class Teleport : MonoBehaviour
{
	public int plane;
	
	void OnTriggerEnter(Collider collider)
	{
		KartWalker kart = collider.gameObject.GetComponent<KartWalker>();
		if(kart != null)
		{
			kart.TeleportPlane(plane);
		}
	}
}
