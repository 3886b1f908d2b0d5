/*
 * Turns one triple-banana use by the player's kart into three banana uses lined up along the
 * kart's right axis.
 */
using UnityEngine;
using Core;


public class GoItemTriBanana : ItemBasicController
{
	public float dis = 25;
	
	public override void Initialize( ItemParam param )
	{
        ItemTriBananaParam bananaParam = (ItemTriBananaParam)param;

		if( bananaParam.srcKartIndex_ != KartManager.PLAYER_KART_IDX ) return;
		
		if ( bananaParam != null && KartManager.Instance.IsValidKart( bananaParam.srcKartIndex_ ) )
		{
            base.Initialize(param);
			Vector3 right = KartManager.Instance.goKart_[bananaParam.srcKartIndex_].m_kart.transform.right;
			// With dis 25, i-1 gives offsets of -12.5, 0 and 12.5 from pos_; each banana gets its
			// own random value.
			float half = dis / 2.0f;
			for( int i = 0; i < 3; i++ )
			{
                EventSystem.RaiseItemUsed(GameItem.BANANA, new ItemBananaParam(bananaParam.srcKartIndex_, bananaParam.pos_ + right * (i - 1) * half, Random.value, false));
			}
		}
	}
}
