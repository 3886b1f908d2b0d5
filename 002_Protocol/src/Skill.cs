/// <summary>
/// Holds one skill's table fields and turns its comma-separated trigger item string into a list of
/// ints. InitSkill lets a subclass copy the base fields from another Skill. SetTriggerItem has to
/// run after trigger_item_idxs is set and before triggerItemIndexes is read.
/// </summary>
public class Skill
{
	public int index;

	public string name;

	public string desc;

	public byte skillType;

	public string itemIds;

	public int count;

	public byte precent;

	public float duration;

	public byte situation;

	public byte addtype;

	public byte addfunc;

	public int addvalue;

	public int skill_group;

	public int skill_level;

	public int upgrade_lucci;

	public int upgrade_gem;

	public int success_probability;

	public int next_level_id;

	public string icon_name;

	public string desc2;

	public byte trigger_type;

	public byte trigger_probability;

	public int trigger_track;

	public string trigger_item_idxs;

	public byte trigger_add_type;

	public float trigger_add_value;

	public bool is_immune;

	public int new_item_idx;

	/// <summary>
	/// Filled only by SetTriggerItem; starts empty.
	/// </summary>
	public System.Collections.Generic.List<int> triggerItemIndexes = new System.Collections.Generic.List<int>();

	public Skill()
	{
	}

	/// <summary>
	/// Copies only the fields from index to desc2; the trigger fields and triggerItemIndexes keep
	/// their current values.
	/// </summary>
	protected void InitSkill(Skill skill)
	{
		this.index = skill.index;
		this.name = skill.name;
		this.desc = skill.desc;
		this.skillType = skill.skillType;
		this.itemIds = skill.itemIds;
		this.count = skill.count;
		this.precent = skill.precent;
		this.duration = skill.duration;
		this.situation = skill.situation;
		this.addtype = skill.addtype;
		this.addfunc = skill.addfunc;
		this.addvalue = skill.addvalue;
		this.skill_group = skill.skill_group;
		this.skill_level = skill.skill_level;
		this.upgrade_lucci = skill.upgrade_lucci;
		this.upgrade_gem = skill.upgrade_gem;
		this.success_probability = skill.success_probability;
		this.next_level_id = skill.next_level_id;
		this.icon_name = skill.icon_name;
		this.desc2 = skill.desc2;
	}

	public void SetTriggerItem()
	{
		// A null or empty string returns early without clearing the list, so indexes from an
		// earlier call remain.
		if (!string.IsNullOrEmpty(this.trigger_item_idxs))
		{
			char[] separator = new char[] { ',' };
			string[] array = this.trigger_item_idxs.Split(separator);
			this.triggerItemIndexes.Clear();
			for (int i = 0; i < array.Length; i++)
			{
				// Example: "12,30,7" gives 12, 30 and 7; an empty or non-numeric piece, as in
				// "12,,7", makes int.Parse throw and leaves the list partly filled.
				this.triggerItemIndexes.Add(int.Parse(array[i]));
			}
		}
	}

	public enum TriggerType
	{
		GAME_START = 1,
		ITEM_OBTAIN,
		ITEM_APPLY,
		GAME_END
	}
}
