/*
 * Skill that uses an item: itemIds is parsed as one integer item id, duration becomes param, and
 * situation becomes the trigger.
 */
using UnityEngine;

public class UseItemSkill : Skill 
{
	public GameItem item;
	public float param;
	public SKILL_TRIGGER trigger;
	
	public UseItemSkill(Skill skill)
	{
		InitSkill(skill);
		
		item = (GameItem)int.Parse(skill.itemIds);
		param = skill.duration;
		trigger = (SKILL_TRIGGER)skill.situation;
	}
	
}
