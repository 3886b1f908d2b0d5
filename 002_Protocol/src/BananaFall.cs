/*
 * Drops a banana under its own gravity until it lands, and gives any kart touching it a banana hit
 * before hiding it.
 */
using UnityEngine;

/// <summary>
/// 바나나 떨어지는것 처리
/// </summary>
public class BananaFall : MonoBehaviour
{
	private float _y;
	private float _v;
	private bool _onGround;
	
	void Awake()
	{

	}

	public void Fall()
	{
		gameObject.SetActive(true);
		_onGround = false;
		_v = 0f;
	}

	void FixedUpdate()
	{
		if (!_onGround)
		{
			_v += -100f*Time.fixedDeltaTime;
			RaycastHit hit;
			float dy = _v*Time.fixedDeltaTime;
			Vector3 newPosition = transform.position;
			// The ray reaches only as far as this step travels, -dy; a hit cuts the move to the
			// hit distance so the banana stops on the surface.
			if (Physics.Raycast(newPosition, -Vector3.up, out hit, -dy, 256))
			{
				_onGround = true;
				dy = -hit.distance;
			}
			transform.position = new Vector3(newPosition.x, newPosition.y+dy, newPosition.z);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		KartBasicController ctrl = other.GetComponent<KartBasicController>();
		if (null != ctrl)
		{
			ctrl.ColliderBanana();
			gameObject.SetActive(false);
		}
	}

}
