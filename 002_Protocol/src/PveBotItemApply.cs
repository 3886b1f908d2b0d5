/*
 * Applies hits from items aimed at this bot. Each ItemApplyedEvent whose target is this kart
 * records the sender, then gives the controller's skills the first chance to consume the hit. If
 * no skill does, the item's effect is played on the controller and kart. Sounds play only when the
 * player kart sent the item. UFO apply events for this kart are forwarded with their extra time
 * and factor.
 */
using UnityEngine;
using Log;

public class PveBotItemApply : MonoBehaviour {
    PveBotController  ctrl;
    KartWalker        walker;
    GoPlayKart        kart;

    void Awake() {
        ctrl   = GetComponent<PveBotController>();
        walker = GetComponent<KartWalker>();
        kart   = ctrl.GetGoKart() as GoPlayKart;

        Core.EventSystem.ItemApplyedEvent += OnApplyItem;
        Core.EventSystem.OnUFOApply       += OnUFOApply;
    }

    public void OnApplyItem(int sender, int target, GameItem item, float senderAttack)
    {
        if ( item == GameItem.NONE ) {
            return;
        }
        // Events for other karts are ignored, since every bot instance receives all of them.
        if ( target != ctrl.kartIndex_ ) {
            return;
        }
        // attackIndex records the sender of an item that hit this bot.
        ctrl.attackIndex = sender;


        // A true result means a skill handled the hit, so no effect below runs, though attackIndex
        // is already set.
        if ( ctrl.ApplySkills(Skill.TriggerType.ITEM_APPLY, item) ) {
            return;
        }

        bool rightNow = false;
        if (sender == KartManager.PLAYER_KART_IDX)
        {
            rightNow = true;
        }

        // Stored for every item that reaches the switch, including those with no effect.
        ctrl.SetSenderAttack(senderAttack);
        switch (item)
        {
            case GameItem.BOOSTER:
                ctrl.UseBooster(SpeedType.BOOST);
                break;
            case GameItem.BANANA:
                ctrl.ResetKartBodyTransform();
                ctrl.SetKartBodyAnimation(KartBodyAnimation.ROLLING, true);
                // Banana cuts this velocity to a third, so 30 becomes 10, and it also rolls the
                // body.
                kart.m_KartWLVel *= 0.3333333f;
                if (rightNow)
                    Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.BANANA_TRAPPED, true);
                // Hits in several branches end an active drift by clearing Drifted.
                if (kart.Drifted)
                {
                    kart.Drifted = false;
                }
                break;
            case GameItem.UFO:
                if (rightNow)
                    Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.UFO_HIT, true);
                ctrl.ApplyUFO();
                break;
            case GameItem.WATER_FLY:
                ctrl.ShowWaterFlyBubble();
                ctrl.ResetKartBodyTransform();
                ctrl.SetKartBodyAnimation(KartBodyAnimation.LEVITATION, true);
                // Water, bomb and rocket hits set Forcing, unstoppable and bAttackByItem together.
                ctrl.SetUnstoppable();
                kart.Forcing = true;
                ctrl.bAttackByItem = true;
                if (rightNow)
                    Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.WATERFLY_TRAPPED, true);
                if (kart.Drifted)
                {
                    kart.Drifted = false;
                }
                break;
            case GameItem.WATER_BOMB:
                ctrl.ShowWaterBombBubble();
                ctrl.ResetKartBodyTransform();
                ctrl.SetKartBodyAnimation(KartBodyAnimation.LEVITATION, true);
                if (rightNow)
                    Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.WATERBOMB_TRAPPED, true);
                ctrl.SetUnstoppable();
                kart.Forcing = true;
                ctrl.bAttackByItem = true;
                if (kart.Drifted)
                {
                    kart.Drifted = false;
                }
                break;
            case GameItem.POISON_WATER_BOMB:
                ctrl.ShowPoisonWaterBombBubble();
                ctrl.ResetKartBodyTransform();
                ctrl.SetKartBodyAnimation(KartBodyAnimation.LEVITATION, true);
                ctrl.attackIndex = sender;
                if (rightNow)
                    Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.WATERBOMB_TRAPPED, true);
                ctrl.SetUnstoppable();
                // Silence is applied only for the poison water bomb.
                ctrl.ApplySilence();
                kart.Forcing = true;
                ctrl.bAttackByItem = true;
                if (kart.Drifted)
                {
                    kart.Drifted = false;
                }
                break;
            case GameItem.ROCKET:
            case GameItem.TRACE_ROCKET:
            case GameItem.BOMB:
            case GameItem.GOLDEN_ROCKET:
                ctrl.ResetKartBodyTransform();
                ctrl.SetKartBodyAnimation(KartBodyAnimation.JUMP_ROLLING, true);
                if (rightNow)
                    Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.ROCKET_HIT, true);
                kart.Forcing = true;
                ctrl.bAttackByItem = true;
                ctrl.SetUnstoppable();
                if (kart.Drifted)
                {
                    kart.Drifted = false;
                }
                break;
            // Weight sets Forcing and unstoppable but not bAttackByItem, plays no body animation
            // and leaves drifting alone.
            case GameItem.WEIGHT:
                if (rightNow)
                    Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.WEIGHT_HIT, true);
                kart.Forcing = true;
                ctrl.SetUnstoppable();
                break;
            // Octopus and teleport have no effect in this handler.
            case GameItem.OCTOPUS:
            case GameItem.TELEPORT:
                break;
            default:
                break;
        }
    }

    void OnUFOApply(int src, int tar, float addTime, float factor) {
        if ( tar == ctrl.kartIndex_ ) {
            // Uses the ApplyUFO overload that takes addTime and factor, unlike the item path's
            // call without arguments.
            ctrl.ApplyUFO(addTime, factor);
        }
    }

    /// <summary>
    /// Unsubscribes both handlers so the events stop calling a destroyed bot.
    /// </summary>
    void OnDestroy() {
        Core.EventSystem.ItemApplyedEvent -= OnApplyItem;
        Core.EventSystem.OnUFOApply       -= OnUFOApply;
    }
}
