/*
 * Forwards kart contacts on an elephant's colliders to that elephant, making it stamp unless the
 * kart has already reached the goal. OnHurt does the same for a kart passed in directly.
 */
using UnityEngine;

public class ElephantCollider : MonoBehaviour {

	public Elephant elephant;

	void OnCollisionEnter (Collision hit) {
		KartBasicController kart = hit.gameObject.GetComponent<KartBasicController>();
		if (kart != null && !KartManager.Instance.goCourse_.IsKartGoalIn(kart.kartIndex_)) {
			elephant.OnHurt();
		}
	}
	
	/// <summary>
	/// Raises the hurt event.
	/// </summary>
	/// <param name="kart">Kart.</param>
	public void OnHurt(KartBasicController kart)
	{
		if (kart != null && !KartManager.Instance.goCourse_.IsKartGoalIn(kart.kartIndex_)) 
		{
			elephant.OnHurt();
		}
	}
}
