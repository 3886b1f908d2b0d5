/*
 * Turns one triple water-fly item into single water-fly uses. Initialize checks the source kart,
 * then a coroutine raises one WATER_FLY item use per target kart, spaced by timeGap, and finally
 * deactivates the object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class GoItemTriWaterFly : ItemBasicController {
    float timeGap = 0.2f;
    
    IEnumerator EmitWaterFly(int[] array, int srcKartIndex, float srcAttack) {
        foreach (int i in array) {
            Core.EventSystem.RaiseItemUsed(GameItem.WATER_FLY, new ItemWaterFlyParam(srcKartIndex, srcAttack, i));
            // With three targets, events fire at 0, 0.2 and 0.4 seconds, and the object
            // deactivates at 0.6 seconds.
            yield return new WaitForSeconds(timeGap);
        }

        gameObject.SetActive(false);
    }
    
    public override void Initialize(ItemParam param) {
        ItemTriWaterFlyParam triParam = (ItemTriWaterFlyParam)param;
        // Only the player kart's item emits; for other sources the object is left active.
        if (triParam != null && triParam.srcKartIndex_ == KartManager.PLAYER_KART_IDX) {
            if (KartManager.Instance.IsValidKart(triParam.srcKartIndex_)) {
                base.Initialize(param);
                
                int[] ai = triParam.targetKartIndex_;
                StartCoroutine(EmitWaterFly(ai, triParam.srcKartIndex_, triParam.srcAttack_));
            } else {
                gameObject.SetActive(false);
            }
        }
    }
}
