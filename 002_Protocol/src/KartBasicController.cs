using UnityEngine;
using System;
using System.Collections.Generic;
using Core;

/// <summary>
/// What every kart of a race has, whoever drives it: its slot, its GoKart, the items that act
/// on it, its guard, its skills, the animations of body and driver, and what it does when it
/// uses an item or an item hits it. RigidbodyFPSWalker (the player), PveBotController (PVE and
/// single-race bots) and NetController (racers on other devices) drive it.
/// </summary>
public class KartBasicController : MonoBehaviour
{
	public enum PlayMode
	{
		NORMAL,
		GHOST,
	}

	public const float GUARD_TIME = 5f;
	public const float SIREN_TIME = 4f;
	/// <summary>
	/// How long a kart hit by an item stays out of its driver's hands.
	/// </summary>
	public const float UNSTOPPABLE_TIME = 1.5f;

	public int kartIndex_ = -1;
	public KartParameter Param;
	public bool Unstoppable;
	public bool speedFlag;
	public float m_CircleLightEndTime;
	public GameObject Character;
	public UISprite ExpressionSprite;
	public GameObject EffectBlackAngel;
	public GameObject EffectBooster;
	public GameObject EffectMagnet;
	public GameObject bodyObject;
	public Animation KartParentAnim;
	public List<Skill> skills_ = new List<Skill>();

	protected GoKart goKart_;
	protected List<ItemBasicController> items_ = new List<ItemBasicController>();
	protected float guardEnd_ = -1f;
	protected bool goldenGuard_;
	protected bool knockedOut_;
	protected float unstoppableEnd_ = -1f;
	protected float sirenEnd_ = -1f;

	/// <summary>
	/// Binds the controller to its slot, racer and GoKart, finds the body and driver under the
	/// kart's object and takes the racer's race skills.
	/// </summary>
	public virtual void Setup(int index, KartParameter param, GoKart kart)
	{
		kartIndex_ = index;
		Param = param;
		goKart_ = kart;
		kart.controller_ = this;
		Transform body = transform.Find("body");
		bodyObject = body != null ? body.gameObject : gameObject;
		Transform character = bodyObject.transform.Find("character");
		Character = character != null ? character.gameObject : bodyObject;
		KartParentAnim = bodyObject.GetComponent<Animation>();
		skills_ = LoadSkills(param);
	}

	/// <summary>
	/// The player's skills come from the equipped items, a bot's from its DataBot.
	/// </summary>
	protected virtual List<Skill> LoadSkills(KartParameter param)
	{
		List<Skill> skills = new List<Skill>();
		if (param != null && param.bot != null)
		{
			foreach (int id in param.bot.skills_)
			{
				Skill skill = MakeRaceSkill(SkillManager.Instance.GetSkill(id));
				if (skill != null)
				{
					skills.Add(skill);
				}
			}
		}
		return skills;
	}

	/// <summary>
	/// The race form of a config skill, by its SKILL_TYPE; null for skills that do nothing in a race.
	/// </summary>
	public static Skill MakeRaceSkill(Skill skill)
	{
		if (skill == null)
		{
			return null;
		}
		switch ((SKILL_TYPE)skill.skillType)
		{
			case SKILL_TYPE.DEFENCE: return new DefenceSkill(skill);
			case SKILL_TYPE.ADDEFFECT: return new AddEffectSkill(skill);
			case SKILL_TYPE.ADDTIME: return new AddTimeSkill(skill);
			case SKILL_TYPE.ENHANCE_BOOSTZONE: return new EnhanceBoostZoneSkill(skill);
			case SKILL_TYPE.ENHANCE_STARTBOOST: return new EnhanceStartBoostSkill(skill);
			case SKILL_TYPE.GAINITEM: return new GainItemSkill(skill);
			case SKILL_TYPE.MUST_GOAL: return new MustGoalSkill(skill);
			case SKILL_TYPE.SUPER_SHIELD: return new SuperShieldSkill(skill);
			case SKILL_TYPE.USEITEM: return new UseItemSkill(skill);
		}
		return null;
	}

	public GoKart GetGoKart()
	{
		return goKart_;
	}

	public Transform KartBodyTransform
	{
		get { return bodyObject != null ? bodyObject.transform : transform; }
	}

	public GameObject KartBodyObject
	{
		get { return bodyObject; }
	}

	public bool IsKnockedOut
	{
		get { return knockedOut_; }
	}

	protected virtual void Update()
	{
		if (unstoppableEnd_ >= 0f && Time.time >= unstoppableEnd_)
		{
			unstoppableEnd_ = -1f;
			Unstoppable = false;
			if (goKart_ != null)
			{
				goKart_.Forcing = false;
			}
		}
		if (sirenEnd_ >= 0f && Time.time >= sirenEnd_)
		{
			sirenEnd_ = -1f;
			goKart_.bSiren = false;
		}
	}

	#region items on the kart
	public void ItemAdd(ItemBasicController item)
	{
		if (!items_.Contains(item))
		{
			items_.Add(item);
		}
	}

	public void ItemRemove(ItemBasicController item)
	{
		items_.Remove(item);
	}

	public bool HasItem(ItemBasicController item)
	{
		return items_.Contains(item);
	}

	public bool HasItem(Type type)
	{
		return ItemTypeExists(type);
	}

	/// <summary>
	/// An item of that class acts on the kart; destroyed items no longer count.
	/// </summary>
	public bool ItemTypeExists(Type type)
	{
		items_.RemoveAll(delegate (ItemBasicController i) { return i == null || !i.gameObject.activeInHierarchy; });
		return items_.Exists(delegate (ItemBasicController i) { return i.GetType() == type; });
	}
	#endregion

	#region guard and defence
	public bool HasGuard()
	{
		return Time.time < guardEnd_ && !goldenGuard_;
	}

	public bool HasGoldenGuard()
	{
		return Time.time < guardEnd_ && goldenGuard_;
	}

	public bool GetGuardActivated()
	{
		return Time.time < guardEnd_;
	}

	/// <summary>
	/// A defence skill against the item, with its chance and while it has uses left, turns the hit
	/// away.
	/// </summary>
	public bool IsCanDefence(GameItem item)
	{
		foreach (Skill skill in skills_)
		{
			DefenceSkill def = skill as DefenceSkill;
			if (def != null && def.itemAtiList.Contains(item) && def.atiCount > 0 && UnityEngine.Random.Range(0, 100) < def.defprecent)
			{
				def.atiCount--;
				EventSystem.RaiseSkillActivate(def);
				return true;
			}
		}
		return false;
	}

	public Skill FindSkill(SkillType type)
	{
		return skills_.Find(delegate (Skill s) { return s.skillType == (byte)type; });
	}

	/// <summary>
	/// Skills that strengthen an item change value: by their value or by a percentage.
	/// </summary>
	public void SkillEffectChange(GameItem item, ref float value)
	{
		foreach (Skill skill in skills_)
		{
			AddEffectSkill add = skill as AddEffectSkill;
			if (add != null && add.addEffectItemList.Contains(item))
			{
				value = add.skllAddFun == SKILL_ADD_FUN.PRECENT ? value * (1f + add.addvalue / 100f) : value + add.addvalue;
			}
		}
	}

	/// <summary>
	/// The boost of a boost zone, in seconds.
	/// </summary>
	public void SkillEnhanceBoostZone(ref float boostTime, ref float restBoostTime)
	{
		foreach (Skill skill in skills_)
		{
			EnhanceBoostZoneSkill s = skill as EnhanceBoostZoneSkill;
			if (s != null)
			{
				boostTime = s.skillAddFun == SKILL_ADD_FUN.PRECENT ? boostTime * (1f + s.addvalue / 100f) : boostTime + s.addTime;
				restBoostTime += s.addTime;
			}
		}
	}

	/// <summary>
	/// The start boost, in milliseconds.
	/// </summary>
	public void SkillEnhanceStartBoost(ref float boostTime, ref float restBoostTime)
	{
		foreach (Skill skill in skills_)
		{
			EnhanceStartBoostSkill s = skill as EnhanceStartBoostSkill;
			if (s != null)
			{
				boostTime = s.skillAddFun == SKILL_ADD_FUN.PRECENT ? boostTime * (1f + s.addvalue / 100f) : boostTime + s.addTime * 1000f;
				restBoostTime += s.addTime;
			}
		}
	}
	#endregion

	#region animations and effects
	/// <summary>
	/// Plays the body clip named after the animation; force restarts one already playing. The clip
	/// is remembered by the kart, and the player's goes to the other racers of a network race.
	/// </summary>
	public virtual void SetKartBodyAnimation(KartBodyAnimation anim, bool force = false)
	{
		GoPlayKart play = goKart_ as GoPlayKart;
		if (play != null)
		{
			play.KartBodyAnim = anim;
		}
		if (kartIndex_ == KartManager.PLAYER_KART_IDX)
		{
			KartNetEvent.Send(new RushKartAnimationPacket(kartIndex_, anim, kartIndex_));
		}
		if (KartParentAnim != null)
		{
			string clip = anim.ToString().ToLower();
			if (force || !KartParentAnim.IsPlaying(clip))
			{
				KartParentAnim.Play(clip);
			}
		}
	}

	public virtual void SetCharacterAnimation(CharacterAnimation anim, WrapMode mode = WrapMode.Once)
	{
		if (kartIndex_ == KartManager.PLAYER_KART_IDX)
		{
			EventSystem.RaiseCharacterAnimationChanged(anim, mode);
			KartNetEvent.Send(new RushCharacterAnimationPacket(kartIndex_, anim, mode));
		}
	}

	public void SetEnableBooster(bool enable)
	{
		if (EffectBooster != null)
		{
			EffectBooster.SetActive(enable);
		}
	}

	public void SetMagnetEffect(bool enable)
	{
		if (EffectMagnet != null)
		{
			EffectMagnet.SetActive(enable);
		}
	}

	public void showSheidAnimation()
	{
		if (kartIndex_ == KartManager.PLAYER_KART_IDX)
		{
			EventSystem.RaiseShieldSign(true);
		}
	}

	public void TeleportEffect()
	{
		SetKartBodyAnimation(KartBodyAnimation.JUMP_ROLLING, true);
	}

	/// <summary>
	/// An item is on its way to this kart: the player is warned.
	/// </summary>
	public void WillBeHitted(GameItem item)
	{
		if (kartIndex_ == KartManager.PLAYER_KART_IDX)
		{
			EventSystem.RaiseItemWarningSign(item);
		}
	}
	#endregion

	#region hits
	/// <summary>
	/// The kart is held by a hit for a while: it spins out of its driver's hands.
	/// </summary>
	public void SetUnstoppable()
	{
		Unstoppable = true;
		unstoppableEnd_ = Time.time + UNSTOPPABLE_TIME;
	}

	/// <summary>
	/// What an item that reached this kart does to it.
	/// </summary>
	public virtual void ApplyItemHit(GameItem item)
	{
		GoPlayKart play = goKart_ as GoPlayKart;
		switch (item)
		{
			case GameItem.BANANA:
				SetKartBodyAnimation(KartBodyAnimation.ROLLING, true);
				if (play != null)
				{
					play.m_KartWLVel *= 0.3333333f;
					play.Drifted = false;
				}
				break;
			case GameItem.WATER_FLY:
			case GameItem.WATER_BOMB:
			case GameItem.POISON_WATER_BOMB:
			case GameItem.WATER_MISSILE:
				SetKartBodyAnimation(KartBodyAnimation.LEVITATION, true);
				Hold(play, 0f);
				break;
			case GameItem.ROCKET:
			case GameItem.TRACE_ROCKET:
			case GameItem.GOLDEN_ROCKET:
			case GameItem.BOMB:
				SetKartBodyAnimation(KartBodyAnimation.JUMP_ROLLING, true);
				Hold(play, 0.2f);
				break;
			case GameItem.WEIGHT:
			case GameItem.TEAMWORK_WEIGHT:
			case GameItem.UFO:
			case GameItem.GIANT_UFO:
				Hold(play, 0.5f);
				break;
		}
	}

	private void Hold(GoPlayKart play, float keep)
	{
		SetUnstoppable();
		goKart_.Forcing = true;
		if (play != null)
		{
			play.m_KartWLVel *= keep;
			play.Drifted = false;
		}
	}

	public virtual void ColliderBanana()
	{
		ApplyItemHit(GameItem.BANANA);
	}

	public virtual void CollideBubble()
	{
		ApplyItemHit(GameItem.WATER_BOMB);
	}

	public virtual void CollideHeavyObject()
	{
		ApplyItemHit(GameItem.WEIGHT);
	}

	/// <summary>
	/// Out of a knock-out race: the kart stops and is no longer driven.
	/// </summary>
	public void KnockOut()
	{
		knockedOut_ = true;
		goKart_.Forcing = true;
		GoPlayKart play = goKart_ as GoPlayKart;
		if (play != null)
		{
			play.m_KartWLVel = Vector3.zero;
		}
		if (kartIndex_ == KartManager.PLAYER_KART_IDX)
		{
			KartManager.Instance.FinishRace(EventSystem.Result.LOSE);
		}
	}
	#endregion

	#region using items
	/// <summary>
	/// The kart gets an item from the track or a skill.
	/// </summary>
	public virtual void ObtainItem(GameItem item, int count)
	{
	}

	/// <summary>
	/// Uses an item: guards, boosts and the siren act on this kart at once; every other item is
	/// raised as used with its parameters (aimed at the kart ahead, or at the leader for the
	/// weights and the UFO) and the race puts it on the track.
	/// </summary>
	public virtual void UseItem(GameItem item)
	{
		GoPlayKart play = goKart_ as GoPlayKart;
		switch (item)
		{
			case GameItem.GUARD:
			case GameItem.MYTH:
			case GameItem.SHIELD:
				float guard = GUARD_TIME;
				SkillEffectChange(item, ref guard);
				guardEnd_ = Time.time + guard;
				goldenGuard_ = item != GameItem.GUARD;
				showSheidAnimation();
				return;
			case GameItem.BOOSTER:
				if (play != null)
				{
					play.setBoost(play.GetNormalBoosterTime(), BoostKind.BoostNormal);
				}
				return;
			case GameItem.SIREN:
				goKart_.bSiren = true;
				sirenEnd_ = Time.time + SIREN_TIME;
				EventSystem.RaiseSirenSign();
				return;
		}
		ItemParam param = MakeItemParam(item);
		if (param != null)
		{
			if (kartIndex_ == KartManager.PLAYER_KART_IDX)
			{
				LevelTrace.RaiseEvent(this, item);
			}
			EventSystem.RaiseItemUsed(item, param);
		}
	}

	protected virtual float Attack
	{
		get { return Param != null && Param.bot != null ? Param.bot.kartLevel : 1f; }
	}

	/// <summary>
	/// The racing kart ranked just before this one, or the leader; -1 when there is none.
	/// </summary>
	protected int TargetKart(bool leader)
	{
		GoCourse course = KartManager.Instance.goCourse_;
		int myRank = course.GetRank(kartIndex_);
		int wanted = leader || myRank == 0 ? 0 : myRank - 1;
		for (int i = 0; i < KartManager.MAX_MULTIKART; i++)
		{
			if (i != kartIndex_ && KartManager.Instance.IsValidKart(i) && !course.IsKartGoalIn(i) && course.GetRank(i) == wanted)
			{
				return i;
			}
		}
		for (int i = 0; i < KartManager.MAX_MULTIKART; i++)
		{
			if (i != kartIndex_ && KartManager.Instance.IsValidKart(i) && !course.IsKartGoalIn(i))
			{
				return i;
			}
		}
		return -1;
	}

	private int[] TargetKarts(int count)
	{
		List<int> targets = new List<int>();
		for (int i = 0; i < KartManager.MAX_MULTIKART && targets.Count < count; i++)
		{
			if (i != kartIndex_ && KartManager.Instance.IsValidKart(i) && !KartManager.Instance.goCourse_.IsKartGoalIn(i))
			{
				targets.Add(i);
			}
		}
		return targets.ToArray();
	}

	protected ItemParam MakeItemParam(GameItem item)
	{
		int me = kartIndex_;
		Vector3 behind = transform.position - transform.forward * 3f;
		Vector3 ahead = transform.position + transform.forward * 15f;
		int target = TargetKart(item == GameItem.WEIGHT || item == GameItem.TEAMWORK_WEIGHT || item == GameItem.UFO || item == GameItem.GIANT_UFO);
		switch (item)
		{
			case GameItem.BANANA: return new ItemBananaParam(me, behind, UnityEngine.Random.value, false);
			case GameItem.TRI_BANANA: return new ItemTriBananaParam(me, behind);
			case GameItem.WATER_BOMB:
			case GameItem.POISON_WATER_BOMB: return new ItemWaterBombParam(me, Attack, ahead, false, item == GameItem.POISON_WATER_BOMB);
			case GameItem.BOMB: return new ItemBombParam(me, Attack);
			case GameItem.EMP: return new ItemEmpParam(me);
			case GameItem.BLACK_ANGEL: return new ItemBlackAngelParam(me);
			case GameItem.SHIT: return new ItemCloudParam(me, ahead, transform.rotation, UnityEngine.Random.value);
			case GameItem.DEVIL:
				bool[] all = new bool[KartManager.MAX_KART];
				foreach (int t in TargetKarts(KartManager.MAX_KART))
				{
					if (t < all.Length)
					{
						all[t] = true;
					}
				}
				return new ItemDevilParam(me, all, true);
			case GameItem.TRI_ROCKET: return new ItemTriRocketParam(me, Attack, TargetKarts(3));
			case GameItem.TRI_WATER_FLY: return new ItemTriWaterFlyParam(me, Attack, TargetKarts(3));
			case GameItem.TELEPORT: return new ItemTeleportParam(me, transform.position, transform.forward);
		}
		if (target < 0)
		{
			return null;
		}
		switch (item)
		{
			case GameItem.ROCKET:
			case GameItem.TRACE_ROCKET:
			case GameItem.GOLDEN_ROCKET:
			case GameItem.UFO:
			case GameItem.GIANT_UFO: return new ItemRocketParam(me, Attack, target, item == GameItem.GOLDEN_ROCKET || item == GameItem.GIANT_UFO);
			case GameItem.WATER_FLY: return new ItemWaterFlyParam(me, Attack, target);
			case GameItem.WATER_MISSILE: return new ItemWaterMissileParam(me, target);
			case GameItem.WEIGHT: return new ItemWeightParam(me, Attack, target);
			case GameItem.TEAMWORK_WEIGHT: return new ItemTeamWorkWeightParam(me, target);
			case GameItem.MAGNET: return new ItemMagnetParam(me, target);
			case GameItem.OCTOPUS: return new ItemOctoPusParam(me, target);
		}
		return null;
	}
	#endregion
}
