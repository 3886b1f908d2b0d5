/*
 * Drops a trail of gold pickups behind the bot as it drives. Drops start once the lap reaches
 * DropGoldLapMin and stop after DropGoldTotal spawns. With DropGoldOnHitted set, the trail waits
 * until OnHitted is called.
 */
using UnityEngine;

public class PveBotDropGold : MonoBehaviour {
    PveBotController ctrl;
    DataBot          conf;
    int              drop_count;
    int              lap_current;
    Vector3          position_prev;

    void Awake() {
        ctrl        = GetComponent<PveBotController>();
        conf        = ctrl.Param.bot;
        // Starting the count at the total blocks every drop; OnHitted sets it to zero to open the
        // trail.
        drop_count  = conf.DropGoldOnHitted ? conf.DropGoldTotal : 0;
        lap_current = 1;
        position_prev = transform.position;

        Core.EventSystem.GameLapChangedEvent += OnLapChanged; 
    }

    void OnDestroy() {
        Core.EventSystem.GameLapChangedEvent -= OnLapChanged; 
    }

    public void OnHitted() {
        if (conf.DropGoldOnHitted)
            drop_count = 0;
    }

    void OnLapChanged(int lap) {
        lap_current = lap;
    }

    void Update() {
        if ( !ctrl.IsGameReady
          || ctrl.IsGoalIn
          || ctrl.IsDead) {
            return;
        }
        if (lap_current < conf.DropGoldLapMin
         || drop_count >= conf.DropGoldTotal) {
            return;
        }

        const float min_dist  = 7;
        var trans = transform;
        if (Vector3.Distance(trans.position, position_prev) > min_dist) {
            if (drop_count == 0) {
                // The first drop is placed 7 units behind the kart along its facing rather than at
                // the old start point.
                position_prev = trans.position - min_dist * trans.forward;
            }

            bool spawned   = false;
            int  goldType  = 1;
            int  goldValue = 1;
            // Type 2 with value 10 has DropGoldBrickProb chance; otherwise type 1 with value 1.
            if (Random.value <= conf.DropGoldBrickProb) {
                goldType  = 2;
                goldValue = 10;
            }
            Core.EventSystem.RaiseSpawnItemGold(ref spawned, goldType, goldValue, position_prev);
            // Count and origin advance only when a listener reports a spawn; otherwise the next
            // frame tries again.
            if (spawned) {
                drop_count += 1;
                position_prev = trans.position;
            }
        }
    }
}
