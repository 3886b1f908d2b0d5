using UnityEngine;

/// <summary>
/// 지정된 트리거 위를 카트가 지나가면서 벨로시티를 샘플링해서 일정비율(goalVelocityFactor)로 증가 시켜주는 메타파일.
/// 거의 부스터 오브젝트와 같은 역할을 하나, 현재 존재하는 부스터 오브젝트에는 카트의 지형위치에 영향을 받지 않기때문에 예외적으로 만듬.
/// 이 부스터 오브젝트와 부스터 오브젝트를 같이 사용하지는 말고, 한쪽방향으로만 통과하도록 하는것을 권장.
/// </summary>
public class BoosterEnhancer : MonoBehaviour
{
    public bool _checkBoosterUse = true;
    public float _velocityFactor = 1f;

	void OnTriggerEnter(Collider collider)
	{
        var layerMask = 1<<collider.gameObject.layer;
		// 8192 is 1 << 13, so only colliders on layer 13 are scaled.
		if (layerMask == 8192)
        {
            RigidbodyFPSWalker rigidWalker = collider.gameObject.GetComponent(typeof(RigidbodyFPSWalker)) as RigidbodyFPSWalker;
            if (rigidWalker != null)
            {
                // With _checkBoosterUse set, only karts already in a real boost are scaled.
                if (!_checkBoosterUse || rigidWalker.goPlayKart_.isRealBoost())
                {
                    // Applied once on entry: a factor of 1 leaves velocity unchanged, 1.2 adds
                    // 20%.
                    rigidWalker.goPlayKart_.m_KartWLVel = rigidWalker.goPlayKart_.m_KartWLVel * _velocityFactor;    
                }   
            }
        }
	}            
}
