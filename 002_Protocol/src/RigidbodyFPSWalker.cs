using UnityEngine;
using System.Collections.Generic;
using Core;

/// <summary>
/// The player's kart: driven by KartInput through KartWalker, its items go into the HUD's slot,
/// the items that reach it hit it, and it counts the gold picked up in the race.
/// </summary>
public class RigidbodyFPSWalker : KartBasicController
{
	public GoPlayKart goPlayKart_;
	/// <summary>
	/// Camera curve of the jump off a bounce box.
	/// </summary>
	public AnimationCurve CURVE_BOUNCE = new AnimationCurve();

	private int gold_;

	void Awake()
	{
		EventSystem.ItemApplyedEvent += OnApplyItem;
		LevelTrace.Event += OnLevelTrace;
	}

	void OnDestroy()
	{
		EventSystem.ItemApplyedEvent -= OnApplyItem;
		LevelTrace.Event -= OnLevelTrace;
	}

	public override void Setup(int index, KartParameter param, GoKart kart)
	{
		base.Setup(index, param, kart);
		goPlayKart_ = kart as GoPlayKart;
	}

	/// <summary>
	/// The race skills of the equipped items.
	/// </summary>
	protected override List<Skill> LoadSkills(KartParameter param)
	{
		List<Skill> skills = new List<Skill>();
		foreach (SKILL_TYPE type in System.Enum.GetValues(typeof(SKILL_TYPE)))
		{
			foreach (Skill skill in KartOptions.Instance.FindSkill(type))
			{
				Skill race = MakeRaceSkill(skill);
				if (race != null)
				{
					skills.Add(race);
				}
			}
		}
		if (skills.Count > 0)
		{
			EventSystem.RaiseSkillCreate(skills.ToArray());
		}
		return skills;
	}

	public int GetGold()
	{
		return gold_;
	}

	/// <summary>
	/// True while a hit holds the kart, when the driver's input does nothing.
	/// </summary>
	public bool GetAnimPlaying()
	{
		return Unstoppable || goPlayKart_.Forcing;
	}

	public override void ObtainItem(GameItem item, int count)
	{
		KartManager.Instance.gameInterface_.AddItemSlotItem((int)item);
	}

	private void OnApplyItem(int sender, int target, GameItem item, float senderAttack)
	{
		if (target == kartIndex_ && item != GameItem.NONE)
		{
			EventSystem.RaiseBeAttacked(item);
			ApplyItemHit(item);
		}
	}

	private void OnLevelTrace(object sender, System.EventArgs e)
	{
		ObtainGoldEventArgs gold = e as ObtainGoldEventArgs;
		if (gold != null)
		{
			gold_ += gold.Count;
			EventSystem.RaiseUIGoldChange(gold_);
		}
	}
}
