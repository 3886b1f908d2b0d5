using UnityEngine;

/// <summary>
/// A recorded AI racer: it runs along the course's gates like a replay, DISTANCE_PER_TICK units
/// for each tick of its record. Its delta tick is how much record time one physics step plays;
/// at the default the kart covers 50 units a second, and a speed controller (a boost, an
/// AISpeedEnhancer on the track) changes it for a while.
/// </summary>
public class AIController : KartBasicController
{
	public const float DEFAULT_DELTA_TICK = 0.02f;
	public const float DISTANCE_PER_TICK = 50f;

	private StaticSpeedController speedController_;
	private float deltaTick_ = DEFAULT_DELTA_TICK;
	private float distance_;

	public float GetCurrentDeltaTick()
	{
		return deltaTick_;
	}

	public void SetSpeedController(StaticSpeedController controller)
	{
		speedController_ = controller;
	}

	void FixedUpdate()
	{
		GoCourse course = KartManager.Instance.goCourse_;
		if (course == null || !KartManager.Instance.IsRaceStarted || course.IsKartGoalIn(kartIndex_))
		{
			return;
		}
		deltaTick_ = DEFAULT_DELTA_TICK;
		if (speedController_ != null)
		{
			deltaTick_ = speedController_.Update(Time.fixedDeltaTime);
			if (speedController_.IsFinished)
			{
				speedController_ = null;
			}
		}
		distance_ += deltaTick_ * DISTANCE_PER_TICK;
		PassPlane[] planes = course.passPlane_;
		float left = distance_;
		int i = 0;
		while (left > planes[i].toNextPlane_.magnitude && planes[i].toNextPlane_.sqrMagnitude > 0f)
		{
			left -= planes[i].toNextPlane_.magnitude;
			i = (i + 1) % (planes.Length - 1);
		}
		Vector3 forward = planes[i].toNextPlane_.normalized;
		transform.position = planes[i].centerPos_ + forward * left;
		if (forward.sqrMagnitude > 0f)
		{
			transform.rotation = Quaternion.LookRotation(forward, Vector3.up);
		}
	}
}
