using UnityEngine;
using System.Collections.Generic;
using Core;

/// <summary>
/// A bot of a PVE level (steered by PveBotAutoNavi after its DataBot) or of a single race
/// (steered by PveBotInput through KartWalker). It keeps the bot's speed state, the hits it
/// takes, and the items it gets, which it uses a moment later.
/// </summary>
public class PveBotController : KartBasicController
{
	/// <summary>
	/// How long a boost, a UFO or a silence lasts, in seconds.
	/// </summary>
	public const float BOOST_TIME = 2f;
	public const float UFO_TIME = 3f;
	public const float SILENCE_TIME = 5f;
	private const float ITEM_USE_DELAY = 1.5f;

	public SpeedType SpeedType = SpeedType.NORMAL;
	/// <summary>
	/// Seconds the bot starts after the others (a boss waits one).
	/// </summary>
	public float FalseStart;
	public bool IsDead;
	public bool HitWall;
	public Transform HittedBot;
	public int attackIndex = -1;
	public bool bAttackByItem;

	private float senderAttack_;
	private float speedEnd_ = -1f;
	private float silenceEnd_ = -1f;
	private Queue<GameItem> items_ = new Queue<GameItem>();
	private float nextUse_;

	public bool IsGameReady
	{
		get { return KartManager.Instance.IsRaceStarted && Time.time >= RealTimeReady; }
	}

	/// <summary>
	/// When this bot may start.
	/// </summary>
	public float RealTimeReady
	{
		get { return KartManager.Instance.DriveStartTime + FalseStart; }
	}

	public bool IsGoalIn
	{
		get { return KartManager.Instance.goCourse_ != null && KartManager.Instance.goCourse_.IsKartGoalIn(kartIndex_); }
	}

	public bool IsGameEnd
	{
		get { return KartManager.Instance.IsRaceEnd; }
	}

	private DataBot Bot
	{
		get { return Param != null ? Param.bot : null; }
	}

	protected override void Update()
	{
		base.Update();
		if (speedEnd_ >= 0f && Time.time >= speedEnd_)
		{
			speedEnd_ = -1f;
			SpeedType = SpeedType.NORMAL;
		}
		if (silenceEnd_ >= 0f && Time.time >= silenceEnd_)
		{
			silenceEnd_ = -1f;
		}
		if (items_.Count > 0 && Time.time >= nextUse_ && silenceEnd_ < 0f && IsGameReady && !IsGoalIn && !IsDead)
		{
			nextUse_ = Time.time + ITEM_USE_DELAY;
			UseItem(items_.Dequeue());
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.layer == 23)
		{
			HitWall = true;
		}
		else if (collision.gameObject.GetComponent<KartBasicController>() != null)
		{
			HittedBot = collision.transform;
		}
	}

	/// <summary>
	/// The attack of the kart whose item hit the bot last.
	/// </summary>
	public void SetSenderAttack(float attack)
	{
		senderAttack_ = attack;
	}

	public float SenderAttack
	{
		get { return senderAttack_; }
	}

	/// <summary>
	/// A speed state for a while: a boost, or the slow-down of a UFO.
	/// </summary>
	private void SetSpeedType(SpeedType type, float time)
	{
		SpeedType = type;
		speedEnd_ = Time.time + time;
	}

	public void UseBooster(SpeedType type)
	{
		SetSpeedType(type, BOOST_TIME);
		GoPlayKart play = goKart_ as GoPlayKart;
		if (play != null)
		{
			play.setBoost((int)(BOOST_TIME * 1000f), BoostKind.BoostNormal);
		}
	}

	public void ApplyUFO()
	{
		ApplyUFO(UFO_TIME, 0.1f);
	}

	/// <summary>
	/// The UFO slows the bot to factor of its speed for addTime seconds.
	/// </summary>
	public void ApplyUFO(float addTime, float factor)
	{
		SetSpeedType(SpeedType.DEBUFF, addTime);
		ResetVelocity(rigidbody.velocity * factor);
	}

	public void ApplySilence()
	{
		silenceEnd_ = Time.time + SILENCE_TIME;
	}

	public void ShowWaterFlyBubble()
	{
		ShowEffect("waterfly_bubble");
	}

	public void ShowWaterBombBubble()
	{
		ShowEffect("waterbomb_bubble");
	}

	public void ShowPoisonWaterBombBubble()
	{
		ShowEffect("poison_bubble");
	}

	private void ShowEffect(string name)
	{
		Transform effect = transform.Find(name);
		if (effect != null)
		{
			effect.gameObject.SetActive(true);
		}
	}

	public void OnBossDead()
	{
		IsDead = true;
		SpeedType = SpeedType.STOP;
		ResetZeroVelocity();
	}

	/// <summary>
	/// A defence skill turns away the item that hit the bot.
	/// </summary>
	public bool ApplySkills(Skill.TriggerType trigger, GameItem item)
	{
		return trigger == Skill.TriggerType.ITEM_APPLY && IsCanDefence(item);
	}

	/// <summary>
	/// The bot thinks this time: true with its item skill in percent (half the time for a bot
	/// without a DataBot).
	/// </summary>
	public bool CheckAILevel()
	{
		int level = Bot != null ? Bot.smartLevel : 50;
		return UnityEngine.Random.Range(0, 100) < level;
	}

	/// <summary>
	/// The bot's speed against its top speed, 0.1 to 1.
	/// </summary>
	public float GetSpeedControlRatio()
	{
		float max = Bot != null && Bot.naviSpeedMax > 0 ? Bot.naviSpeedMax : 50f;
		GoPlayKart play = goKart_ as GoPlayKart;
		float speed = play != null && play.m_KartRealVelocity.sqrMagnitude > 0f ? play.m_KartRealVelocity.magnitude : rigidbody.velocity.magnitude;
		return Mathf.Clamp(speed / max, 0.1f, 1f);
	}

	/// <summary>
	/// The bot's top speed against a standard kart's, at least 1.
	/// </summary>
	public float GetMaxRatio()
	{
		return Bot != null ? Mathf.Max(1f, Bot.naviSpeedMax / 50f) : 1f;
	}

	public SensorTarget SensorTarget()
	{
		PveBotSensorRay sensor = GetComponent<PveBotSensorRay>();
		return sensor != null ? sensor.Target : new SensorTarget();
	}

	public void ResetVelocity(Vector3 velocity)
	{
		rigidbody.velocity = velocity;
	}

	public void ResetZeroVelocity()
	{
		rigidbody.velocity = Vector3.zero;
	}

	public void ResetKartBodyTransform()
	{
		KartBodyTransform.localPosition = Vector3.zero;
		KartBodyTransform.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// Puts the bot back on the course, planesBack gates behind its latest one, moving forward at
	/// speed.
	/// </summary>
	public void ResetNaviPosition(int planesBack, float speed)
	{
		GoCourse course = KartManager.Instance.goCourse_;
		int plane = Mathf.Max(0, course.GetLatestPassingPlane(kartIndex_) - planesBack);
		PutOnPlane(course.passPlane_[plane], speed);
	}

	/// <summary>
	/// Puts the bot back on the last gate of that type behind it, or on its latest gate.
	/// </summary>
	public void ResetNaviPosition(PassPlaneType type, float speed)
	{
		GoCourse course = KartManager.Instance.goCourse_;
		int plane = Mathf.Max(0, course.GetLatestPassingPlane(kartIndex_));
		for (int p = plane; p >= 0; p--)
		{
			if (course.passPlane_[p].type_ == type)
			{
				plane = p;
				break;
			}
		}
		PutOnPlane(course.passPlane_[plane], speed);
	}

	private void PutOnPlane(PassPlane plane, float speed)
	{
		Vector3 forward = plane.toNextPlane_.sqrMagnitude > 0f ? plane.toNextPlane_.normalized : plane.normal_;
		transform.position = plane.centerPos_ + Vector3.up;
		transform.rotation = Quaternion.LookRotation(forward, Vector3.up);
		ResetVelocity(forward * speed);
	}

	/// <summary>
	/// The bot keeps the items it gets and uses them one after another.
	/// </summary>
	public override void ObtainItem(GameItem item, int count)
	{
		if (item == GameItem.NONE)
		{
			return;
		}
		for (int i = 0; i < count; i++)
		{
			items_.Enqueue(item);
		}
		if (nextUse_ < Time.time)
		{
			nextUse_ = Time.time + ITEM_USE_DELAY;
		}
	}
}
