using UnityEngine;

/// <summary>
/// A racer on another device: each physics step its GoNetKart steers the kart after the latest
/// packet from the relay, and the kart takes the reported heading.
/// </summary>
public class NetController : KartBasicController
{
	void FixedUpdate()
	{
		GoNetKart kart = goKart_ as GoNetKart;
		if (kart == null)
		{
			return;
		}
		kart.basicAction(Time.time);
		transform.rotation = Quaternion.Slerp(transform.rotation, kart.Rotation, Mathf.Clamp01(Time.fixedDeltaTime * 10f));
	}
}
