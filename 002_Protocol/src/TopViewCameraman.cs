/*
 * Starts from the base GameCameraman result and, when a kart exists, puts the camera 15 units
 * above the kart body, looking straight down with a 75 degree field of view.
 */
using UnityEngine;

public class TopViewCameraman : GameCameraman
{
	public override void calc(int tick, ref Vector3 retPos, ref Transform retOrt, ref float retFov)
	{
		base.calc(tick, ref retPos, ref retOrt, ref retFov);

		GoKart kart = getKart();
		GameObject body = kart != null ? kart.controller_.bodyObject : null;
		if (kart != null)
		{
			retPos = body.transform.position;
			retPos.y += 15f;
			// The forward axis points down and the up axis points along world minus Z.
			retOrt.localRotation = Quaternion.LookRotation(-Vector3.up, -Vector3.forward);
			retFov = 75f;
		}
	}
	
	public override string getDescription()
	{
		return "TopView Cameraman";
	}
	
	public override int getStyle()
	{
		return 0;
	}
	
	public override void reset(int style)
	{
	}
}
