/*
 * Forwards any kart entering this collider to the linked spot's OnPass.
 */
using UnityEngine;

public class TeamBonusSpotTrigger : MonoBehaviour
{
	public TeamBonusSpot spot;
	void OnTriggerEnter(Collider other)
	{
		KartBasicController kart = other.GetComponent<KartBasicController>();
		if(kart != null)
		{
			spot.OnPass(kart);
		}
	}
}
