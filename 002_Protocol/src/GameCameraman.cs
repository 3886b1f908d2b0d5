using UnityEngine;

/// <summary>
/// A way of filming a kart: calc gives the camera's position, orientation and field of view for
/// a tick. The base follows the kart from behind; subclasses film otherwise.
/// </summary>
public class GameCameraman
{
	public const float BACK = 8f;
	public const float HEIGHT = 3f;
	public const float FOV = 60f;

	protected GoKart kart_;

	public void setKart(GoKart kart)
	{
		kart_ = kart;
	}

	public GoKart getKart()
	{
		return kart_;
	}

	public virtual void calc(int tick, ref Vector3 retPos, ref Transform retOrt, ref float retFov)
	{
		if (kart_ == null || kart_.m_kart == null)
		{
			return;
		}
		Transform t = kart_.m_kart.transform;
		retPos = t.position - t.forward * BACK + Vector3.up * HEIGHT;
		if (retOrt != null)
		{
			retOrt.localRotation = Quaternion.LookRotation(t.position - retPos, Vector3.up);
		}
		retFov = FOV;
	}

	public virtual string getDescription()
	{
		return "Chase Cameraman";
	}

	public virtual int getStyle()
	{
		return 0;
	}

	public virtual void reset(int style)
	{
	}
}
