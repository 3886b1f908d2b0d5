/*
 * Starts the linked elephant's walk, passing the kart's current lap, when a kart enters that is
 * not a NetController, has not finished, has rank at most zero, and the game is not PVE.
 */
using UnityEngine;

public class ElephantTrigger : MonoBehaviour {

	public Elephant elephant;
	void OnTriggerEnter (Collider hit) {
		KartBasicController kart = hit.GetComponent<KartBasicController>();
		if (kart != null && !(kart is NetController) && !KartManager.Instance.goCourse_.IsKartGoalIn(kart.kartIndex_) &&
			KartManager.Instance.goCourse_.GetRank(kart.kartIndex_) <= 0 && KartManager.Instance.parameter_.gameType_ != GameType.PVE) {
			elephant.OnTrigger(KartManager.Instance.goCourse_.GetLap(kart.kartIndex_));
		}
	}
}
