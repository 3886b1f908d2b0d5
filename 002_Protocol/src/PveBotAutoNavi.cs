/*
 * Drives a bot kart each frame by writing its rigidbody velocity along the course's pass planes.
 * Update first raycasts down to the track to decide whether the kart is grounded, reseeds speedNow
 * from the real velocity, then, until the goal, adjusts the speed and steers toward a pass plane
 * chosen a few planes ahead where the summed turn stays small. Drift areas trigger drift
 * animations and a booster on exit, while sensor targets, wall hits and bot collisions add
 * corrections. A three-second position sample resets the kart if it has barely moved.
 */
using System;
using Core;
using UnityEngine;

public class PveBotAutoNavi : MonoBehaviour
{
    public float speedMax = 48f;

    public float speedUp = 1.6f;

    public float speedDownCorner = 0.12f;

    public float speedDownHitWall = 0.75f;

    public float steeringCapability = 1.68f;

	public float trackOffset;

    public bool sensorEnabled;

	public bool stickToTrackCenter = true;

	private static readonly float speedGravity = 1.05f;

	private PveBotController ctrl;

	private float speedNow;

	private bool inDriftArea;

	private bool isFlying;

    private float sampleTimeDelta = -1f;

    private float sampleTime = 3f;

    private bool trackHitValid;

    private RaycastHit trackHitInfo;

    private Vector3 prevPosition;

    private Vector3 guide_direction;

    private KartBodyAnimation drift_in_anim;

    private Vector3 samplePosition;

    /// <summary>
    /// Returns a horizontal pull from the kart toward the line through the plane's center along
    /// dir, at 0.23 of the offset. The projection minus the offset leaves the negative
    /// perpendicular part, so a kart 2 units right of that line gets 0.46 pointing left.
    /// </summary>
    private Vector3 ApproachCenterForce(PassPlane plane0, Vector3 dir)
	{
		Vector3 centerPos_ = plane0.centerPos_;
		centerPos_.y = 0f;
		Vector3 vector = base.rigidbody.position - centerPos_;
		Vector3 vector2 = Vector3.Project(vector, dir.normalized) - vector;
		vector2.y = 0f;
		return vector2 * 0.23f;
	}

	/// <summary>
	/// Replaces the inspector values with the bot's data, so a PveBotController with Param.bot must
	/// be on the same object. steeringCapability keeps its default, and centering starts off.
	/// </summary>
	protected void Awake()
	{
		this.inDriftArea = false;
		this.isFlying = false;
		this.ctrl = base.GetComponent<PveBotController>();
		DataBot dataBot = this.ctrl.Param.bot;
		this.trackOffset = dataBot.naviTrackOffset;
        this.speedMax = dataBot.naviSpeedMax;
        this.speedUp = dataBot.naviSpeedUp;
        this.speedDownCorner = dataBot.naviAtCorner;
        this.speedDownHitWall = dataBot.naviHitWall;
		this.stickToTrackCenter = false;
	}

	/// <summary>
	/// Slides a window of three consecutive planes from start to start+4 and sums the horizontal
	/// turn angle at each middle plane. It returns that middle plane once the sum exceeds 3
	/// degrees, or at the last window, with end set to the window's start. Example: turns of 2 and
	/// then 2 degrees stop at start+1. If the first window is missing a plane, the result is null.
	/// </summary>
	private PassPlane GetPlaneNextN(int start, out int end)
	{
		GoCourse goCourse = KartManager.Instance.goCourse_;
		PassPlane result = null;
		end = start;
		float num = 0f;
		for (int i = start; i <= start + 4; i++)
		{
			PassPlane nextXPassPlane = goCourse.GetNextXPassPlane(i, 0);
			PassPlane nextXPassPlane2 = goCourse.GetNextXPassPlane(i, 1);
			PassPlane nextXPassPlane3 = goCourse.GetNextXPassPlane(i, 2);
			if (nextXPassPlane == null || nextXPassPlane2 == null)
			{
				return result;
			}
			if (nextXPassPlane3 == null)
			{
				return result;
			}
			Vector3 centerPos_ = nextXPassPlane.centerPos_;
			Vector3 centerPos_2 = nextXPassPlane2.centerPos_;
			Vector3 centerPos_3 = nextXPassPlane3.centerPos_;
			// Flattening all three centers makes the angle a turn in the horizontal plane only.
			centerPos_.y = (centerPos_2.y = (centerPos_3.y = 0f));
			Vector3 from = centerPos_2 - centerPos_;
			Vector3 to = centerPos_3 - centerPos_2;
			float num2 = Vector3.Angle(from, to);
			num += num2;
			result = nextXPassPlane2;
			end = i;
			if (num > 3f)
			{
				return result;
			}
		}
		return result;
	}

	/// <summary>
	/// Sets inDriftArea on a drift-in plane and clears it on a drift-out plane, playing the
	/// matching body animations. The booster fires only when the kart was actually in a drift area.
	/// </summary>
	private void HandleDrift(int p)
	{
		GoCourse goCourse = KartManager.Instance.goCourse_;
		if (goCourse.isDriftIn(p))
		{
			if (!this.inDriftArea)
			{
				PassPlane passPlane = KartManager.Instance.goCourse_.passPlane_[p];
				if (passPlane == null)
				{
					return;
				}
				// The plane 10 ahead gives the drift direction. If it or the current plane is
				// missing, inDriftArea stays false and entry is retried on the next call.
				PassPlane nextXPassPlane = goCourse.GetNextXPassPlane(p, 10);
				if (nextXPassPlane == null)
				{
					return;
				}
				Vector3 vector = nextXPassPlane.centerPos_ - passPlane.centerPos_;
				float x = passPlane.normal_.x;
				float z = passPlane.normal_.z;
				float x2 = vector.x;
				float z2 = vector.z;
				// The y part of the cross product of the plane normal and the course direction.
				// Example: normal (0,0,1) and direction (1,0,0) give -1, which picks the right
				// drift.
				float num = x * z2 - x2 * z;
				if (Mathf.Abs(num) < 0.001f)
				{
					return;
				}
				if (num < 0f)
				{
					this.drift_in_anim = KartBodyAnimation.DRIFT_RIGHT_IN;
				}
				else
				{
					this.drift_in_anim = KartBodyAnimation.DRIFT_LEFT_IN;
				}
				this.ctrl.SetKartBodyAnimation(this.drift_in_anim, false);
			}
			this.inDriftArea = true;
		}
		if (goCourse.isDriftOut(p))
		{
			if (this.inDriftArea)
			{
				if (this.drift_in_anim == KartBodyAnimation.DRIFT_LEFT_IN)
				{
					this.ctrl.SetKartBodyAnimation(KartBodyAnimation.DRIFT_LEFT_OUT, true);
				}
				else if (this.drift_in_anim == KartBodyAnimation.DRIFT_RIGHT_IN)
				{
					this.ctrl.SetKartBodyAnimation(KartBodyAnimation.DRIFT_RIGHT_OUT, true);
				}
				this.ctrl.UseBooster(SpeedType.BOOST_AFTER_DRIFT);
			}
			this.inDriftArea = false;
		}
	}

	/// <summary>
	/// Adds a lateral steer toward pickups or away from hazards. prevPosition is updated before any
	/// early return, so vector is the movement since the previous call.
	/// </summary>
	private void HandleSensorTarget(ref Vector3 force, float ratio)
	{
		SensorTarget sensorTarget = this.ctrl.SensorTarget();
		Vector3 vector = base.transform.position - this.prevPosition;
		this.prevPosition = base.transform.position;
		if (!sensorTarget.IsValid)
		{
			return;
		}
		// A kart moving under 0.1 units per call has no usable heading to project on.
		if (vector.magnitude < 0.1f)
		{
			return;
		}
		bool flag = false;
		switch (sensorTarget.Type)
		{
		case SensorType.WATER_BOMB:
		case SensorType.BANANA:
			this.stickToTrackCenter = false;
			flag = false;
			break;
		case SensorType.WALL_L:
		case SensorType.WALL_R:
			// A wall target only switches centering back on, and no lateral force is added.
			this.stickToTrackCenter = true;
			return;
		case SensorType.ACCEL:
		case SensorType.ITEM_BOX:
		case SensorType.TELEPORT:
			this.stickToTrackCenter = false;
			flag = true;
			break;
		default:
			return;
		}
		if (this.stickToTrackCenter)
		{
			return;
		}
		ratio = Mathf.Clamp(ratio, 0.1f, 1f);
		Vector3 from = base.rigidbody.position - sensorTarget.Trans.position;
		// Lateral vector from the kart to the line through the target along the kart's heading.
		Vector3 vector2 = Vector3.Project(from, -vector.normalized) - from;
		vector2.y = 0f;
		if (flag)
		{
			// The pull grows with the lateral gap up to 3.8. Example: gap 1.0 at ratio 1 pulls
			// 1.0.
			vector2 = vector2.normalized * ratio * Mathf.Clamp(vector2.magnitude, 0f, 3.8f);
		}
		else
		{
			// The push is strongest when the target is dead ahead and fades to zero at a 3.8 gap.
			// Example: gap 1.0 at ratio 1 pushes 2.8 away.
			vector2 = -vector2.normalized * ratio * Mathf.Clamp(3.8f - vector2.magnitude, 0f, 3.8f);
		}
		force += vector2;
	}

	private void NaviByPassPlane()
	{
		GoCourse goCourse = KartManager.Instance.goCourse_;
		// In the air, navigation is skipped, and the velocity is kept at 0.98 with 1.2 added
		// downward each frame.
		if (this.isFlying)
		{
			Vector3 vector = -base.rigidbody.velocity * 0.01f;
			vector.y = 0f;
			Vector3 a = Vector3.down * 1.2f;
			this.ctrl.ResetVelocity(base.rigidbody.velocity * 0.98f + a);
		}
		else
		{
			PassPlane[] passPlane_ = KartManager.Instance.goCourse_.passPlane_;
			// Falls back to the course-wide latest plane when this kart has none yet.
			int num = goCourse.GetLatestPassingPlane(this.ctrl.kartIndex_);
			if (num < 0)
			{
				num = goCourse.GetLatestPassingPlane();
			}
			if (num >= 0 && num < passPlane_.Length)
			{
				int num2;
				PassPlane passPlane = passPlane_[num];
				PassPlane planeNextN = this.GetPlaneNextN(num, out num2);
				if (passPlane != null && planeNextN != null)
				{
					this.guide_direction = planeNextN.centerPos_ - passPlane.centerPos_;
					this.HandleDrift(num);
					float num3 = this.RealSpeedMax();
					// Above the current cap, speed drops by speedUp per frame. In a drift area
					// above 75% of speedMax, speedDownCorner is added instead of the usual
					// acceleration.
					if (this.speedNow > num3)
					{
						this.speedNow -= this.speedUp;
					}
					else if (this.inDriftArea && this.speedNow > this.speedMax * 0.75f)
					{
						this.speedNow += this.speedDownCorner;
					}
					else
					{
						this.speedNow += this.RealSpeedUp();
					}
					if (this.speedNow < 0f)
					{
						this.speedNow = 0f;
						this.ctrl.ResetZeroVelocity();
					}
					else
					{
						Vector3 centerPos_ = passPlane.centerPos_;
						Vector3 centerPos_2 = planeNextN.centerPos_;
						centerPos_.y = (centerPos_2.y = 0f);
						Vector3 vector2 = centerPos_2 - centerPos_;
						// After a wall hit, the kart is aimed at the target plane plus this
						// plane's toNextPlane_, at speedNow times speedDownHitWall (40 × 0.75 =
						// 30). The flag is cleared so this runs once per hit.
						if (this.ctrl.HitWall)
						{
							Vector3 a2 = planeNextN.centerPos_ - base.transform.position;
							a2.y = 0f;
							a2 += passPlane.toNextPlane_;
							a2.Normalize();
							this.ctrl.ResetVelocity(a2 * this.speedNow * this.speedDownHitWall);
							this.ctrl.ResetKartBodyTransform();
							this.ctrl.SetKartBodyAnimation(KartBodyAnimation.ROLLING, true);
							this.ctrl.HitWall = false;
							this.stickToTrackCenter = true;
						}
						else
						{
							float num4 = this.speedNow / num3;
							Vector3 vector3 = base.rigidbody.velocity;
							vector3.y = 0f;
							vector2.y = 0f;
							float num5 = Vector3.Angle(vector2, vector3);
							Vector3 vector4;
							// Within 70 degrees, the heading turns by at most steeringCapability ×
							// speed ratio × deltaTime radians. Example: 1.68 × 1 × 0.016 ≈ 0.027
							// rad per frame. Beyond 70 degrees, it snaps toward the target plane.
							if (num5 < 70f)
							{
								float num6 = this.steeringCapability * num4 * Time.deltaTime;
								vector4 = Vector3.RotateTowards(vector3.normalized, vector2.normalized, num6, 0f);
							}
							else
							{
								vector4 = planeNextN.centerPos_ - base.transform.position;
								vector4.y = 0f;
								vector4 += vector2;
							}
							Vector3 vector5 = vector4.normalized * this.speedNow;
							// Vertical speed keeps the previous value minus a fixed 1.05 per frame
							// as gravity.
							vector5.y = base.rigidbody.velocity.y - PveBotAutoNavi.speedGravity;
							if (this.sensorEnabled)
							{
								this.HandleSensorTarget(ref vector5, num4);
							}
							if (this.stickToTrackCenter && this.ctrl.HittedBot == null)
							{
								vector5 += num4 * this.ApproachCenterForce(passPlane, vector2.normalized);
							}
							// A bot collision adds a 5-unit push away from the other bot. It is
							// consumed here and stops centering.
							if (this.ctrl.HittedBot != null)
							{
								Vector3 from = base.transform.position - this.ctrl.HittedBot.position;
								vector5 += from.normalized * 5f;
								this.ctrl.HittedBot = null;
								this.stickToTrackCenter = false;
							}
							// The magnitude, including the vertical part, is capped at 1.15 times
							// the real cap (48 gives 55.2) and raised to at least 5.
							if (vector5.magnitude > num3 * 1.15f)
							{
								vector5 = vector5.normalized * num3 * 1.15f;
							}
							if (vector5.magnitude < 5f)
							{
								vector5 = vector5.normalized * 5f;
							}
							// On ground, the vertical gap to the ray hit is added so the kart
							// follows the track surface.
							if (!this.isFlying && this.trackHitValid)
							{
								Vector3 vector6 = this.trackHitInfo.point - base.transform.position;
								vector5.y += vector6.y;
							}
							this.ctrl.ResetVelocity(vector5);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Speed cap by the controller's speed type. With speedMax 48, the boost types give 57.6,
	/// DAMPING gives 28.8, DEBUFF gives 4.8, and STOP gives a fixed 1.
	/// </summary>
	private float RealSpeedMax()
	{
		float num = 0f;
		if (this.ctrl.SpeedType == SpeedType.BOOST)
		{
			return num + this.speedMax * 1.2f;
		}
		if (this.ctrl.SpeedType == SpeedType.BOOST_ON_START)
		{
			return num + this.speedMax * 1.2f;
		}
		if (this.ctrl.SpeedType == SpeedType.BOOST_AFTER_DRIFT)
		{
			return num + this.speedMax * 1.2f;
		}
		if (this.ctrl.SpeedType == SpeedType.BOOST_ACCEL_ZONE)
		{
			return num + this.speedMax * 1.2f;
		}
		if (this.ctrl.SpeedType == SpeedType.DAMPING)
		{
			return num + this.speedMax * 0.6f;
		}
		if (this.ctrl.SpeedType == SpeedType.STOP)
		{
			return 1f;
		}
		if (this.ctrl.SpeedType == SpeedType.DEBUFF)
		{
			return num + this.speedMax * 0.1f;
		}
		return num + this.speedMax;
	}

	/// <summary>
	/// Per-frame speed change by type. Climbing below 45% of speedMax adds 0.5 before the boost
	/// factor. DAMPING and DEBUFF return negative values from the base speedUp, so with speedUp 1.6
	/// they give -0.64 and -1.44.
	/// </summary>
	private float RealSpeedUp()
	{
		float num = this.speedUp;
		if (base.rigidbody.velocity.y > 0.01f && this.speedNow < 0.45f * this.speedMax)
		{
			num += 0.5f;
		}
		if (this.ctrl.SpeedType == SpeedType.BOOST)
		{
			return num * 1.2f;
		}
		if (this.ctrl.SpeedType == SpeedType.BOOST_ON_START)
		{
			return num * 1.2f;
		}
		if (this.ctrl.SpeedType == SpeedType.BOOST_AFTER_DRIFT)
		{
			return num * 1.2f;
		}
		if (this.ctrl.SpeedType == SpeedType.BOOST_ACCEL_ZONE)
		{
			return num * 1.2f;
		}
		if (this.ctrl.SpeedType == SpeedType.DAMPING)
		{
			return -this.speedUp * 0.4f;
		}
		if (this.ctrl.SpeedType == SpeedType.STOP)
		{
			return 0f;
		}
		if (this.ctrl.SpeedType == SpeedType.DEBUFF)
		{
			return -this.speedUp * 0.9f;
		}
		return num;
	}

    /// <summary>
    /// A negative sampleTimeDelta starts a new 3-second window. At the end, a horizontal move under
    /// 9 units at NORMAL speed resets the kart's navi position at speed 10, and a new window
    /// begins.
    /// </summary>
    private void SamplePlaneVelocity()
    {
        if (sampleTimeDelta < 0f)
        {
            samplePosition = transform.position;
            sampleTimeDelta = 0f;
        }
        if (sampleTimeDelta < sampleTime)
        {
            sampleTimeDelta += Time.deltaTime;
        }
        else
        {
            Vector3 now = transform.position;
            now.y = 0;
            samplePosition.y = 0;
          
            if (Vector3.Distance(samplePosition, now) < 9 && ctrl.SpeedType == SpeedType.NORMAL)
            {
                speedNow = 10f;
                ctrl.ResetNaviPosition(1, speedNow);
            }
            sampleTimeDelta = -1f;
            samplePosition = transform.position;
        }
    }

	private void Update()
	{
        // Nothing moves before the race is ready, after death or after the game ends.
        if (!ctrl.IsGameReady || ctrl.IsDead || ctrl.IsGameEnd)
            return;

		if (ctrl.SpeedType == SpeedType.STOP)
		{
			// STOP keeps only the vertical velocity, so the kart can still fall.
			Vector3 velocity = Vector3.zero;
			velocity.y = base.rigidbody.velocity.y;
			base.rigidbody.velocity = velocity;
		}
		else
		{
            // The raycast must come first, because navigation reads isFlying and trackHitInfo from
            // this frame.
            UpdateTrackHitInfo();
			speedNow = base.rigidbody.velocity.magnitude;

			if (!ctrl.IsGoalIn)
            {
                NaviByPassPlane();
                SamplePlaneVelocity();
            }
			else if (speedNow > 0.01f)
			{
				// After the goal, the kart coasts down by a random 2 to 7 percent per frame.
				float num = UnityEngine.Random.Range(0.93f, 0.98f);
                ctrl.ResetVelocity(base.rigidbody.velocity * num);
			}
			UpdateRotation();
		}
	}

	/// <summary>
	/// Stands the kart on the ground normal and then yaws it to face its horizontal velocity. Below
	/// a squared speed of 10.5 (about 3.24), guide_direction is used so a nearly stopped kart faces
	/// along the course.
	/// </summary>
	private void UpdateRotation()
	{
        Vector3 velocity = base.rigidbody.velocity;
        if (base.rigidbody.velocity.sqrMagnitude < 10.5f)
        {
            velocity = this.guide_direction;
        }
        base.transform.localRotation = Quaternion.identity;
        if (trackHitValid)
        {
            base.transform.up = trackHitInfo.normal;
        }
        else
        {
            base.transform.up = Vector3.up;
		}

        velocity.y = 0f;
        velocity.Normalize();
        Quaternion b = Quaternion.LookRotation(velocity);
        Transform transform = base.transform;
        transform.localRotation = transform.localRotation * b;
	}

	private void UpdateTrackHitInfo()
	{
        // The ray starts 3 units above the kart and reaches 6, so it finds ground up to 3 units
        // below.
        Vector3 origin = base.transform.position + Vector3.up * 3f;
        trackHitValid = Physics.Raycast(origin, Vector3.down, out trackHitInfo, 6f, 256);
        if (trackHitValid)
        {
            isFlying = false;
            base.transform.up = trackHitInfo.normal;
        }
        else
        {
            isFlying = true;
            base.transform.up = Vector3.up;
        }
	}
}
