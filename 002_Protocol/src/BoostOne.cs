/*
 * Boosts the entering kart when the player's kart is on its final lap and any match item has the
 * speed-up attribute, then raises the show-speed-up event. The flag is worked out on Awake and
 * again on each PVE match item refresh event, whose handler is removed on destroy.
 */
using UnityEngine;

/// <summary>
/// 부스터 아이템 장착하면 마지막 랩에서 부스터 작동.
/// </summary>
public class BoostOne : MonoBehaviour {
    public int BoostTime = 500;

    private bool speedup;
	// Use this for initialization
	void Awake () {
        speedup = false;
        OnMatchItemRefresh();
        RegisterEvents();
	}
    void OnDestroy() {
        UnRegisterEvents();
    }
    void OnMatchItemRefresh() {
        // Without room data the previous flag is kept.
        if (userData.Instance != null && userData.Instance.mWaitRoomData != null)
        {
            speedup = false;
            foreach (var id in userData.Instance.mWaitRoomData.MATCH_ITEM)
            {
                var item = ItemManager.Instance.GetItemById(id);
                if (item != null && item.attri_type == Item.ItemAttriTypes.ItemAttri_SpeedUp)
                {
                    speedup = true;
                    break;
                }
            }
        }
    }
	
	void OnTriggerEnter(Collider collider)
    {
        RigidbodyFPSWalker rigidWalker = collider.gameObject.GetComponent<RigidbodyFPSWalker>();
        if (rigidWalker != null)
        {
            // The lap check uses the player's kart index, whichever walker entered.
            if (KartManager.Instance.goCourse_.IsFinalLap(KartManager.PLAYER_KART_IDX) && speedup)
            {
                rigidWalker.goPlayKart_.setBoost(BoostTime, BoostKind.BoostStart);    
                Core.EventSystem.RaiseShowSpeedUp();
            }
        }
    }

    void RegisterEvents() {
        Core.EventSystem.RefreshPVEMatchItem += OnMatchItemRefresh;
    }
    void UnRegisterEvents() {
        Core.EventSystem.RefreshPVEMatchItem -= OnMatchItemRefresh;
    }
}
