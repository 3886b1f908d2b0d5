using UnityEngine;

/// <summary>
/// A kart driven on this device, by the player or a bot, with a plain driving model: the pedal
/// pushes along the kart's facing against air drag, a boost pushes harder, the grip kills the
/// sideways slip (less while drifting), and the wheel turns the kart through m_KartLAVel, which
/// KartWalker applies. Nothing drives the kart before the start. The spec is in the units of the
/// kart definitions: forces over mass, air drag growing with the square of the speed, a boost adding
/// BoostChangeForce to the pedal's force. With the standard spec the top speed is about 50 and a
/// boost lifts it to about 70. Boost times are milliseconds, kept per BoostKind; so is the drift
/// gauge, whose progress is full after the definition's driftmaxgauge of drifting.
/// </summary>
public class GoPlayKart : GoKart
{
	public struct KartSpec
	{
		public float mass;
		public float airFriction;
		public float dragFactor;
		public float forwardAccel;
		public float backwardAccel;
		public float brakeForce;
		public float twistForce;
		public float speedDebuffTime;
		public float BoostChangeForce;
		public float driftMaxGauge;
	}

	public struct KartControl
	{
		public float accel;
		public float brake;
		public float steer;
		public float oldSteerAngle;
		public bool wheelFlip;

		/// <summary>
		/// The pedal as it acts: nothing while braking.
		/// </summary>
		public float getRealAccel()
		{
			return brake > 0f ? 0f : accel;
		}
	}

	/// <summary>
	/// The kart's axes at the last step.
	/// </summary>
	public struct KartFrame
	{
		public Vector3 front;
		public Vector3 left;
		public Vector3 up;
	}

	public struct Suspension
	{
		public Vector3 contactN;
	}

	/// <summary>
	/// Drag for each unit of airFriction and dragFactor, times the speed squared.
	/// </summary>
	private const float AIR_DRAG = 0.032f;
	/// <summary>
	/// Yaw at full wheel before twistForce scales it in KartWalker, whose quaternion step turns the
	/// kart at twice this: 2 radians a second.
	/// </summary>
	private const float STEER = 1f;
	private const float GRIP = 8f;
	private const float DRIFT_GRIP = 2f;
	private const int NORMAL_BOOSTER_TIME = 2000;

	public KartSpec m_spec;
	public KartControl m_ctrl;
	public KartFrame m_first;
	public Suspension m_sus;
	public DriftControl m_drift;
	public DriftGauge m_driftGauge;
	public CollisionState m_cState;
	public AdBoost m_adBoost;

	public Vector3 m_KartWLVel;
	public Vector3 m_KartLAVel;
	public Vector3 m_KartRealVelocity;
	public Vector3 BackupVelocity;
	public bool m_Contact = true;
	public bool m_isDrift;
	public bool AutoDrift = true;
	public bool Valid = true;
	public bool NeedReset;
	public bool IsInResetState;
	public bool isCrash_;
	public bool HasBoss;
	public float driftTime;
	public float DragFactor;
	public float shockVelocity_;
	public KartBodyAnimation KartBodyAnim;

	private float[] boost_ = new float[(int)BoostKind.BoostMax];
	private float lastTick_ = -1f;

	public GoPlayKart()
	{
		m_spec.mass = 100f;
		m_spec.airFriction = 0.5f;
		m_spec.dragFactor = 0.75f;
		m_spec.forwardAccel = 3000f;
		m_spec.backwardAccel = 1500f;
		m_spec.brakeForce = 2500f;
		m_spec.twistForce = 2f;
		m_spec.speedDebuffTime = 1f;
		m_spec.BoostChangeForce = 3200f;
		m_spec.driftMaxGauge = 4500f;
		DragFactor = m_spec.dragFactor;
		m_sus.contactN = Vector3.up;
	}

	/// <summary>
	/// Takes mass, drag, pedal force, twist and boost force from the body's kart definition; a body
	/// without one keeps the standard spec.
	/// </summary>
	public void LoadSpec(int bodyItemId)
	{
		KartDefinition def = KartDefinitionManager.Instance.getKartDefinition(bodyItemId);
		if (def == null || def.Mass <= 0f || def.Forwardaccelforce <= 0f)
		{
			return;
		}
		m_spec.mass = def.Mass;
		m_spec.airFriction = def.Airfriction;
		m_spec.dragFactor = def.Dragfactor;
		m_spec.forwardAccel = def.Forwardaccelforce;
		m_spec.twistForce = def.TwistForce;
		m_spec.BoostChangeForce = def.BoostChangeForce;
		m_spec.driftMaxGauge = def.Driftmaxgauge;
		DragFactor = m_spec.dragFactor;
	}

	public bool Drifted
	{
		get { return m_isDrift; }
		set
		{
			m_isDrift = value;
			m_drift.slipMode = value;
			if (!value)
			{
				driftTime = 0f;
			}
		}
	}

	public float Wheel
	{
		get { return m_ctrl.steer; }
		set { m_ctrl.steer = value; }
	}

	public void setAccel(bool accel)
	{
		m_ctrl.accel = accel ? 1f : 0f;
	}

	public void setBrake(bool brake)
	{
		m_ctrl.brake = brake ? 1f : 0f;
	}

	public void setDrift(bool drift)
	{
		m_drift.trigger = drift;
	}

	public bool IsAccel()
	{
		return m_ctrl.accel > 0f;
	}

	/// <summary>
	/// A boost of that kind for ms milliseconds; a longer one already running is kept.
	/// </summary>
	public void setBoost(int ms, BoostKind kind)
	{
		boost_[(int)kind] = Mathf.Max(boost_[(int)kind], ms);
	}

	public void stopBoost()
	{
		for (int i = 0; i < boost_.Length; i++)
		{
			boost_[i] = 0f;
		}
	}

	public bool isBoost(BoostKind kind)
	{
		return boost_[(int)kind] > 0f;
	}

	/// <summary>
	/// Any boost but the one of a boost zone on the ground.
	/// </summary>
	public bool isRealBoost()
	{
		for (int i = 0; i < boost_.Length; i++)
		{
			if (i != (int)BoostKind.BoostCrossZone && boost_[i] > 0f)
			{
				return true;
			}
		}
		return false;
	}

	public bool isZoneBoost()
	{
		return isBoost(BoostKind.BoostCrossZone);
	}

	public int GetNormalBoosterTime()
	{
		return NORMAL_BOOSTER_TIME;
	}

	public float GetKartRealSpeed()
	{
		return m_KartRealVelocity.magnitude;
	}

	public bool IsMovingForward()
	{
		return Vector3.Dot(m_KartRealVelocity, m_first.front) > 0f;
	}

	/// <summary>
	/// One step of the driving model; tick is the game time, the step the time since the last one.
	/// The drag factor that an item set lasts for this step only.
	/// </summary>
	public override void basicAction(float tick)
	{
		float dt = lastTick_ < 0f || tick <= lastTick_ ? Time.fixedDeltaTime : tick - lastTick_;
		lastTick_ = tick;
		Transform t = m_kart.transform;
		m_first.front = t.forward;
		m_first.left = -t.right;
		m_first.up = t.up;
		for (int i = 0; i < boost_.Length; i++)
		{
			boost_[i] = Mathf.Max(0f, boost_[i] - dt * 1000f);
		}
		float speed = Vector3.Dot(m_KartWLVel, m_first.front);
		Vector3 side = m_KartWLVel - m_first.front * speed;
		if (!Forcing && KartManager.Instance.IsRaceStarted)
		{
			float force = m_spec.forwardAccel * m_ctrl.getRealAccel();
			if (isRealBoost() || isZoneBoost())
			{
				force = m_spec.forwardAccel + m_spec.BoostChangeForce;
			}
			else if (m_ctrl.brake > 0f)
			{
				force = -m_ctrl.brake * (speed > 0f ? m_spec.brakeForce : m_spec.backwardAccel);
			}
			speed += force / m_spec.mass * dt;
		}
		speed -= speed * Mathf.Clamp01(m_spec.airFriction * AIR_DRAG * DragFactor * Mathf.Abs(speed) * dt);
		side *= Mathf.Clamp01(1f - (m_isDrift ? DRIFT_GRIP : GRIP) * dt);
		m_KartWLVel = m_first.front * speed + side;
		float turn = Mathf.Clamp01(Mathf.Abs(speed) / 10f) * Mathf.Sign(speed);
		m_KartLAVel = new Vector3(m_KartLAVel.x, Wheel * STEER * turn / Mathf.Max(m_spec.twistForce, 0.01f), m_KartLAVel.z);
		if (m_isDrift)
		{
			driftTime += dt;
			m_driftGauge.gauge += dt;
			m_driftGauge.progressTime = (m_driftGauge.progressOn ? m_driftGauge.progressTime : 0f) + dt * 1000f;
			m_driftGauge.progressOn = true;
			m_driftGauge.progress = Mathf.Clamp01(m_driftGauge.progressTime / m_spec.driftMaxGauge);
		}
		if (m_driftGauge.progress != m_driftGauge.lastProgress && this == KartManager.Instance.goPlayKart_)
		{
			m_driftGauge.lastProgress = m_driftGauge.progress;
			Core.EventSystem.RaiseDriftSliderChanged(m_driftGauge.progress);
		}
		DragFactor = m_spec.dragFactor;
	}

	public void SetCrash(float velocity)
	{
		isCrash_ = true;
		m_cState.kartCollideVel = velocity;
	}

	public void ResetCrash()
	{
		isCrash_ = false;
	}

	public void SetShock(float velocity)
	{
		m_cState.shock = true;
		m_cState.shockVel = velocity;
	}

	public bool IsShock()
	{
		return m_cState.shock;
	}

	public void ResetShock()
	{
		m_cState.shock = false;
	}

	public void ResetDriftGauge()
	{
		m_driftGauge.Initialize();
		if (this == KartManager.Instance.goPlayKart_)
		{
			Core.EventSystem.RaiseDriftSliderChanged(0f);
		}
	}

	/// <summary>
	/// Puts the kart at pos facing rot; isFlush also ends a drift, isResetVel stops it.
	/// </summary>
	public void Warp(Vector3 pos, Quaternion rot, bool isFlush, bool isResetVel)
	{
		m_kart.transform.position = pos;
		m_kart.transform.rotation = rot;
		if (isFlush)
		{
			m_drift.Initialize();
		}
		if (isResetVel)
		{
			m_KartWLVel = Vector3.zero;
			m_KartLAVel = Vector3.zero;
		}
	}

	public override void ResetForRestarting()
	{
		base.ResetForRestarting();
		stopBoost();
		Drifted = false;
		m_KartWLVel = m_KartLAVel = m_KartRealVelocity = Vector3.zero;
	}
}
