using UnityEngine;

/// <summary>
/// 자이언트 바나나 아이템 제어
/// </summary>
public class GoItemGiantBanana : MonoBehaviour
{
	/// <summary>
	/// Both callbacks are empty, so this component does nothing on its own.
	/// </summary>
	void Start()
	{
	
	}
	
	void Update()
	{
	
	}
}
