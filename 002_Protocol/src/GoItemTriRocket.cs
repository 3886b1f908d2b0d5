/*
 * Fires one rocket per target index in the parameter, timeGap seconds apart, and then deactivates
 * the item.
 */
using UnityEngine;
using System.Collections;
using Core;

public class GoItemTriRocket : ItemBasicController
{
    private float timeGap = 0.2f;

    /// <summary>
    /// With three targets, rockets launch at 0, 0.2 and 0.4 s and the item hides at 0.6 s; an empty
    /// array hides it on the first step.
    /// </summary>
    private IEnumerator EmitRocket(int[] array, int srcKartIndex, float srcAttack)
	{
		foreach (int i in array)
		{
            EventSystem.RaiseItemUsed(GameItem.ROCKET, new ItemRocketParam(srcKartIndex, srcAttack, i, false));
			yield return new WaitForSeconds (timeGap);			
		}

		gameObject.SetActive(false);
	}

    public override void Initialize(ItemParam param)
    {
        ItemTriRocketParam rocketParam = (ItemTriRocketParam)param;

        // Only the player's own kart spawns the rockets from here.
        if (rocketParam.srcKartIndex_ != KartManager.PLAYER_KART_IDX) return;

        if (rocketParam != null && KartManager.Instance.IsValidKart(rocketParam.srcKartIndex_))
        {
            base.Initialize(param);

            int[] array = rocketParam.targetKartIndex_;

            StartCoroutine(EmitRocket(array, rocketParam.srcKartIndex_, rocketParam.srcAttack_));
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
