/*
 * Starts the linked monkey's throw, with server notification, when a local kart that has not
 * reached the goal and has a rank of 0 or less enters.
 */
using UnityEngine;

public class MonkeyTrigger : MonoBehaviour
{	
	public Monkey MonkeyObject;

	void Awake()
	{

	}

	void OnTriggerEnter(Collider other)
	{
		KartBasicController Kart = other.GetComponent<KartBasicController>() as KartBasicController;
		if (Kart != null && !(Kart is NetController) && !KartManager.Instance.goCourse_.IsKartGoalIn(Kart.kartIndex_) && KartManager.Instance.goCourse_.GetRank(Kart.kartIndex_) <= 0)
		{
			MonkeyObject.PlayThrow(true);
		}
	}
}
