using UnityEngine;

/// <summary>
/// AI의 지정된 방향키에 영향을 받을때 지정된 시간만큼 AI의 가속 속도(딜레이)를 변경해 준다.
/// </summary>
public class AISpeedEnhancer : MonoBehaviour
{
    public float _goalDeltaTick = 0.035f;
    /// <summary>
    /// goalDeltaTick으로 갱신하는데까지 걸리는 시간
    /// </summary>
    public float _lerpDuration = 1.5f;
    /// <summary>
    /// 최근에 goalDeltaTick으로 갱신하고 유지하는 시간
    /// </summary>                 
    public float _maintainDuration = 3f;

	void OnTriggerEnter(Collider collider)
	{
        var layerMask = 1 << collider.gameObject.layer;
		// 16384 is 1 << 14, so only colliders on layer 14 get here.
		if (layerMask == 16384)
        {
            // The AIController is looked up on the parent of the collider's object, not on the
            // collider itself.
            AIController aiCtrl = collider.transform.parent.gameObject.GetComponent(typeof(AIController)) as AIController;
            if (aiCtrl != null)
            {
                // Starting from the AI's current delta tick lets the lerp begin where the AI
                // already is.
                float nowDeltaTick = aiCtrl.GetCurrentDeltaTick();
                aiCtrl.SetSpeedController(new MaintainedLerpSpeedController(nowDeltaTick, _goalDeltaTick, _lerpDuration, _maintainDuration));
            }
        }
	}            
}
