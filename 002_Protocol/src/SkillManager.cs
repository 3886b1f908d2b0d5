using System.Collections.Generic;

/// <summary>
/// The skill config by skill index, as the config sends it.
/// </summary>
public class SkillManager
{
	private static SkillManager instance_;

	private Dictionary<int, Skill> skills_ = new Dictionary<int, Skill>();

	public static SkillManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new SkillManager();
			}
			return instance_;
		}
	}

	/// <summary>
	/// A later skill with the same index replaces the earlier one.
	/// </summary>
	public void AddSkill(Skill skill)
	{
		skills_[skill.index] = skill;
	}

	/// <summary>
	/// Null for an index the config does not have.
	/// </summary>
	public Skill GetSkill(int index)
	{
		Skill skill;
		skills_.TryGetValue(index, out skill);
		return skill;
	}
}
