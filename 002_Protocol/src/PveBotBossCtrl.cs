/*
 * Makes a bot act as a boss that the player damages with items. In Awake it subscribes to
 * EventSystem events and registers with PveManager, and in OnDestroy it unsubscribes. Item hits
 * cut health by a per-item amount times a combo bonus, then raise health events and may trigger
 * death or rage. Each Update compares the player's and boss's lap-scaled pass-plane progress to
 * choose boost, normal or damping speed. It also lifts the navi speedMax to track the player's
 * best speed.
 */
using System;
using System.Collections;
using Core;
using UnityEngine;

public class PveBotBossCtrl : MonoBehaviour
{
	private int kartIndex;

	private PveBotController ctrl;

	private GoPlayKart play_kart;

	private DataBot conf;

	private GoCourse course;

	private PveBotAutoNavi navi;

	private PveBotDropGold dropGold;

	private int player_speed_max;

	private int health;

	private int health_max;

	private int health_prev;

	private int comboCount;

	private int comboBonus = 1;

	private bool isRage;

	private int pass0;

	private int pass1;

	private int pass_delta;

	protected void Awake()
	{
		this.course = KartManager.Instance.goCourse_;
		this.ctrl = base.GetComponent<PveBotController>();
		this.kartIndex = this.ctrl.kartIndex_;
		this.conf = this.ctrl.Param.bot;
		this.ctrl.FalseStart = 1f;
		this.player_speed_max = this.conf.naviSpeedMax;
		// Health is at least 1 so the health ratios never divide by zero.
		this.health = Math.Max(this.conf.Health, 1);
		this.health_max = this.health;
		this.health_prev = this.health;
		EventSystem.GameReadyCountEvent += this.OnGameReady;
		EventSystem.ItemApplyedEvent += this.OnApplyItem;
		EventSystem.ComboBreakEvent += this.OnComboBreak;
		EventSystem.GameLapChangedEvent += this.OnLapChanged;
		EventSystem.BossReadyEvent += this.OnBossReady;
		PveManager.Instance.BossComeIn(this);
	}

	/// <summary>
	/// Waits one frame, then moves the boss forward by HeadStart in its own local space.
	/// </summary>
	private IEnumerator BossRelocate()
	{
		yield return null;
		base.transform.Translate(Vector3.forward * this.conf.HeadStart);
		yield break;
	}

	/// <summary>
	/// The death reward and OnBossDead fire only on the step from positive to non-positive health,
	/// so later hits cannot repeat them.
	/// </summary>
	private void CheckDeath()
	{
		if (this.health_prev > 0 && (float)this.health <= 0f)
		{
			LevelTrace.RaiseObtainGold(this, this.conf.DeadGold);
			this.ctrl.OnBossDead();
			this.health_prev = this.health;
		}
		else
		{
			this.health_prev = this.health;
			if (this.dropGold != null)
			{
				this.dropGold.OnHitted();
			}
		}
	}

	/// <summary>
	/// The bonus goes up at hits 5, 10, 20 and 30, so it reaches at most 5.
	/// </summary>
	private void ComboStack()
	{
		this.comboCount++;
		EventSystem.RaiseComboStack(this.comboCount);
		switch (this.comboCount)
		{
		case 5:
		case 10:
		case 20:
		case 30:
			this.comboBonus++;
			EventSystem.RaiseBonusStack(this.comboBonus);
			break;
		}
	}

	public int DeadGoldDrop()
	{
		return (this.conf != null) ? this.conf.DeadGold : 0;
	}

	public string DisplayName()
	{
		return this.conf.DisplayName;
	}

	public int GetKartIndex()
	{
		return this.kartIndex;
	}

	public float HealthPercentage()
	{
		// Example: health 5 of 20 gives 0.25, and negative health gives 0.
		return Mathf.Clamp((float)this.health / (float)this.health_max, 0f, (float)this.health_max);
	}

	private void OnApplyItem(int sender, int target, GameItem item, float senderAttack)
	{
		if (item != GameItem.NONE && target == this.ctrl.kartIndex_)
		{
			this.ctrl.SetSenderAttack(senderAttack);
			switch (item)
			{
			case GameItem.ROCKET:
				// Damage is 1, 2 or 5 times the combo bonus. Example: a WEIGHT at bonus 3 removes
				// 15.
				this.health -= 1 * this.comboBonus;
				EventSystem.RaiseBossHealthChange(this);
				this.ComboStack();
				this.CheckDeath();
				break;
			case GameItem.TRACE_ROCKET:
				this.health -= 2 * this.comboBonus;
				EventSystem.RaiseBossHealthChange(this);
				this.ComboStack();
				this.CheckDeath();
				break;
			default:
				if (item == GameItem.WEIGHT)
				{
					this.health -= 5 * this.comboBonus;
					EventSystem.RaiseBossHealthChange(this);
					this.ComboStack();
					this.CheckDeath();
				}
				break;
			}
			// Rage is raised once, on the first applied item that leaves health below the trigger
			// percent.
			if (!this.isRage && (float)this.health / (float)this.health_max * 100f < this.conf.rageTriggerPercent)
			{
				this.isRage = true;
				EventSystem.RaiseBossGoRage();
			}
		}
	}

	private void OnBossReady()
	{
		this.play_kart = KartManager.Instance.goPlayKart_;
		this.play_kart.HasBoss = true;
		base.gameObject.transform.localScale = Vector3.one * this.conf.ViewScale;
		EventSystem.RaiseBossHealthChange(this);
		// Each body child is turned 180 degrees about world up.
		for (int i = 0; i < this.ctrl.KartBodyObject.transform.childCount; i++)
		{
			this.ctrl.KartBodyObject.transform.GetChild(i).Rotate(Vector3.up, 180f, Space.World);
		}
		base.StartCoroutine(this.BossRelocate());
	}

	private void OnComboBreak()
	{
		this.comboCount = 0;
		this.comboBonus = 1;
	}

	private void OnDestroy()
	{
		EventSystem.GameReadyCountEvent -= this.OnGameReady;
		EventSystem.ItemApplyedEvent -= this.OnApplyItem;
		EventSystem.ComboBreakEvent -= this.OnComboBreak;
		EventSystem.GameLapChangedEvent -= this.OnLapChanged;
		EventSystem.BossReadyEvent -= this.OnBossReady;
	}

	private void OnGameReady(float time)
	{
	}

	private void OnLapChanged(int lap)
	{
		// Only a change to lap 2 is forwarded.
		if (lap == 2)
		{
			EventSystem.RaiseChangeLap(lap);
		}
	}

	public bool ShoudRage()
	{
		return (float)this.health / (float)this.health_max * 100f < this.conf.rageTriggerPercent;
	}

	public bool ShouldAttack()
	{
		// pass_delta changes only while the boss is ahead, so after it falls behind this reads the
		// last lead.
		return this.pass_delta <= this.conf.BossAttackRange;
	}

	protected void Start()
	{
		this.navi = base.GetComponent<PveBotAutoNavi>();
		this.dropGold = base.GetComponent<PveBotDropGold>();
	}

	private void Update()
	{
		if (!this.ctrl.IsGameReady || this.ctrl.IsGoalIn || this.ctrl.IsDead)
		{
			return;
		}
		// Progress is the plane index plus lap times the plane count. Example: with 100 planes,
		// player lap 1 plane 20 gives 120, and boss lap 1 plane 35 gives 135, a lead of 15.
		this.pass0 = this.course.GetLatestPassingPlane(KartManager.PLAYER_KART_IDX) + this.course.passPlane_.Length * this.course.GetLap(KartManager.PLAYER_KART_IDX);
		this.pass1 = this.course.GetLatestPassingPlane(this.kartIndex) + this.course.passPlane_.Length * this.course.GetLap(this.kartIndex);
		if (this.pass1 > this.pass0)
		{
			this.ctrl.SpeedType = SpeedType.NORMAL;
			this.ctrl.SetEnableBooster(false);
			this.pass_delta = this.pass1 - this.pass0;
			if (this.pass_delta > this.conf.BossWaitingRange)
			{
				this.ctrl.SpeedType = SpeedType.DAMPING;
			}
			else
			{
				this.ctrl.SpeedType = SpeedType.NORMAL;
			}
			if (this.pass_delta <= this.conf.BossWarningRange && this.pass_delta > this.conf.BossAttackRange)
			{
				EventSystem.RaiseBossWillAttack(this);
			}
		}
		else
		{
			// While level with or behind the player, the boss boosts with the booster enabled.
			this.ctrl.SpeedType = SpeedType.BOOST;
			this.ctrl.SetEnableBooster(true);
		}
		this.UpdateSpeedMax();
	}

	/// <summary>
	/// Raises speedMax only when the player's horizontal speed beats the best so far and stays
	/// below 150. play_kart stays null until OnBossReady.
	/// </summary>
	private void UpdateSpeedMax()
	{
		if (this.play_kart != null)
		{
			Vector3 m_KartRealVelocity = this.play_kart.m_KartRealVelocity;
			m_KartRealVelocity.y = 0f;
			float magnitude = m_KartRealVelocity.magnitude;
			if ((magnitude > (float)this.player_speed_max) && (magnitude < 150f))
			{
				this.player_speed_max = (int)magnitude;
				this.navi.speedMax = this.player_speed_max + this.conf.AutoSpeedOffset;
			}
		}
	}
}
