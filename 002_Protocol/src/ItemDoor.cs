/*
 * Makes a kart leaving this trigger use one item picked at random from seven choices.
 */
using UnityEngine;

public class ItemDoor : MonoBehaviour
{
    GameItem[] items = new GameItem[]{GameItem.GUARD,GameItem.TRACE_ROCKET,GameItem.WATER_BOMB,GameItem.WATER_FLY,GameItem.UFO,GameItem.DEVIL,GameItem.TELEPORT};
    
	private void OnTriggerExit(Collider other)
    {
        int kart = KartManager.Instance.GetKartIndex(other.transform.parent.gameObject);
        if (KartManager.Instance.IsValidKart(kart))
        {
            // Random.value can be 1.0, and scaling by Length minus 0.001 gives at most 6.999, so
            // the index stays between 0 and 6.
            GameItem randomItem = items[(int)(Random.value * (items.Length - 0.001))];
            KartManager.Instance.goKart_[kart].controller_.UseItem(randomItem); 
        }
    }
}
