/*
 * Gives a bot items according to its DataBot itemGet mode. NONE disables the component. BY_PLANE
 * grants one rank-based item the first time each configured drop plane becomes the latest passed
 * plane in a lap, and mapDroped is cleared on every GameLapChangedEvent. The timed modes wait
 * until RealTimeReady plus 5, then grant one item per interval. They pick by comparing ranks with
 * the user, by rank, or by the boss's rage and attack state.
 */
using System.Collections.Generic;
using UnityEngine;

public class PveBotItemGet : MonoBehaviour {
    PveBotController    ctrl;
    PveBotBossCtrl      boss;
    DataBot             data;
    GoCourse            course;
    int                 kartIndex = -1;

    float               lastTime  = -1;
    float               interval  = 5;//默认5秒钟

    Dictionary<int, bool> mapDroped;

    void Awake() {
        ctrl  = GetComponent<PveBotController>();
        boss  = GetComponent<PveBotBossCtrl>();
        kartIndex = ctrl.kartIndex_;
        data  = ctrl.Param.bot;
        // The configured interval is in milliseconds and is clamped to 0.5–180 s, so 3000 gives 3
        // s and 100 gives 0.5 s.
        interval = Mathf.Clamp(data.itemGetInterv * 0.001f, 0.5f, 180);
        course     = KartManager.Instance.goCourse_;

        Core.EventSystem.GameLapChangedEvent += OnLapChanged;

        mapDroped = new Dictionary<int, bool>();
        var planes = PveManager.Instance.DropItemPlanes();
        foreach (var plane in planes) {
            // Planes must be distinct, since Dictionary.Add throws on a duplicate key.
            mapDroped.Add(plane, false);
        }
    }

    void OnDestroy() {
        Core.EventSystem.GameLapChangedEvent -= OnLapChanged;
    }

    void OnLapChanged(int lap) {
        // Loops over a copy of the keys so values can be written without enumerating the
        // dictionary being changed.
        var list = new List<int>(mapDroped.Keys);
        foreach (var i in list) {
            mapDroped[i] = false;
        }
    }

    void Update() {
        if ( data.itemGet == ItemGetMethod.NONE ) {
            enabled = false;
            return;
        }

        // This mode returns before the readiness checks, so it does not wait for IsGameReady.
        if ( data.itemGet == ItemGetMethod.BY_PLANE ) {
            int plane = KartManager.Instance.goCourse_.GetLatestPassingPlane(ctrl.kartIndex_);
            if ( mapDroped.ContainsKey(plane) &&
                !mapDroped[plane] ) {
                mapDroped[plane] = true;
                ItemGetByRank();
            }
            return;
        }

        if (  ctrl.IsGameReady == false
          ||  ctrl.IsGoalIn
          ||  ctrl.IsDead
          ||  ctrl.IsGameEnd )
            return;

        if ( lastTime <= 0) {
            // With RealTimeReady 10 and interval 5, lastTime becomes 15 and the first item comes
            // at 20.
            lastTime = ctrl.RealTimeReady + 5;
        }

        float now = Time.realtimeSinceStartup;

        if ( now < lastTime + interval )
            return;

        if ( KartManager.Instance.IsValidKart(kartIndex) == false
          || ctrl.IsGoalIn )
            return;

        lastTime = now;
        if ( data.itemGet == ItemGetMethod.BY_USER ) {
            ItemGetByUser();
        } else if ( data.itemGet == ItemGetMethod.BY_RANK ) {
            ItemGetByRank();
        } else if ( data.itemGet == ItemGetMethod.BY_BOSS ) {
            ItemGetByBoss();
        }
    }

    void ItemGetByBoss() {
        if ( boss == null )
            return;
        if ( ctrl.SpeedType == SpeedType.DAMPING || ctrl.SpeedType == SpeedType.STOP ) {
            return;
        }

        if ( boss.ShoudRage() ) {
            var items = boss.ShouldAttack() ? data.rageBehind : data.rageBeyond;
            if ( items.Length > 0 ) {
                // Random.value can be 1, so the 0.01 keeps the index below Length; with 3 items, 1
                // × 2.99 truncates to 2.
                int  index1 = (int)(Random.value * (items.Length - 0.01f));
                ctrl.ObtainItem(items[index1].item, items[index1].count);
            }
        } else {
            var items = boss.ShouldAttack() ? data.itemsBehind : data.itemsBeyond;
            if ( items.Length > 0 ) {
                int  index1 = (int)(Random.value * (items.Length - 0.01f));
                GameItem gameitem = items[index1];
                ctrl.ObtainItem(gameitem, 1);
            }
        }
    }

    void ItemGetByRank() {
        var item = GameItemManager.Instance.GenerateItem(kartIndex);
        ctrl.ObtainItem(item, 1);
    }

    void ItemGetByUser() {
        int bot_rank   = course.GetRank(kartIndex);
        int user_rank  = course.GetMyRank();

        var data = this.data;
        // A bot whose rank number is not above the user's draws from itemsBeyond, otherwise from
        // itemsBehind.
        var items = (bot_rank <= user_rank) ? data.itemsBeyond : data.itemsBehind;
        if ( items.Length > 0 ) {
            int  index = (int)(Random.value * (items.Length - 0.01f));
            var item   = items[index];
            ctrl.ObtainItem(item, 1);
        }
    }
}
