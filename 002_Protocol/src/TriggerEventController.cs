/*
 * Forwards this object's trigger-enter collisions to a registered item controller, ignoring them
 * until one is registered.
 */
using UnityEngine;

public class TriggerEventController : MonoBehaviour {

	ItemBasicController itemController_;

	void OnTriggerEnter (Collider hit) {
		if( itemController_ != null) {
			itemController_.OnUserDefinedTriggerEnter(hit);
		}
	}

	public void RegisterItemController(ItemBasicController itemController) {
		itemController_ = itemController;
	}
}
